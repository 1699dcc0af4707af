/*
 * Drives the plotting main window. Opened data files are kept in uplot; one of them is the current
 * file (main, SubState 2), and the others with SubState 1 are drawn behind it as faded sub-lines
 * in a PictureBox hosted by a docked document. Files arrive by drag-and-drop or a script, and
 * OpenData can carry signal settings, calculated lines and search bars over from the previous
 * current file according to four transfer flags. The FFile pane is kept in step through RegstFile,
 * ReDrawFileSele and ChangeFile, each given the file's position in uplot. Most setters, including
 * the M-prefixed ones meant for scripts, end in RefreshPlot.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using WeifenLuo.WinFormsUI.Docking;

namespace S1Plot {
    /* メインウィンドウ */
    public partial class FRoot : Form {
        /* 開いているデータファイル（ファイル一覧の行と同じ順） */
        public List<UPlot> uplot = new List<UPlot>();
        /* ドックレイアウトの保存先 */
        public string LayoutFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "S1Plot", "DockPanel.config");

        /// <summary>
        /// The file list pane. It is built with this form in the constructor and also supplies the
        /// starting values of the four transfer flags.
        /// </summary>
        FFile ffile;
        /// <summary>
        /// Docked document that hosts plotBox; DrawPlot paints into plotBox on every Paint event.
        /// </summary>
        DockContent plotDoc;
        PictureBox plotBox;
        /* 現在のファイル（SubState 2） */
        UPlot main;
        /* 設定の転送フラグ */
        bool trnsFile, trnsOp, trnsCalc, trnsSBar;
        /// <summary>
        /// While false, RefreshPlot does nothing, so a batch of changes can be made and then
        /// painted once by EnablePlot.
        /// </summary>
        bool plotEnabled = true;
        /* カーソル表示用のマウス位置 */
        Point? mouse;

        /* 軸1本分の設定 */
        class Axis {
            /// <summary>
            /// Auto takes the range from the data instead of Min/Max. TargetAuto rounds the tick
            /// step to 1, 2, 5 or 10 times a power of ten. Fix uses FixWidth as the step. The
            /// public setters turn TargetAuto off when Fix is turned on, and Fix off when
            /// TargetAuto is turned on.
            /// </summary>
            public bool Auto = true, TargetAuto = true, Fix, Minor, MajorGrid = true, MinorGrid, Cursor;
            /// <summary>
            /// TargetCount divides the axis range to give the raw major step, and MinorCount splits
            /// each major step into that many minor steps.
            /// </summary>
            public int TargetCount = 10, MinorCount = 5, MajorGridWidth = 1, MinorGridWidth = 1;
            /* 0 Inner, 1 Outer, 2 Nothing */
            public int Tick;
            /// <summary>
            /// Min and Max are read only when Auto is off; the Y axis uses only Max, because its
            /// range is always -Max to +Max.
            /// </summary>
            public double FixWidth = 1, Min = 0, Max = 1;
        }
        /// <summary>
        /// X and Y axis settings; both are read by DrawAxis and changed by the script setters
        /// further down.
        /// </summary>
        readonly Axis xa = new Axis(), ya = new Axis();

        /// <summary>
        /// Builds the window, the theme, the file list pane and the plot document; showing them in
        /// the dock panel is left to FRoot_Load.
        /// </summary>
        public FRoot() {
            InitializeComponent();
            // The float window factory is set on the theme's extender before the theme is given to
            // the panel, so every floating window is a CustomFloatWindow.
            var theme = new VS2015LightTheme();
            theme.Extender.FloatWindowFactory = new CustomFloatWindowFactory();
            dockPanel1.Theme = theme;

            ffile = new FFile(this);
            // The transfer flags start from whatever the file list pane reports.
            trnsFile = ffile.GetTFSetFileFlag();
            trnsOp = ffile.GetTFSetOprtFlag();
            trnsCalc = ffile.GetTFSetFileCalcFlag();
            trnsSBar = ffile.GetTFSetFileSbarFlag();

            plotBox = new PictureBox { Dock = DockStyle.Fill, BackColor = Color.White };
            // The stored mouse position is passed in so that DrawPlot can draw the cursor lines on
            // screen.
            plotBox.Paint += (s, e) => DrawPlot(e.Graphics, plotBox.ClientRectangle, mouse);
            plotBox.Resize += (s, e) => RefreshPlot();
            // The position is always stored, but the plot is repainted only when a cursor line is
            // switched on, since nothing else depends on the mouse.
            plotBox.MouseMove += (s, e) => { mouse = e.Location; if (xa.Cursor || ya.Cursor) RefreshPlot(); };
            plotBox.MouseLeave += (s, e) => { mouse = null; if (xa.Cursor || ya.Cursor) RefreshPlot(); };
            // Without a close button the plot document cannot be closed, so plotBox stays in the
            // panel.
            plotDoc = new DockContent { Text = "Plot", CloseButton = false, CloseButtonVisible = false };
            plotDoc.Controls.Add(plotBox);
        }

        /* 保存したレイアウトを戻す。なければ既定の配置 */
        private void FRoot_Load(object sender, EventArgs e) {
            // The callback maps each saved persist string to a pane: the FFile type name gives
            // ffile, and any other name gives plotDoc.
            if (File.Exists(LayoutFile)) {
                dockPanel1.LoadFromXml(LayoutFile, persist => persist == typeof(FFile).ToString() ? (IDockContent)ffile : plotDoc);
            }
            // A pane not placed by the saved layout (or when no layout file exists) has no
            // DockPanel yet and is shown at its default place.
            if (ffile.DockPanel == null) ffile.Show(dockPanel1, DockState.DockLeft);
            if (plotDoc.DockPanel == null) plotDoc.Show(dockPanel1, DockState.Document);
        }

        private void FRoot_FormClosing(object sender, FormClosingEventArgs e) {
            // The settings folder may not exist on first run; CreateDirectory does nothing when it
            // already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(LayoutFile));
            dockPanel1.SaveAsXml(LayoutFile);
        }

        private void fileListToolStripMenuItem_Click(object sender, EventArgs e) {
            // Puts the file list pane back into the dock panel, for example after the user has
            // hidden it.
            ffile.Show(dockPanel1);
        }

        private void runToolStripMenuItem_Click(object sender, EventArgs e) {
            // The chosen file's text is run as a script; any message returned by RunMacro is shown
            // in an error box.
            using (var dlg = new OpenFileDialog { Filter = "C# script (*.csx;*.cs)|*.csx;*.cs|All files (*.*)|*.*" }) {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                string err = RunMacro(File.ReadAllText(dlg.FileName));
                if (err != null) MessageBox.Show(this, err, "Macro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs a C# script with this window's AppContext as its globals. Returns null when it ran,
        /// else the compile errors or the exception's message.
        /// </summary>
        public string RunMacro(string code) {
            // Scripts can reference this assembly's types and System.Drawing, and can use Color,
            // List and the like without writing their own using lines.
            var options = ScriptOptions.Default
                .AddReferences(typeof(FRoot).Assembly, typeof(Color).Assembly)
                .AddImports("System", "System.Collections.Generic", "System.Drawing");
            try {
                // The AppContext instance is the script's globals object, typed as IMacroContext,
                // so bare names in the script resolve against that interface. GetResult blocks
                // until the script finishes, so the script runs to completion before the menu
                // handler returns.
                CSharpScript.RunAsync(code, options, new AppContext(this), typeof(IMacroContext)).GetAwaiter().GetResult();
                return null;
            } catch (CompilationErrorException ex) {
                // Compile errors come back one diagnostic per line.
                return string.Join(Environment.NewLine, ex.Diagnostics);
            } catch (Exception ex) {
                // Runtime failures are reduced to the exception type and message, for example
                // "DivideByZeroException: Attempted to divide by zero."
                return ex.GetType().Name + ": " + ex.Message;
            }
        }

        /* ファイルのドロップ */
        private void dockPanel1_DragEnter(object sender, DragEventArgs e) {
            // Only file drops are accepted, and they are accepted as a copy.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        public void dockPanel1_DragDrop(object sender, DragEventArgs e) {
            // DisablePlot keeps each OpenData from repainting on its own, and EnablePlot paints
            // once at the end. A file that fails to load is skipped without a message, because
            // OpenData's result is ignored here.
            if (e.Data.GetData(DataFormats.FileDrop) is string[] files) {
                DisablePlot();
                foreach (string f in files) OpenData(f);
                EnablePlot();
            }
        }

        /* データファイルを開いて現在のファイルにする */
        bool OpenData(string path) {
            // Load returns null for a file it cannot read, and then nothing in this window
            // changes.
            UPlot p = UPlot.Load(path);
            if (p == null) return false;
            UPlot prev = main;
            if (prev != null) {
                // Each signal in the new file takes its name and display settings from the
                // previous file's raw signal (Formula null) with the same MName. Signals that have
                // no match keep the settings they were loaded with.
                if (trnsFile) {
                    foreach (USignal s in p.Signals) {
                        USignal o = prev.Signals.FirstOrDefault(q => q.Formula == null && q.MName == s.MName);
                        if (o == null) continue;
                        s.Name = o.Name;
                        s.Zero = o.Zero;
                        s.Divi = o.Divi;
                        s.Color = o.Color;
                        s.Width = o.Width;
                        s.Style = o.Style;
                        s.Visible = o.Visible;
                    }
                }
                if (trnsCalc) {
                    // Formulas are evaluated again against the new file's data by AddCalc; any
                    // that fail there, for example because a column name is missing or already
                    // taken, are dropped without notice.
                    foreach (USignal c in prev.Signals.Where(q => q.Formula != null)) AddCalc(p, c.Formula);
                }
                if (trnsSBar) {
                    // New USBar objects are made so that the two files never share a bar; only X
                    // and Color are carried over.
                    foreach (USBar b in prev.SBars) p.SBars.Add(new USBar { X = b.X, Color = b.Color });
                }
                // The previous current file becomes a sub-line, so it is drawn faded behind the
                // new one.
                prev.SubState = 1;
            }
            // The new file goes to the end of uplot, becomes current, and is registered with the
            // pane. The previous file's row is then redrawn to show its new state.
            uplot.Add(p);
            main = p;
            ffile.RegstFile(p);
            if (prev != null) ffile.ReDrawFileSele(uplot.IndexOf(prev), prev);
            RefreshPlot();
            return true;
        }


        /* 計算線を追加する */
        static bool AddCalc(UPlot p, string text) {
            // A formula has the form "name = expression" and is split at the first '='; for
            // example "S = A + B" gives name "S" and expression " A + B".
            int eq = text == null ? -1 : text.IndexOf('=');
            if (eq < 0) return false;
            string name = text.Substring(0, eq).Trim(), expr = text.Substring(eq + 1);
            // Rejects an empty name, an empty expression, or a name already used by any signal in
            // the file, raw or calculated.
            if (name.Length == 0 || expr.Trim().Length == 0 || p.Signals.Any(s => s.Name == name)) return false;
            // Formula keeps the whole text, so OpenData can replay it on another file and
            // MGet_CalcFormula can return it.
            var sig = new USignal(name, p.Signals.Count) { Formula = text };
            try {
                // The expression is evaluated by a DataTable expression column, with the invariant
                // culture as the table's locale.
                using (var table = new DataTable { Locale = CultureInfo.InvariantCulture }) {
                    var cols = new List<KeyValuePair<DataColumn, USignal>>();
                    foreach (USignal s in p.Signals) {
                        // Every signal becomes a double column named after it; when a name is
                        // already present as a column, the later signal is left out of the table.
                        if (!table.Columns.Contains(s.Name)) cols.Add(new KeyValuePair<DataColumn, USignal>(table.Columns.Add(s.Name, typeof(double)), s));
                    }
                    // One row per X sample, filled from each signal's Y at the same index.
                    for (int k = 0; k < p.X.Count; k++) {
                        DataRow row = table.NewRow();
                        foreach (var c in cols) row[c.Key] = c.Value.Y[k];
                        table.Rows.Add(row);
                    }
                    // Adding the expression column computes every row. A bad expression throws,
                    // the catch returns false, and the signal is not added. Example: A = {1, 2, 3}
                    // and B = {10, 20, 30} with "S = A + B" give S = {11, 22, 33}.
                    DataColumn result = table.Columns.Add(name, typeof(double), expr);
                    // A result that is not a double, such as DBNull, becomes NaN, which DrawFile
                    // draws as a gap in the line.
                    foreach (DataRow row in table.Rows) sig.Y.Add(row[result] is double d ? d : double.NaN);
                }
            } catch (Exception) {
                return false;
            }
            p.Signals.Add(sig);
            return true;
        }

        /* ---- ファイル一覧から呼ばれる関数群 ---- */

        public void ChangeFile(int index) {
            // An index out of range, or the file that is already current, leaves everything as it
            // is.
            if (index < 0 || index >= uplot.Count || uplot[index] == main) return;
            UPlot prev = main;
            if (prev != null) {
                // The old current file is shown as a sub-line, and its row is redrawn.
                prev.SubState = 1;
                ffile.ReDrawFileSele(uplot.IndexOf(prev), prev);
            }
            main = uplot[index];
            // The chosen file is marked Main, its row is redrawn, and the pane is told which row
            // is now current.
            main.SubState = 2;
            ffile.ReDrawFileSele(index, main);
            ffile.ChangeFile(index);
            // Mono does not repaint a row header when its style changes.
            ffile.Invalidate(true);
            RefreshPlot();
        }

        public void DeleteFileSele(int index) {
            // Removes the file only from uplot; the pane's rows are not changed here.
            UPlot p = uplot[index];
            uplot.RemoveAt(index);
            if (p == main) {
                // When the current file is deleted, the first remaining file becomes current, or
                // none when the list is now empty.
                main = uplot.Count > 0 ? uplot[0] : null;
                if (main != null) {
                    main.SubState = 2;
                    ffile.ReDrawFileSele(0, main);
                }
            }
            // Deletion shifts the positions of later files, so the pane is given main's new
            // position.
            if (main != null) ffile.ChangeFile(uplot.IndexOf(main));
            RefreshPlot();
        }

        public void FileDragChange(int from, int to) {
            // Moves one file. to is the position after removal: [A, B, C] with from 0 and to 2
            // gives [B, C, A]. Nothing is repainted.
            UPlot p = uplot[from];
            uplot.RemoveAt(from);
            uplot.Insert(to, p);
        }

        public void OrderFile(int[] order) {
            // The list object is kept, since AppContext holds on to it.
            UPlot[] old = uplot.ToArray();
            // order[i] is the old position of the file that now goes to position i; for example
            // [A, B, C] with order {2, 0, 1} becomes [C, A, B].
            for (int i = 0; i < order.Length; i++) uplot[i] = old[order[i]];
            RefreshPlot();
        }

        public void RestorFname(int index) {
            // Sets the display name back to the file name part of the file's path and redraws its
            // row.
            uplot[index].Name = Path.GetFileName(uplot[index].Path);
            ffile.ReDrawFileSele(index, uplot[index]);
        }

        public void ChangeFname(int index, string s) {
            // Only stores the name; no row or plot is redrawn.
            uplot[index].Name = s;
        }

        public void ChangeSubState(int index, int s) {
            UPlot p = uplot[index];
            // Asking for the state the file already has does nothing.
            if (p.SubState == s) return;
            if (s == 2) {
                // State 2 means "make current", which goes through ChangeFile so that the old
                // current file is demoted.
                ChangeFile(index);
            } else if (p == main) {
                // The current file stays Main; its row is put back.
                ffile.ReDrawFileSele(index, p);
            } else {
                // Any other state is only stored; of the files that are not current, DrawPlot
                // draws only those with SubState 1.
                p.SubState = s;
                RefreshPlot();
            }
        }

        public void ChangeSubStyle(int index, int s) {
            // SubStyle and SubWidth override a sub-line's signal settings only when greater than
            // 0, as DrawFile checks.
            if (uplot[index].SubStyle == s) return;
            uplot[index].SubStyle = s;
            RefreshPlot();
        }

        public void ChangeSubWidth(int index, int w) {
            if (uplot[index].SubWidth == w) return;
            uplot[index].SubWidth = w;
            RefreshPlot();
        }

        public void Set_SubAlph(int index, int a) {
            // SubAlph is a percentage that DrawFile turns into an alpha from 0 to 255.
            uplot[index].SubAlph = a;
            RefreshPlot();
        }

        public int Get_SubAlph(int index) { return uplot[index].SubAlph; }

        /// <summary>
        /// These change the transfer flags read by OpenData and SetSig from now on; files already
        /// open are not touched.
        /// </summary>
        public void SetTrnsSetFile(bool b) { trnsFile = b; }
        public void SetTrnsSetOp(bool b) { trnsOp = b; }
        public void SetTrnsSetFileCalc(bool b) { trnsCalc = b; }
        public void SetTrnsSetFileSBar(bool b) { trnsSBar = b; }

        /* ---- 描画 ---- */

        public void DisablePlot() { plotEnabled = false; }
        /// <summary>
        /// EnablePlot always repaints once, so changes made while plotting was off become visible.
        /// </summary>
        public void EnablePlot() { plotEnabled = true; RefreshPlot(); }
        /// <summary>
        /// Invalidate only queues a Paint, so several calls in a row lead to one redraw.
        /// </summary>
        public void RefreshPlot() { if (plotEnabled) plotBox.Invalidate(); }

        /// <summary>
        /// These are worked out again on every read, so DrawPlot copies them into locals once per
        /// paint.
        /// </summary>
        double XMin => xa.Auto ? AutoX().Key : xa.Min;
        double XMax => xa.Auto ? AutoX().Value : xa.Max;

        /* 現在のファイルの最初と最後のX */
        KeyValuePair<double, double> AutoX() {
            // With no current file, or one without samples, the X range falls back to 0 to 1.
            if (main == null || main.X.Count == 0) return new KeyValuePair<double, double>(0, 1);
            // Uses the first and last samples plus OffsetX, not a scan of all samples. Min and Max
            // put the range in order when X decreases: X running from 5 to 2 with offset 1 gives
            // (3, 6).
            double a = main.X[0] + main.OffsetX, b = main.X[main.X.Count - 1] + main.OffsetX;
            // Equal end points are widened by 1, so the mapping in DrawPlot never divides by a
            // zero range.
            if (a == b) b = a + 1;
            return new KeyValuePair<double, double>(Math.Min(a, b), Math.Max(a, b));
        }

        double YMax {
            get {
                // Auto mode takes the largest |(v - Zero) / Divi| over the visible signals of the
                // current file; for example Zero 2, Divi 0.5 and v 3 give 2.
                if (!ya.Auto) return ya.Max;
                double m = 0;
                if (main != null) {
                    foreach (USignal s in main.Signals.Where(q => q.Visible)) {
                        foreach (double v in s.Y) {
                            double y = Math.Abs((v - s.Zero) / s.Divi);
                            // Infinite values are skipped, and NaN never passes the comparison, so
                            // neither can set the range.
                            if (y > m && !double.IsInfinity(y)) m = y;
                        }
                    }
                }
                // When nothing qualifies, the Y range falls back to -1 to 1.
                return m > 0 ? m : 1;
            }
        }

        /* 目盛りの間隔 */
        internal static double TickStep(bool fix, double fixWidth, bool targetAuto, int count, double range) {
            // A fixed step ignores the range and the count.
            if (fix) return fixWidth;
            double raw = range / count;
            if (!targetAuto) return raw;
            // Rounds the raw step to whichever of 1, 2, 5 or 10 times its power of ten is nearest.
            // Range 7 with count 10 gives raw 0.7 and power 0.1, so 0.5 (0.2 away) wins over 1
            // (0.3 away). On a tie the stable OrderBy keeps the smaller step.
            double pow = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            return new[] { 1, 2, 5, 10 }.Select(m => m * pow).OrderBy(c => Math.Abs(c - raw)).First();
        }

        /// <summary>Draws the plot into area; the screen passes the mouse position for the cursors.</summary>
        void DrawPlot(Graphics g, Rectangle area, Point? cursor) {
            g.Clear(Color.White);
            // Leaves 70 pixels on the left and 30 at the bottom for labels, 15 at the top and 20
            // on the right.
            var pr = new Rectangle(area.X + 70, area.Y + 15, area.Width - 90, area.Height - 45);
            // When the area is too small, the plot is only cleared.
            if (pr.Width < 10 || pr.Height < 10) return;
            double x1 = XMin, x2 = XMax, ym = YMax;
            // px maps x1..x2 onto left..right. py maps +ym to the top and -ym to the bottom: with
            // Top 15, Height 100 and ym 2, y 2 maps to 15 and y 0 to 65. Clamp keeps far-off
            // points within ±1e6 pixels.
            Func<double, float> px = x => Clamp(pr.Left + (x - x1) / (x2 - x1) * pr.Width);
            Func<double, float> py = y => Clamp(pr.Top + (ym - y) / (2 * ym) * pr.Height);
            DrawAxis(g, pr, xa, x1, x2, true, px);
            // The Y axis always runs from -ym to +ym, so zero sits in the middle.
            DrawAxis(g, pr, ya, -ym, ym, false, py);
            g.DrawRectangle(Pens.Black, pr);

            // The clip starts after the axis labels, which lie outside pr, and trims curves and
            // bars to the plot rectangle.
            g.SetClip(pr);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Sub-lines are drawn first and the current file last, so the current file stays on
            // top.
            foreach (UPlot p in uplot.Where(q => q.SubState == 1)) DrawFile(g, p, true, px, py);
            if (main != null) {
                DrawFile(g, main, false, px, py);
                // Search bars belong to the current file only; each is a vertical line with its X
                // value printed beside its top.
                foreach (USBar b in main.SBars) {
                    float x = px(b.X);
                    using (var pen = new Pen(b.Color)) g.DrawLine(pen, x, pr.Top, x, pr.Bottom);
                    using (var br = new SolidBrush(b.Color)) g.DrawString(Num(b.X), Font, br, x + 2, pr.Top + 2);
                }
            }
            g.SmoothingMode = SmoothingMode.None;
            // Cursor lines appear only while the mouse is inside the plot rectangle; image export
            // passes null, so exported images never show them.
            if (cursor.HasValue && pr.Contains(cursor.Value)) {
                Point c = cursor.Value;
                if (xa.Cursor) {
                    g.DrawLine(Pens.DimGray, c.X, pr.Top, c.X, pr.Bottom);
                    // Inverse of px: with Left 70, Width 100, x1 0 and x2 10, a mouse X of 120
                    // reads 5.
                    g.DrawString(Num(x1 + (c.X - pr.Left) * (x2 - x1) / pr.Width), Font, Brushes.Black, c.X + 2, pr.Bottom - Font.Height - 2);
                }
                if (ya.Cursor) {
                    g.DrawLine(Pens.DimGray, pr.Left, c.Y, pr.Right, c.Y);
                    // Inverse of py, turning the pixel row back into a Y value in the -ym to +ym
                    // range.
                    g.DrawString(Num(ym - (c.Y - pr.Top) * 2 * ym / pr.Height), Font, Brushes.Black, pr.Left + 2, c.Y - Font.Height - 1);
                }
            }
            g.ResetClip();
        }

        /// <summary>
        /// Keeps far-off coordinates in a range that still fits a float, so very large values are
        /// not handed to the drawing calls.
        /// </summary>
        static float Clamp(double v) { return (float)Math.Max(-1e6, Math.Min(1e6, v)); }

        /// <summary>
        /// Rounding to 10 decimals first removes floating noise, so 0.30000000000000004 prints as
        /// 0.3; G6 with the invariant culture then keeps at most six significant digits.
        /// </summary>
        static string Num(double v) { return Math.Round(v, 10).ToString("G6", CultureInfo.InvariantCulture); }

        /* 目盛り・グリッド・数値 */
        void DrawAxis(Graphics g, Rectangle pr, Axis a, double lo, double hi, bool isX, Func<double, float> map) {
            double step = TickStep(a.Fix, a.FixWidth, a.TargetAuto, a.TargetCount, hi - lo);
            // A zero, negative or NaN step, or more than 2000 ticks, skips the whole axis, so a
            // tiny step cannot make the loops run for a very long time.
            if (!(step > 0) || (hi - lo) / step > 2000) return;
            if (a.Minor) {
                // For example a major step of 0.5 with MinorCount 5 gives minor lines every 0.1.
                double ms = step / a.MinorCount;
                using (var pen = new Pen(Color.Gainsboro, a.MinorGridWidth)) {
                    // Lines sit on integer multiples k of the step between lo and hi, and k times
                    // the step is computed fresh each time, so no error builds up. The 1e-9 terms
                    // keep end points that fall on a multiple: lo -2, hi 2 and step 0.5 give k
                    // from -4 to 4, nine lines.
                    for (long k = (long)Math.Ceiling(lo / ms - 1e-9); k * ms <= hi + ms * 1e-9; k++) {
                        if (a.MinorGrid) Line(g, pr, isX, map(k * ms), pen);
                        Tick(g, pr, a, isX, map(k * ms), 3);
                    }
                }
            }
            using (var pen = new Pen(Color.LightGray, a.MajorGridWidth)) {
                for (long k = (long)Math.Ceiling(lo / step - 1e-9); k * step <= hi + step * 1e-9; k++) {
                    float v = map(k * step);
                    if (a.MajorGrid) Line(g, pr, isX, v, pen);
                    // Major ticks are 7 pixels long, against 3 for minor ticks.
                    Tick(g, pr, a, isX, v, 7);
                    string s = Num(k * step);
                    SizeF sz = g.MeasureString(s, Font);
                    // X labels are centred under their tick, 8 pixels below the frame; Y labels
                    // are right-aligned 8 pixels left of the frame and centred on their line.
                    if (isX) g.DrawString(s, Font, Brushes.Black, v - sz.Width / 2, pr.Bottom + 8);
                    else g.DrawString(s, Font, Brushes.Black, pr.Left - sz.Width - 8, v - sz.Height / 2);
                }
            }
        }

        static void Line(Graphics g, Rectangle pr, bool isX, float v, Pen pen) {
            if (isX) g.DrawLine(pen, v, pr.Top, v, pr.Bottom);
            else g.DrawLine(pen, pr.Left, v, pr.Right, v);
        }

        static void Tick(Graphics g, Rectangle pr, Axis a, bool isX, float v, int len) {
            // Tick mode 2 draws nothing. Mode 0 uses a negative length, so ticks point into the
            // plot, and mode 1 points them outward.
            if (a.Tick == 2) return;
            int d = a.Tick == 0 ? -len : len;
            if (isX) g.DrawLine(Pens.Black, v, pr.Bottom, v, pr.Bottom + d);
            else g.DrawLine(Pens.Black, pr.Left, v, pr.Left - d, v);
        }

        /* 1ファイル分の信号を描く。副線は濃さ・線種・太さをファイルの設定で上書き */
        static void DrawFile(Graphics g, UPlot p, bool sub, Func<double, float> px, Func<double, float> py) {
            foreach (USignal s in p.Signals.Where(q => q.Visible)) {
                // Sub-lines scale the signal's colour alpha by SubAlph percent; for example 40
                // gives 40 * 255 / 100 = 102.
                Color color = sub ? Color.FromArgb(p.SubAlph * 255 / 100, s.Color) : s.Color;
                int width = sub && p.SubWidth > 0 ? p.SubWidth : s.Width;
                int style = sub && p.SubStyle > 0 ? p.SubStyle : s.Style;
                using (var pen = new Pen(color, width)) {
                    // Style 1 and any other value stay solid, 2 is dashed, 3 is an 8-on 3-off dash
                    // pattern, and 4 is dotted.
                    if (style == 2) pen.DashStyle = DashStyle.Dash;
                    else if (style == 3) pen.DashPattern = new float[] { 8, 3 };
                    else if (style == 4) pen.DashStyle = DashStyle.Dot;
                    var run = new List<PointF>();
                    // The loop runs one step past the end with NaN, so the last run of points is
                    // flushed. A NaN sample ends the current polyline, and a run of a single point
                    // is not drawn.
                    for (int k = 0; k <= s.Y.Count; k++) {
                        double y = k < s.Y.Count ? (s.Y[k] - s.Zero) / s.Divi : double.NaN;
                        if (!double.IsNaN(y)) {
                            // X is shifted by the file's OffsetX, as AutoX does, so the curves and
                            // the auto range agree.
                            run.Add(new PointF(px(p.X[k] + p.OffsetX), py(y)));
                        } else {
                            if (run.Count > 1) g.DrawLines(pen, run.ToArray());
                            run.Clear();
                        }
                    }
                }
            }
        }

        /* ---- スクリプト用の関数群（AppContext から呼ばれる） ---- */

        USignal Sig(int i) { return main != null && i >= 0 && i < main.Signals.Count ? main.Signals[i] : null; }
        /// <summary>
        /// Returns the first signal with that name, or -1. Every name-based overload passes that -1
        /// on to the index version, where Sig rejects it.
        /// </summary>
        public int MGet_Index(string name) { return main == null ? -1 : main.Signals.FindIndex(s => s.Name == name); }

        /* 信号の設定。「操作時」の転送がオンなら他のファイルの同じ MName の信号にも設定する */
        bool SetSig(int i, bool ok, Action<USignal> set, bool transfer = true) {
            // An invalid index, or a value that failed the caller's check, changes nothing and
            // returns false.
            USignal s = Sig(i);
            if (s == null || !ok) return false;
            set(s);
            // With the operation transfer on, the same change is applied to every signal in the
            // other files that has the same MName; renaming passes transfer false, so names are
            // never copied this way.
            if (transfer && trnsOp) {
                foreach (UPlot p in uplot.Where(q => q != main)) {
                    foreach (USignal o in p.Signals.Where(q => q.MName == s.MName)) set(o);
                }
            }
            RefreshPlot();
            return true;
        }

        /* 色の成分は 0～255 */
        static bool Parts(params int[] v) { return v.All(p => p >= 0 && p <= 255); }

        /// <summary>
        /// Getters return a marker for an unknown signal or no current file: NaN, -1, null,
        /// Color.Empty or false.
        /// </summary>
        public double MGet_Zero(int i) { return Sig(i)?.Zero ?? double.NaN; }
        public double MGet_Zero(string name) { return MGet_Zero(MGet_Index(name)); }
        public bool MSet_Zero(int i, double d) { return SetSig(i, true, s => s.Zero = d); }
        public bool MSet_Zero(string name, double d) { return MSet_Zero(MGet_Index(name), d); }
        public double MGet_Divi(int i) { return Sig(i)?.Divi ?? double.NaN; }
        public double MGet_Divi(string name) { return MGet_Divi(MGet_Index(name)); }
        /// <summary>
        /// Divi divides every sample when drawing, so 0 and NaN are refused.
        /// </summary>
        public bool MSet_Divi(int i, double d) { return SetSig(i, d != 0 && !double.IsNaN(d), s => s.Divi = d); }
        public bool MSet_Divi(string name, double d) { return MSet_Divi(MGet_Index(name), d); }
        public Color MGet_Color(int i) { return Sig(i)?.Color ?? Color.Empty; }
        public Color MGet_Color(string name) { return MGet_Color(MGet_Index(name)); }
        public bool MSet_Color(int i, int A, int R, int G, int B) {
            return Parts(A, R, G, B) && MSet_Color(i, Color.FromArgb(A, R, G, B));
        }
        public bool MSet_Color(string name, int A, int R, int G, int B) { return MSet_Color(MGet_Index(name), A, R, G, B); }
        public bool MSet_Color(int i, Color c) { return SetSig(i, true, s => s.Color = c); }
        public bool MSet_Color(string name, Color c) { return MSet_Color(MGet_Index(name), c); }
        /// <summary>
        /// The uint is a packed 0xAARRGGBB value; the unchecked cast keeps its bits, so 0xFF0000FF
        /// is opaque blue.
        /// </summary>
        public bool MSet_Color(int i, uint ui) { return MSet_Color(i, Color.FromArgb(unchecked((int)ui))); }
        public bool MSet_Color(string name, uint ui) { return MSet_Color(MGet_Index(name), ui); }
        public string MGet_Name(int i) { return Sig(i)?.Name; }
        public bool MSet_Name(int i, string n) { return SetSig(i, !string.IsNullOrEmpty(n), s => s.Name = n, false); }
        public bool MSet_Name(string name, string n) { return MSet_Name(MGet_Index(name), n); }
        public string MGet_MName(int i) { return Sig(i)?.MName; }
        public string MGet_MName(string name) { return MGet_MName(MGet_Index(name)); }
        public int MGet_Width(int i) { return Sig(i)?.Width ?? -1; }
        public int MGet_Width(string name) { return MGet_Width(MGet_Index(name)); }
        /// <summary>
        /// Widths 1 to 8 and styles 1 to 4 match the ranges that MOpen_DataSetting accepts.
        /// </summary>
        public bool MSet_Width(int i, int w) { return SetSig(i, w >= 1 && w <= 8, s => s.Width = w); }
        public bool MSet_Width(string name, int w) { return MSet_Width(MGet_Index(name), w); }
        public int MGet_Style(int i) { return Sig(i)?.Style ?? -1; }
        public int MGet_Style(string name) { return MGet_Style(MGet_Index(name)); }
        public bool MSet_Style(int i, int st) { return SetSig(i, st >= 1 && st <= 4, s => s.Style = st); }
        public bool MSet_Style(string name, int st) { return MSet_Style(MGet_Index(name), st); }
        public bool MGet_Visible(int i) { return Sig(i)?.Visible ?? false; }
        public bool MGet_Visible(string name) { return MGet_Visible(MGet_Index(name)); }
        public bool MSet_Visible(int i, bool b) { return SetSig(i, true, s => s.Visible = b); }
        public bool MSet_Visible(string name, bool b) { return MSet_Visible(MGet_Index(name), b); }

        /* データの読み出し */
        public double MGet_YfromX(int i, double x) {
            USignal s = Sig(i);
            if (s == null) return double.NaN;
            // Scans from the start for the first pair of samples that brackets x, and interpolates
            // linearly: X {0, 2} with Y {10, 20} at x 0.5 gives 12.5. x is compared with the raw
            // X, without OffsetX.
            for (int k = 0; k + 1 < main.X.Count; k++) {
                double a = main.X[k], b = main.X[k + 1];
                if (a <= x && x <= b) return a == b ? s.Y[k] : s.Y[k] + (s.Y[k + 1] - s.Y[k]) * (x - a) / (b - a);
            }
            // A single sample matches only exactly; any x outside the samples gives NaN.
            return main.X.Count == 1 && main.X[0] == x ? s.Y[0] : double.NaN;
        }
        public double MGet_YfromX(string name, double x) { return MGet_YfromX(MGet_Index(name), x); }
        public int MGet_IndexfromX(int i, double x) {
            // The signal index is only checked for validity; the nearest index depends on the
            // shared X alone.
            if (Sig(i) == null || main.X.Count == 0) return -1;
            int best = 0;
            for (int k = 1; k < main.X.Count; k++) {
                // Strict less-than keeps the earlier index when two samples are equally near.
                if (Math.Abs(main.X[k] - x) < Math.Abs(main.X[best] - x)) best = k;
            }
            return best;
        }
        public double MGet_X(int n) { return main != null && n >= 0 && n < main.X.Count ? main.X[n] : double.NaN; }
        public double MGet_Y(int i, int n) {
            USignal s = Sig(i);
            return s != null && n >= 0 && n < s.Y.Count ? s.Y[n] : double.NaN;
        }
        public double MGet_Y(string name, int n) { return MGet_Y(MGet_Index(name), n); }
        /// <summary>
        /// Returns a copy, so a script cannot change the file's data through the list.
        /// </summary>
        public List<double> MGet_XList() { return main == null ? null : new List<double>(main.X); }
        public List<double> MGet_YList(int i) { USignal s = Sig(i); return s == null ? null : new List<double>(s.Y); }
        public int MGet_SignalCount() { return main == null ? 0 : main.Signals.Count; }
        public int MGet_DataCount() { return main == null ? 0 : main.X.Count; }
        public int MGet_FileCount() { return uplot.Count; }
        /// <summary>
        /// Returns -1 when there is no current file.
        /// </summary>
        public int MGet_FileNo() { return uplot.IndexOf(main); }
        /// <summary>
        /// Adds the current offset to the given x; no data is read.
        /// </summary>
        public double MGet_OffsetX(double x) { return main == null ? double.NaN : x + main.OffsetX; }
        public bool MSet_OffsetX(double x) {
            if (main == null) return false;
            // OffsetX moves the drawn curves and the auto X range of the current file.
            main.OffsetX = x;
            RefreshPlot();
            return true;
        }

        /* ファイルの操作 */
        bool ValidFile(int i) { return i >= 0 && i < uplot.Count; }
        public bool MChange_File(int i) {
            if (!ValidFile(i)) return false;
            ChangeFile(i);
            return true;
        }
        public bool MDel_File(int i) {
            if (!ValidFile(i)) return false;
            // Deletion goes through the file list pane's DelFile rather than calling
            // DeleteFileSele directly.
            ffile.DelFile(i);
            return true;
        }
        /* リストの並びを変えて、ファイル一覧の行を書き直す */
        bool MoveItem<T>(List<T> list, int src, int dst, bool swap, bool files) {
            // Both positions must already exist in the list.
            if (src < 0 || dst < 0 || src >= list.Count || dst >= list.Count) return false;
            T item = list[src];
            // Swap exchanges two items. Insert removes the item and puts it back at dst, counted
            // after the removal.
            if (swap) {
                list[src] = list[dst];
                list[dst] = item;
            } else {
                list.RemoveAt(src);
                list.Insert(dst, item);
            }
            if (files) {
                // Every file row is redrawn, since positions have changed, and the pane is given
                // main's new position.
                for (int i = 0; i < uplot.Count; i++) ffile.ReDrawFileSele(i, uplot[i]);
                ffile.ChangeFile(uplot.IndexOf(main));
                ffile.Invalidate(true);
            }
            RefreshPlot();
            return true;
        }
        public bool MInsert_File(int src, int dst) { return MoveItem(uplot, src, dst, false, true); }
        public bool MSwap_File(int src, int dst) { return MoveItem(uplot, src, dst, true, true); }
        /// <summary>
        /// Moving signals changes the indices that the int overloads refer to.
        /// </summary>
        public bool MInsert_Signal(int src, int dst) { return main != null && MoveItem(main.Signals, src, dst, false, false); }
        public bool MSwap_Signal(int src, int dst) { return main != null && MoveItem(main.Signals, src, dst, true, false); }

        public bool MOpen_Data(string filename) { return OpenData(filename); }

        /* 信号設定ファイル（Name,Zero,Divi,Color,Width,Style,Visible）を現在のファイルに適用 */
        public bool MOpen_DataSetting(string fname) {
            if (main == null) return false;
            string[] lines;
            try {
                // Any read error, such as a missing file, returns false before anything is
                // applied.
                lines = File.ReadAllLines(fname, Encoding.UTF8);
            } catch (Exception) {
                return false;
            }
            // The header must match exactly once spaces are removed.
            if (lines.Length == 0 || lines[0].Replace(" ", "") != "Name,Zero,Divi,Color,Width,Style,Visible") return false;
            var sets = new List<Action>();
            var inv = CultureInfo.InvariantCulture;
            foreach (string line in lines.Skip(1).Where(l => l.Trim().Length > 0)) {
                // Fields are split on plain commas and trimmed, so a row needs exactly seven
                // fields, for example "Vout, 0, 2.5, #FFFF0000, 2, 1, true".
                string[] c = line.Split(',').Select(v => v.Trim()).ToArray();
                // One bad row rejects the whole file. Because of that, no change is made until
                // every row has passed, and the checks run first while the changes are gathered in
                // sets.
                if (c.Length != 7 || !double.TryParse(c[1], NumberStyles.Float, inv, out double zero)
                    || !double.TryParse(c[2], NumberStyles.Float, inv, out double divi) || divi == 0
                    || c[3].Length != 9 || c[3][0] != '#' || !uint.TryParse(c[3].Substring(1), NumberStyles.HexNumber, inv, out uint argb)
                    || !int.TryParse(c[4], out int width) || width < 1 || width > 8
                    || !int.TryParse(c[5], out int style) || style < 1 || style > 4
                    || !bool.TryParse(c[6], out bool visible)) return false;
                // Each closure captures the values parsed for its own row. Rows are matched by
                // MName, so a row with no match changes nothing, and where two rows share an MName
                // the later row wins.
                sets.Add(() => {
                    foreach (USignal s in main.Signals.Where(q => q.MName == c[0])) {
                        s.Zero = zero;
                        s.Divi = divi;
                        s.Color = Color.FromArgb(unchecked((int)argb));
                        s.Width = width;
                        s.Style = style;
                        s.Visible = visible;
                    }
                });
            }
            // All rows are applied only after every row has passed, then the plot is repainted
            // once.
            sets.ForEach(a => a());
            RefreshPlot();
            return true;
        }

        /* 現在のファイルを x1～x2 の範囲で CSV に書き出す */
        public bool MSaveCSV(string filePath, double x1, double x2, bool fonlyvis, bool fstartzero) {
            // An empty range (x1 greater than x2) or no current file returns false and writes
            // nothing.
            if (main == null || x1 > x2) return false;
            var inv = CultureInfo.InvariantCulture;
            // With fonlyvis only visible signals are written; the header row is the X name
            // followed by the signal names.
            List<USignal> sigs = main.Signals.Where(s => !fonlyvis || s.Visible).ToList();
            var sb = new StringBuilder();
            sb.AppendLine(string.Join(",", new[] { main.XName }.Concat(sigs.Select(s => s.Name))));
            double? first = null;
            for (int k = 0; k < main.X.Count; k++) {
                double x = main.X[k];
                // Rows are chosen by raw X, without OffsetX, including both ends of the range.
                if (x < x1 || x > x2) continue;
                if (first == null) first = x;
                // With fstartzero, X is counted from the first row written, so rows at 3.0 and 3.5
                // are written as 0 and 0.5.
                double wx = fstartzero ? x - first.Value : x;
                // "R" with the invariant culture writes values that parse back to the same
                // doubles, with a dot as the decimal mark.
                sb.AppendLine(string.Join(",", new[] { wx.ToString("R", inv) }.Concat(sigs.Select(s => s.Y[k].ToString("R", inv)))));
            }
            try {
                // The whole text is built in memory first, then written as UTF-8 without a byte
                // order mark; a write error returns false.
                File.WriteAllText(filePath, sb.ToString(), new UTF8Encoding(false));
                return true;
            } catch (Exception) {
                return false;
            }
        }

        public void MDisp(string st) { toolStripStatusLabel1.Text = st; }

        /* 画像の書き出し。拡張子で BMP / JPEG、それ以外は PNG */
        public bool MOutput_ImgFile(string fname, int width, int height) {
            // Renders off-screen through the same DrawPlot, with no cursor lines; the extension is
            // matched without regard to case.
            if (width < 1 || height < 1) return false;
            try {
                using (var bmp = new Bitmap(width, height)) {
                    using (Graphics g = Graphics.FromImage(bmp)) DrawPlot(g, new Rectangle(0, 0, width, height), null);
                    string ext = Path.GetExtension(fname).ToLowerInvariant();
                    bmp.Save(fname, ext == ".bmp" ? ImageFormat.Bmp : ext == ".jpg" || ext == ".jpeg" ? ImageFormat.Jpeg : ImageFormat.Png);
                }
                return true;
            } catch (Exception) {
                return false;
            }
        }
        /// <summary>
        /// Uses the plot's on-screen size, so a plot box with no size makes the export return
        /// false.
        /// </summary>
        public bool MOutput_ImgFile(string fname) { return MOutput_ImgFile(fname, plotBox.ClientSize.Width, plotBox.ClientSize.Height); }

        /* 計算線 */
        List<USignal> Calcs() { return main == null ? new List<USignal>() : main.Signals.Where(s => s.Formula != null).ToList(); }
        /// <summary>
        /// Calculated lines are counted only among signals with a Formula, in signal order: in [A,
        /// S, B, T], where S and T are calculated, index 0 is S and 1 is T.
        /// </summary>
        public int MGet_CalcCount() { return Calcs().Count; }
        public bool MAdd_Calc(string formula) {
            // Adds to the current file only; other open files are not changed.
            if (main == null || !AddCalc(main, formula)) return false;
            RefreshPlot();
            return true;
        }
        public string MGet_CalcName(int k) { List<USignal> c = Calcs(); return k >= 0 && k < c.Count ? c[k].Name : null; }
        public string MGet_CalcFormula(int k) { List<USignal> c = Calcs(); return k >= 0 && k < c.Count ? c[k].Formula : null; }
        public string MGet_CalcFormula(string name) { return Calcs().FirstOrDefault(s => s.Name == name)?.Formula; }
        public bool MDel_Calc(int k) {
            List<USignal> c = Calcs();
            if (k < 0 || k >= c.Count) return false;
            // Removes the calculated signal from the current file's signal list, which also shifts
            // the indices of later signals.
            main.Signals.Remove(c[k]);
            RefreshPlot();
            return true;
        }
        public bool MDel_Calc(string name) { return MDel_Calc(Calcs().FindIndex(s => s.Name == name)); }

        /* ---- 軸・目盛り・グリッド・カーソル ---- */

        public double MXAxisMin() { return XMin; }
        public double MXAxisMax() { return XMax; }
        public double MYAxisMax() { return YMax; }
        public bool MSet_XMinMax(double x1, double x2) {
            // The negated test refuses equal values and NaN as well as reversed ones; a valid pair
            // switches X auto off.
            if (!(x1 < x2)) return false;
            xa.Min = x1;
            xa.Max = x2;
            xa.Auto = false;
            RefreshPlot();
            return true;
        }
        public bool MSet_YAxisMax(double y) {
            // Y is symmetric, so only a positive maximum is needed; NaN is refused too, and auto
            // is switched off.
            if (!(y > 0)) return false;
            ya.Max = y;
            ya.Auto = false;
            RefreshPlot();
            return true;
        }

        /* 設定を変えて再描画する */
        bool Set(bool ok, Action set) {
            // A failed check changes nothing and skips the repaint.
            if (!ok) return false;
            set();
            RefreshPlot();
            return true;
        }
        static void SetTick(Axis a, int mode, bool b) {
            // Turning a mode on selects it. Turning it off only has an effect when it is the
            // current mode, which then falls back to 2 (no ticks): with Tick 0, SetTick(a, 1,
            // false) leaves 0.
            if (b) a.Tick = mode;
            else if (a.Tick == mode) a.Tick = 2;
        }

        public bool MGet_XAxisAuto() { return xa.Auto; }
        public void MSet_XAxisAuto(bool b) { Set(true, () => xa.Auto = b); }
        public bool MGet_YAxisAuto() { return ya.Auto; }
        public void MSet_YAxisAuto(bool b) { Set(true, () => ya.Auto = b); }
        public bool MGet_XAxisTargetAuto() { return xa.TargetAuto; }
        /// <summary>
        /// Turning TargetAuto on switches Fix off; turning it off leaves Fix as it is.
        /// </summary>
        public void MSet_XAxisTargetAuto(bool b) { Set(true, () => { xa.TargetAuto = b; if (b) xa.Fix = false; }); }
        public bool MGet_YAxisTargetAuto() { return ya.TargetAuto; }
        public void MSet_YAxisTargetAuto(bool b) { Set(true, () => { ya.TargetAuto = b; if (b) ya.Fix = false; }); }
        public bool MGet_XAxisFix() { return xa.Fix; }
        /// <summary>
        /// Turning Fix on switches TargetAuto off, so a fixed step and a rounded step are never
        /// both selected.
        /// </summary>
        public void MSet_XAxisFix(bool b) { Set(true, () => { xa.Fix = b; if (b) xa.TargetAuto = false; }); }
        public bool MGet_YAxisFix() { return ya.Fix; }
        public void MSet_YAxisFix(bool b) { Set(true, () => { ya.Fix = b; if (b) ya.TargetAuto = false; }); }
        public int MGet_XAxisTargetCount() { return xa.TargetCount; }
        /// <summary>
        /// Counts must be at least 1, since TickStep divides the range by them.
        /// </summary>
        public bool MSet_XAxisTargetCount(int n) { return Set(n >= 1, () => xa.TargetCount = n); }
        public int MGet_YAxisTargetCount() { return ya.TargetCount; }
        public bool MSet_YAxisTargetCount(int n) { return Set(n >= 1, () => ya.TargetCount = n); }
        public bool MGet_XAxisMinor() { return xa.Minor; }
        public void MSet_XAxisMinor(bool b) { Set(true, () => xa.Minor = b); }
        public bool MGet_YAxisMinor() { return ya.Minor; }
        public void MSet_YAxisMinor(bool b) { Set(true, () => ya.Minor = b); }
        public int MGet_XAxisMinorCount() { return xa.MinorCount; }
        /// <summary>
        /// MinorCount divides the major step in DrawAxis, so it must be at least 1 as well.
        /// </summary>
        public bool MSet_XAxisMinorCount(int n) { return Set(n >= 1, () => xa.MinorCount = n); }
        public int MGet_YAxisMinorCount() { return ya.MinorCount; }
        public bool MSet_YAxisMinorCount(int n) { return Set(n >= 1, () => ya.MinorCount = n); }
        public double MGet_XAxisFixWidth() { return xa.FixWidth; }
        /// <summary>
        /// A fixed step must be positive; DrawAxis also skips an axis whose step would give more
        /// than 2000 ticks.
        /// </summary>
        public bool MSet_XAxisFixWidth(double d) { return Set(d > 0, () => xa.FixWidth = d); }
        public double MGet_YAxisFixWidth() { return ya.FixWidth; }
        public bool MSet_YAxisFixWidth(double d) { return Set(d > 0, () => ya.FixWidth = d); }

        public bool MGet_XTickInner() { return xa.Tick == 0; }
        public void MSet_XTickInner(bool b) { Set(true, () => SetTick(xa, 0, b)); }
        public bool MGet_XTickOuter() { return xa.Tick == 1; }
        public void MSet_XTickOuter(bool b) { Set(true, () => SetTick(xa, 1, b)); }
        public bool MGet_XTickNothing() { return xa.Tick == 2; }
        public void MSet_XTickNothing(bool b) { Set(true, () => SetTick(xa, 2, b)); }
        public bool MGet_YTickInner() { return ya.Tick == 0; }
        public void MSet_YTickInner(bool b) { Set(true, () => SetTick(ya, 0, b)); }
        public bool MGet_YTickOuter() { return ya.Tick == 1; }
        public void MSet_YTickOuter(bool b) { Set(true, () => SetTick(ya, 1, b)); }
        public bool MGet_YTickNothing() { return ya.Tick == 2; }
        public void MSet_YTickNothing(bool b) { Set(true, () => SetTick(ya, 2, b)); }

        public bool MGet_XCursor() { return xa.Cursor; }
        public void MSet_XCursor(bool b) { Set(true, () => xa.Cursor = b); }
        public bool MGet_YCursor() { return ya.Cursor; }
        public void MSet_YCursor(bool b) { Set(true, () => ya.Cursor = b); }

        public bool MGet_XMajorGrid() { return xa.MajorGrid; }
        public void MSet_XMajorGrid(bool b) { Set(true, () => xa.MajorGrid = b); }
        public bool MGet_YMajorGrid() { return ya.MajorGrid; }
        public void MSet_YMajorGrid(bool b) { Set(true, () => ya.MajorGrid = b); }
        public bool MGet_XMinorGrid() { return xa.MinorGrid; }
        public void MSet_XMinorGrid(bool b) { Set(true, () => xa.MinorGrid = b); }
        public bool MGet_YMinorGrid() { return ya.MinorGrid; }
        public void MSet_YMinorGrid(bool b) { Set(true, () => ya.MinorGrid = b); }
        public int MGet_XMajorGridWidth() { return xa.MajorGridWidth; }
        /// <summary>
        /// Grid line widths must be at least 1 pixel.
        /// </summary>
        public bool MSet_XMajorGridWidth(int w) { return Set(w >= 1, () => xa.MajorGridWidth = w); }
        public int MGet_YMajorGridWidth() { return ya.MajorGridWidth; }
        public bool MSet_YMajorGridWidth(int w) { return Set(w >= 1, () => ya.MajorGridWidth = w); }
        public int MGet_XMinorGridWidth() { return xa.MinorGridWidth; }
        public bool MSet_XMinorGridWidth(int w) { return Set(w >= 1, () => xa.MinorGridWidth = w); }
        public int MGet_YMinorGridWidth() { return ya.MinorGridWidth; }
        public bool MSet_YMinorGridWidth(int w) { return Set(w >= 1, () => ya.MinorGridWidth = w); }

        /* サーチバー */
        USBar Bar(int i) { return main != null && i >= 0 && i < main.SBars.Count ? main.SBars[i] : null; }
        /// <summary>
        /// Search bars belong to the current file; with no current file the count is 0.
        /// </summary>
        public int MGet_SBarCount() { return main == null ? 0 : main.SBars.Count; }
        /// <summary>
        /// A new bar is appended at the end of the list, keeping its default colour.
        /// </summary>
        public bool MSet_SBar(double x) { return Set(main != null, () => main.SBars.Add(new USBar { X = x })); }
        /// <summary>
        /// Removing a bar shifts the indices of the bars after it down by one.
        /// </summary>
        public bool MDel_SBar(int i) { return Set(Bar(i) != null, () => main.SBars.RemoveAt(i)); }
        public double MGet_SBarX(int i) { return Bar(i)?.X ?? double.NaN; }
        public Color MGet_SBarColor(int i) { return Bar(i)?.Color ?? Color.Empty; }
        public bool MSet_SBarColor(int i, Color c) { return Set(Bar(i) != null, () => Bar(i).Color = c); }
        public bool MSet_SBarColor(int i, int A, int R, int G, int B) {
            // Each colour part must lie between 0 and 255, or nothing changes.
            return Parts(A, R, G, B) && MSet_SBarColor(i, Color.FromArgb(A, R, G, B));
        }
        /// <summary>
        /// The uint is read as a packed ARGB value, as in MSet_Color.
        /// </summary>
        public bool MSet_SBarColor(int i, uint ui) { return MSet_SBarColor(i, Color.FromArgb(unchecked((int)ui))); }
    }
}
