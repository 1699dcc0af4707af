/*
 * A single background STA thread takes actions from a queue and runs them, so every window the
 * tests create is built and used on that one thread. Run posts a test body, blocks until it
 * finishes and rethrows its exception on the caller's thread. The other helpers make temp
 * directories and CSV files, build a shown FRoot with files opened, and reach private fields and
 * methods by reflection. Test parallelism is turned off for the assembly, so test bodies enter the
 * queue one at a time.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using S1Plot;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace S1Plot.Tests {
    /// <summary>Runs test bodies on one STA thread, where every window of the tests lives.</summary>
    static class Ui {
        /// <summary>
        /// Filled by Run and emptied only by the UI thread, in order.
        /// </summary>
        static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

        static Ui() {
            // A background thread, so it does not keep the test process alive; the queue is never
            // completed, so the loop waits for more work.
            var t = new Thread(() => { foreach (Action a in Queue.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            // Windows Forms needs a single-threaded apartment for its windows.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        public static void Run(Action body) {
            Exception err = null;
            var done = new ManualResetEventSlim();
            Queue.Add(() => {
                // The exception is kept for the caller, and done is set in finally so Wait returns
                // even when the body throws.
                try { body(); } catch (Exception e) { err = e; } finally { done.Set(); }
            });
            done.Wait();
            // ExceptionDispatchInfo rethrows while keeping the original stack trace.
            if (err != null) ExceptionDispatchInfo.Capture(err).Throw();
        }

        public static void Pump() {
            // About 100 ms of message processing, so the window can lay itself out and paint after
            // Show.
            for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        public static string Dir() {
            // A unique folder for each call, named by a GUID in "N" format.
            string d = Path.Combine(Path.GetTempPath(), "s1plot-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>A CSV file: header line, then rows of numbers.</summary>
        public static string Csv(string dir, string name, string text) {
            string p = Path.Combine(dir, name);
            File.WriteAllText(p, text);
            return p;
        }

        public const string A = "t,sin,cos\n0,0,1\n1,2,3\n2,4,5\n3,6,7\n";
        public const string B = "t,sin,cos\n0,10,11\n1,12,13\n2,14,15\n";

        /// <summary>The main window, shown, with its layout kept in dir.</summary>
        public static FRoot Root(string dir) {
            // The layout file sits in the test's own directory, so tests don't share layout state.
            var f = new FRoot { LayoutFile = Path.Combine(dir, "layout.xml") };
            f.Show();
            Pump();
            return f;
        }

        /// <summary>The main window with the given CSV texts opened, in order.</summary>
        public static FRoot Root(string dir, params string[] csv) {
            FRoot f = Root(dir);
            // The files are named f0.csv, f1.csv and so on in argument order, which the file-order
            // tests rely on.
            for (int i = 0; i < csv.Length; i++) f.MOpen_Data(Csv(dir, "f" + i + ".csv", csv[i]));
            return f;
        }

        public static FFile FileList(FRoot f) { return f.dockPanel1.Contents.OfType<FFile>().First(); }

        public static DataGridView Grid(FRoot f) { return Get<DataGridView>(FileList(f), "dataGridView1"); }

        public static T Get<T>(object o, string field) {
            // Public and non-public instance fields are both searched, while Set searches only
            // non-public ones.
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }

        public static void Set(object o, string field, object value) {
            o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
        }

        public static object Call(object o, string method, params object[] args) {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>A file list context-menu command as if row was right-clicked.</summary>
        public static void Menu(FRoot f, int row, string handler) {
            FFile ff = FileList(f);
            // The handler reads the clicked row from this field, so it is set first; the handler
            // then gets a null sender.
            Set(ff, "mouse_rclickrow", row);
            Call(ff, handler, null, EventArgs.Empty);
        }

        /// <summary>Answers the next modal box: types text into its field and presses OK (or Cancel for null).</summary>
        public static void Answer(string text) {
            // Must be started before the code that opens the box, because ShowDialog blocks this
            // thread; the timer still ticks inside the modal message loop and polls every 50 ms.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) => {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal);
                if (box == null) return;
                timer.Stop();
                // Cancel closes the box through DialogResult; otherwise the box needs a TextBox
                // and an AcceptButton for the answer to go through.
                if (text == null) { box.DialogResult = DialogResult.Cancel; return; }
                box.Controls.OfType<TextBox>().First().Text = text;
                ((Button)box.AcceptButton).PerformClick();
            };
            timer.Start();
        }
    }
}
