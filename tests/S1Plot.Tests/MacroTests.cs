/*
 * Runs C# macro text through FRoot.RunMacro and checks the effects through the M-prefixed getters,
 * the files it writes and the status bar. Each test runs on the shared UI thread through Run,
 * opens a window in a fresh temp directory and closes it at the end. The tests cover one script
 * that uses most commands, the IMacroContext output overloads reached through AppContext, and
 * compile errors and thrown exceptions that come back as text while the window stays usable.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static S1Plot.Tests.Ui;

namespace S1Plot.Tests {
    public class MacroTests {
        [Fact]
        public void Script_OpensSetsExportsAndDisplays() => Run(() => {
            // Backslashes become forward slashes so the paths can sit inside the script's ordinary
            // string literals without being read as escapes.
            string dir = Dir().Replace('\\', '/');
            string data = Csv(dir, "a.csv", A).Replace('\\', '/');
            FRoot f = Root(dir);
            string err = f.RunMacro($@"
                Open_Data(""{data}"");
                Set_Zero(0, 1.5);
                Set_Color(""cos"", Color.Blue);
                XAxisAuto = false;
                YMinorGrid = true;
                Set_SBar(2.0);
                Add_Calc(""sum=sin+cos"");
                Output_ImgFile(""{dir}/p.png"", 300, 200);
                Output_CSV(""{dir}/o.csv"", 0, 1, false);
                Disp(""n="" + SignalCount);");
            Assert.Null(err);
            // Set_Color("cos") lands on index 1 because sample A's columns are t, sin, cos, and
            // SignalCount is 3 because Add_Calc appended the sum column.
            Assert.Equal(new object[] { 1.5, Color.Blue, false, true, 2.0, 3 },
                new object[] { f.MGet_Zero(0), f.MGet_Color(1), f.MGet_XAxisAuto(), f.MGet_YMinorGrid(), f.MGet_SBarX(0), f.MGet_SignalCount() });
            using (var b = new Bitmap(Path.Combine(dir, "p.png"))) Assert.Equal(300, b.Width);
            // The sum column is sin plus cos per row (0+1=1, 2+3=5), and the range 0 to 1 with
            // false keeps every signal for t = 0 and 1.
            Assert.Equal(new[] { "t,sin,cos,sum", "0,0,1,1", "1,2,3,5" }, File.ReadAllLines(Path.Combine(dir, "o.csv")));
            Assert.Equal("n=3", Get<StatusStrip>(f, "statusStrip1").Items[0].Text);
            f.Close();
        });

        [Fact]
        public void OutputOverloads_ReachFRootAsDocumented() => Run(() => {
            string dir = Dir();
            FRoot f = Root(dir, A);
            // Hiding sin is what tells the default three-argument overload, which drops hidden
            // signals, apart from the overloads that pass false.
            f.MSet_Visible(0, false);
            IMacroContext m = new AppContext(f);
            string p3 = Path.Combine(dir, "3.csv"), p4 = Path.Combine(dir, "4.csv"), p5 = Path.Combine(dir, "5.csv");
            Assert.True(m.Output_CSV(p3, 1, 2) && m.Output_CSV(p4, 1, 2, false) && m.Output_CSV(p5, 1, 2, false, true));
            Assert.Equal(new[] { "t,cos", "1,3", "2,5" }, File.ReadAllLines(p3));
            Assert.Equal(new[] { "t,sin,cos", "1,2,3", "2,4,5" }, File.ReadAllLines(p4));
            // The extra true shifts time so the first exported row starts at 0: t 1 and 2 become 0
            // and 1.
            Assert.Equal(new[] { "t,sin,cos", "0,2,3", "1,4,5" }, File.ReadAllLines(p5));
            Assert.True(m.Output_ImgFile(Path.Combine(dir, "a.png")));
            Assert.True(m.Output_ImgFile(Path.Combine(dir, "b.png"), 50, 40));
            using (var b = new Bitmap(Path.Combine(dir, "b.png"))) Assert.Equal(new Size(50, 40), b.Size);
            f.Close();
        });

        [Fact]
        public void CompileErrorAndException_AreReported_ProgramGoesOn() => Run(() => {
            FRoot f = Root(Dir(), A);
            // A syntax error comes back as compiler diagnostic text, which carries the CS prefix
            // of C# error codes.
            Assert.Contains("CS", f.RunMacro("Set_Zero(0, );"));
            Assert.Contains("boom", f.RunMacro("Set_Zero(0, 2); throw new Exception(\"boom\");"));
            // Statements before the throw keep their effect, so zero is 2 after the failed macro.
            Assert.Equal(2, f.MGet_Zero(0));
            Assert.Null(f.RunMacro("Set_Zero(0, 3);"));
            Assert.Equal(3, f.MGet_Zero(0));
            f.Close();
        });
    }
}
