/*
 * Checks plot drawing and the axis, grid, cursor and search-bar settings by rendering FRoot's plot
 * to an image and counting the pixels whose colour matches, and tests FRoot.TickStep directly.
 * Each window test runs on the shared STA thread through Run and loads sample CSV A, whose t runs
 * 0 to 3 and whose values reach 7. The assertions use thresholds or compare with an earlier count,
 * so they test what the picture shows rather than exact pixel positions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static S1Plot.Tests.Ui;

namespace S1Plot.Tests {
    public class PlotTests {
        /// <summary>Pixels of the plot image, 400 x 300, that match.</summary>
        static int Count(FRoot f, Func<Color, bool> match) {
            string png = Path.Combine(Dir(), "p.png");
            Assert.True(f.MOutput_ImgFile(png, 400, 300));
            using (var bmp = new Bitmap(png)) {
                int n = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (match(bmp.GetPixel(x, y))) n++;
                return n;
            }
        }

        /// <summary>
        /// Each channel may differ by less than 12, which lets near colours count; for example
        /// (120, 135, 250) matches (128, 128, 255).
        /// </summary>
        static bool Is(Color c, int r, int g, int b) { return Math.Abs(c.R - r) < 12 && Math.Abs(c.G - g) < 12 && Math.Abs(c.B - b) < 12; }

        [Fact]
        public void Draw_CurrentInOwnColour_SubFaint_NoneNotDrawn() => Run(() => {
            string dir = Dir();
            FRoot f = Root(dir, A);
            // Both file list options are turned off so the colour and width set on file B do not
            // carry over to file A's signal.
            Get<ToolStripMenuItem>(FileList(f), "whenOpeningAFileToolStripMenuItem").Checked = false;
            Get<ToolStripMenuItem>(FileList(f), "whenOperitingToolStripMenuItem").Checked = false;
            f.MSet_Color(0, Color.Blue);
            f.MSet_Width(0, 3);
            f.MSet_Visible(1, false);
            f.MOpen_Data(Csv(dir, "b.csv", B));
            f.MSet_Color(0, Color.Red);
            f.MSet_Width(0, 3);
            f.MSet_Visible(1, false);
            // A half-faded blue, as file A's line appears when B is the current file and A is
            // drawn behind it.
            Func<Color, bool> faintBlue = c => Is(c, 128, 128, 255);
            Assert.True(Count(f, c => Is(c, 255, 0, 0)) > 50);
            Assert.True(Count(f, faintBlue) > 50);
            // Pure blue is absent at first, so the non-current file is drawn only faintly.
            Assert.Equal(0, Count(f, c => Is(c, 0, 0, 255)));
            f.Set_SubAlph(0, 100);
            Assert.True(Count(f, c => Is(c, 0, 0, 255)) > 50);
            // After the sub state of file 0 is set to 0, no blue-dominated pixel is left, faint or
            // pure, so file A is no longer drawn.
            f.ChangeSubState(0, 0);
            Assert.Equal(0, Count(f, c => c.B > 200 && c.R < 200));
            f.Close();
        });

        [Fact]
        public void Ranges_AutoFromData_SetByHand_BadValuesIgnored_AutoAgain() => Run(() => {
            FRoot f = Root(Dir(), A);
            // The automatic range comes from the data: t runs 0 to 3 and the largest value is
            // cos's 7.
            Assert.Equal(new[] { 0.0, 3.0, 7.0 }, new[] { f.MXAxisMin(), f.MXAxisMax(), f.MYAxisMax() });
            // A minimum not below the maximum, or a Y maximum of 0, is rejected, and both axes
            // stay automatic.
            Assert.False(f.MSet_XMinMax(2, 1));
            Assert.False(f.MSet_XMinMax(1, 1));
            Assert.False(f.MSet_YAxisMax(0));
            Assert.True(f.MGet_XAxisAuto() && f.MGet_YAxisAuto());
            Assert.True(f.MSet_XMinMax(1, 2));
            Assert.True(f.MSet_YAxisMax(20));
            Assert.Equal(new[] { 1.0, 2.0, 20.0 }, new[] { f.MXAxisMin(), f.MXAxisMax(), f.MYAxisMax() });
            Assert.False(f.MGet_XAxisAuto() || f.MGet_YAxisAuto());
            f.MSet_Visible(1, false);
            f.MSet_XAxisAuto(true);
            f.MSet_YAxisAuto(true);
            // With cos hidden, automatic Y falls back to sin's maximum of 6, so auto ranging uses
            // the visible signals only.
            Assert.Equal(new[] { 0.0, 3.0, 6.0 }, new[] { f.MXAxisMin(), f.MXAxisMax(), f.MYAxisMax() });
            f.Close();
        });

        [Fact]
        public void TickStep_TargetAutoRoundsTo125_ElseRangeOverCount_FixWins() {
            // The step is the range over the target count: 10/10 gives 1, and with target auto on
            // it is rounded to a 1, 2 or 5 step, so 7/10 = 0.7 gives 0.5 and 90/5 = 18 gives 20.
            Assert.Equal(1, FRoot.TickStep(false, 1, true, 10, 10));
            Assert.Equal(0.5, FRoot.TickStep(false, 1, true, 10, 7), 9);
            Assert.Equal(20, FRoot.TickStep(false, 1, true, 5, 90), 9);
            // With target auto off, the raw 0.7 is kept.
            Assert.Equal(0.7, FRoot.TickStep(false, 1, false, 10, 7), 9);
            // With the first flag set, the fixed width 2.5 is returned whatever the other
            // arguments are.
            Assert.Equal(2.5, FRoot.TickStep(true, 2.5, true, 10, 7));
        }

        [Fact]
        public void AxisSettings_FixAndTargetAutoExclusive_TicksOneAtATime_BadCountsIgnored() => Run(() => {
            FRoot f = Root(Dir(), A);
            // Fix and target auto turn each other off: setting one clears the other.
            f.MSet_XAxisFix(true);
            Assert.False(f.MGet_XAxisTargetAuto());
            f.MSet_XAxisTargetAuto(true);
            Assert.False(f.MGet_XAxisFix());
            // Exactly one of inner, outer and nothing holds at a time; inner is the default, and
            // clearing the active mode falls through to nothing.
            Assert.True(f.MGet_YTickInner());
            f.MSet_YTickOuter(true);
            Assert.Equal(new[] { false, true, false }, new[] { f.MGet_YTickInner(), f.MGet_YTickOuter(), f.MGet_YTickNothing() });
            f.MSet_YTickInner(false);
            Assert.True(f.MGet_YTickOuter());
            f.MSet_YTickOuter(false);
            Assert.True(f.MGet_YTickNothing());
            // Zero counts and widths are rejected and the defaults 10, 5 and 1 remain.
            Assert.False(f.MSet_XAxisTargetCount(0) || f.MSet_YAxisMinorCount(0) || f.MSet_XAxisFixWidth(0) || f.MSet_YMinorGridWidth(0));
            Assert.Equal(new[] { 10, 5, 1 }, new[] { f.MGet_XAxisTargetCount(), f.MGet_YAxisMinorCount(), f.MGet_YMinorGridWidth() });
            f.Close();
        });

        [Fact]
        public void Grids_MajorMinorAndWidths_AreDrawn() => Run(() => {
            FRoot f = Root(Dir(), A);
            // The major grid is drawn in exact (211, 211, 211) and the minor grid in exact (220,
            // 220, 220).
            Func<Color, bool> major = c => c.R == 211 && c.G == 211 && c.B == 211;
            Func<Color, bool> minor = c => c.R == 220 && c.G == 220 && c.B == 220;
            int one = Count(f, major);
            Assert.True(one > 0);
            f.MSet_XMajorGridWidth(3);
            Assert.True(Count(f, major) > one);
            f.MSet_XMajorGrid(false);
            f.MSet_YMajorGrid(false);
            // With both major grids off, fewer than a tenth of the earlier pixels remain; the
            // threshold allows for other drawing in the same grey.
            Assert.True(Count(f, major) < one / 10);
            int noMinor = Count(f, minor);
            f.MSet_YAxisMinor(true);
            f.MSet_YMinorGrid(true);
            Assert.True(Count(f, minor) > noMinor + 100);
            f.Close();
        });

        [Fact]
        public void Cursors_FollowTheMouse() => Run(() => {
            FRoot f = Root(Dir(), A);
            var box = Get<PictureBox>(f, "plotBox");
            // The protected OnMouseMove is called through reflection with the point (200, 100),
            // since the test has no real mouse.
            Call(box, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 200, 100, 0));
            Func<int> grey = () => {
                using (var bmp = new Bitmap(box.Width, box.Height)) {
                    box.DrawToBitmap(bmp, new Rectangle(Point.Empty, box.Size));
                    // Counts dark grey (105, 105, 105) pixels along column 200 and row 100, where
                    // the cursor lines would cross.
                    return Enumerable.Range(0, box.Height).Count(y => Is(bmp.GetPixel(200, y), 105, 105, 105))
                        + Enumerable.Range(0, box.Width).Count(x => Is(bmp.GetPixel(x, 100), 105, 105, 105));
                }
            };
            Assert.True(grey() < 20);
            f.MSet_XCursor(true);
            int x = grey();
            Assert.True(x > 100);
            f.MSet_YCursor(true);
            Assert.True(grey() > x + 100);
            f.Close();
        });

        [Fact]
        public void SearchBars_AddRecolourDelete_PastEndFalse() => Run(() => {
            FRoot f = Root(Dir(), A);
            // New search bars are red by default.
            Assert.True(f.MSet_SBar(1) && f.MSet_SBar(2.5));
            Assert.Equal(Color.Red, f.MGet_SBarColor(1));
            // The uint is ARGB, so 0xFF00FF00 is opaque green.
            Assert.True(f.MSet_SBarColor(1, 0xFF00FF00u));
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), f.MGet_SBarColor(1).ToArgb());
            Assert.True(Count(f, c => c.G > 150 && c.R < 100 && c.B < 100) > 100);
            Assert.False(f.MSet_SBarColor(0, 256, 0, 0, 0));
            // Deleting bar 0 shifts the bar at 2.5 down to index 0, so index 1 is past the end and
            // gives false or NaN.
            Assert.True(f.MDel_SBar(0));
            Assert.Equal(1, f.MGet_SBarCount());
            Assert.Equal(2.5, f.MGet_SBarX(0));
            Assert.False(f.MDel_SBar(1));
            Assert.False(f.MSet_SBarColor(1, Color.Blue));
            Assert.True(double.IsNaN(f.MGet_SBarX(1)));
            f.Close();
        });

        [Fact]
        public void ImageOutput_GivenSizeAndScreenSize_ZeroSizeWritesNothing() => Run(() => {
            string dir = Dir();
            FRoot f = Root(dir, A);
            string png = Path.Combine(dir, "a.png"), scr = Path.Combine(dir, "b.bmp"), none = Path.Combine(dir, "c.png");
            Assert.True(f.MOutput_ImgFile(png, 320, 200));
            using (var b = new Bitmap(png)) Assert.Equal(new Size(320, 200), b.Size);
            Assert.True(f.MOutput_ImgFile(scr));
            // The .bmp path yields a file that starts with the BMP signature "BM", so the
            // extension picks the format.
            Assert.Equal("BM", new string(File.ReadAllBytes(scr).Take(2).Select(c => (char)c).ToArray()));
            // Without a size, the image takes the plot box's client size.
            using (var b = new Bitmap(scr)) Assert.Equal(Get<PictureBox>(f, "plotBox").ClientSize, b.Size);
            // A zero width returns false and creates no file.
            Assert.False(f.MOutput_ImgFile(none, 0, 100));
            Assert.False(File.Exists(none));
            f.Close();
        });
    }
}
