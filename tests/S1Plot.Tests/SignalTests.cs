/*
 * Exercises FRoot's M-prefixed signal and file API on windows loaded from the sample CSVs: setters
 * reached by index or by signal name, getters, data lookups, file reordering in the file list
 * grid, CSV export and setting-file import. Bad indexes or values make setters return false and
 * leave values unchanged. Getters answer a bad index or name with NaN, -1, false, null or
 * Color.Empty, as the first test shows. Some tests read uplot directly to see per-file state
 * behind the current file.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static S1Plot.Tests.Ui;

namespace S1Plot.Tests {
    public class SignalTests {
        [Fact]
        public void Settings_SetAndReadByIndexAndName_BadValuesGiveFalse() => Run(() => {
            FRoot f = Root(Dir(), A);
            // In sample A, "cos" and index 1 name the same signal, because t is the X column.
            Assert.True(f.MSet_Zero("cos", 1.5) && f.MSet_Divi(1, 2) && f.MSet_Width("cos", 4) && f.MSet_Style(1, 3));
            Assert.True(f.MSet_Color(1, 255, 1, 2, 3) && f.MSet_Visible("cos", false) && f.MSet_Name("cos", "C"));
            Assert.Equal(new object[] { 1.5, 2.0, 4, 3, false }, new object[] { f.MGet_Zero(1), f.MGet_Divi("C"), f.MGet_Width(1), f.MGet_Style("C"), f.MGet_Visible(1) });
            Assert.Equal(Color.FromArgb(255, 1, 2, 3), f.MGet_Color("C"));
            // After the rename, MGet_Name gives "C" while MGet_MName keeps the CSV header "cos",
            // and lookup by "C" still finds index 1.
            Assert.Equal(new[] { "C", "cos", "cos" }, new[] { f.MGet_Name(1), f.MGet_MName(1), f.MGet_MName("C") });
            Assert.Equal(1, f.MGet_Index("C"));
            // The uint is 0xAARRGGBB, so alpha is 0x80.
            Assert.True(f.MSet_Color(0, 0x80102030u));
            Assert.Equal(Color.FromArgb(0x80, 0x10, 0x20, 0x30), f.MGet_Color(0));
            // Rejected in turn: index 5 past the end, an unknown name, divisor 0, channel 256,
            // width 0, style 5, an empty name and index -1; the defaults 0, 1, 1 and 1 stay.
            Assert.False(f.MSet_Zero(5, 1) || f.MSet_Zero("nope", 1) || f.MSet_Divi(0, 0) || f.MSet_Color(0, 256, 0, 0, 0));
            Assert.False(f.MSet_Width(0, 0) || f.MSet_Style(0, 5) || f.MSet_Name(0, "") || f.MSet_Visible(-1, true));
            Assert.Equal(new object[] { 0.0, 1.0, 1, 1 }, new object[] { f.MGet_Zero(0), f.MGet_Divi(0), f.MGet_Width(0), f.MGet_Style(0) });
            Assert.True(double.IsNaN(f.MGet_Zero(9)));
            Assert.Equal(new object[] { -1, -1, false, null, Color.Empty }, new object[] { f.MGet_Width("x"), f.MGet_Index("x"), f.MGet_Visible(9), f.MGet_Name(9), f.MGet_Color(9) });
            f.Close();
        });

        [Fact]
        public void Data_SamplesInterpolationNearestListsAndCounts() => Run(() => {
            FRoot f = Root(Dir(), A);
            Assert.Equal(new[] { 2.0, 4.0, 5.0 }, new[] { f.MGet_X(2), f.MGet_Y(0, 2), f.MGet_Y("cos", 2) });
            // Linear interpolation: sin at 1.5 lies between 2 and 4, giving 3; cos at 2.5 lies
            // between 5 and 7, giving 6; 3.5 lies past the last t of 3 and gives NaN.
            Assert.Equal(3.0, f.MGet_YfromX(0, 1.5), 9);
            Assert.Equal(6.0, f.MGet_YfromX("cos", 2.5), 9);
            Assert.True(double.IsNaN(f.MGet_YfromX(0, 3.5)));
            // The nearest sample is chosen: 1.4 gives 1, 1.6 gives 2, and 99 gives the last index,
            // 3.
            Assert.Equal(new[] { 1, 2, 3 }, new[] { f.MGet_IndexfromX(0, 1.4), f.MGet_IndexfromX(0, 1.6), f.MGet_IndexfromX(0, 99) });
            Assert.Equal(-1, f.MGet_IndexfromX(7, 1));
            var xs = f.MGet_XList();
            // The returned X list is cleared before the Y list is read, and cos still reads back
            // all four samples.
            xs.Clear();
            Assert.Equal(new[] { 1.0, 3, 5, 7 }, f.MGet_YList(1));
            // Two signals (t is not counted), four rows, one file, and the current file is 0.
            Assert.Equal(new[] { 2, 4, 1, 0 }, new[] { f.MGet_SignalCount(), f.MGet_DataCount(), f.MGet_FileCount(), f.MGet_FileNo() });
            Assert.True(double.IsNaN(f.MGet_X(4)) && double.IsNaN(f.MGet_Y(0, -1)));
            f.Close();
        });

        [Fact]
        public void OffsetX_MovesTheCurrentFile() => Run(() => {
            FRoot f = Root(Dir(), A);
            // An offset of 10 moves the current file's samples, so t = 1 reads 11 and the X range
            // becomes 10 to 13.
            Assert.True(f.MSet_OffsetX(10));
            Assert.Equal(11, f.MGet_OffsetX(1));
            Assert.Equal(new[] { 10.0, 13.0 }, new[] { f.MXAxisMin(), f.MXAxisMax() });
            f.Close();
        });

        /// <summary>
        /// File names as the grid shows them, top to bottom.
        /// </summary>
        static string[] Rows(FRoot f) { return Grid(f).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Fname"].Value).ToArray(); }

        [Fact]
        public void Files_ChangeDeleteMoveSwap_RowsAndCurrentFollow() => Run(() => {
            FRoot f = Root(Dir(), A, B, A, B);
            Assert.True(f.MChange_File(1));
            // The current file has sub state 2 and the others 1.
            Assert.Equal(new[] { 1, 2, 1, 1 }, f.uplot.Select(p => p.SubState));
            // Moving file 1 to position 3 shifts the later rows up, the current file follows it to
            // row 3, and only that row's header is OrangeRed.
            Assert.True(f.MInsert_File(1, 3));
            Assert.Equal(new[] { "f0.csv", "f2.csv", "f3.csv", "f1.csv" }, Rows(f));
            Assert.Equal(3, f.MGet_FileNo());
            Assert.Equal(Color.OrangeRed, Grid(f).Rows[3].HeaderCell.Style.BackColor);
            Assert.Equal(Color.Empty, Grid(f).Rows[1].HeaderCell.Style.BackColor);
            // The swap exchanges f0 and f1, and the current marker moves with f1 to row 0.
            Assert.True(f.MSwap_File(0, 3));
            Assert.Equal(new[] { "f1.csv", "f2.csv", "f3.csv", "f0.csv" }, Rows(f));
            Assert.Equal(0, f.MGet_FileNo());
            Assert.True(f.MDel_File(2));
            Assert.Equal(new[] { "f1.csv", "f2.csv", "f0.csv" }, Rows(f));
            // The grid stays in the same order as uplot.
            Assert.Equal(f.uplot.Select(p => p.Name), Rows(f));
            // With three files left, 3 is past the end, so each call is rejected.
            Assert.False(f.MChange_File(3) || f.MDel_File(-1) || f.MInsert_File(0, 3) || f.MSwap_File(5, 0));
            f.Close();
        });

        [Fact]
        public void Signals_MoveAndSwap() => Run(() => {
            FRoot f = Root(Dir(), "t,a,b,c\n0,1,2,3\n");
            // Moving a from 0 to 2 shifts b and c down one place.
            Assert.True(f.MInsert_Signal(0, 2));
            Assert.Equal(new[] { "b", "c", "a" }, Enumerable.Range(0, 3).Select(f.MGet_Name));
            Assert.True(f.MSwap_Signal(0, 2));
            Assert.Equal(new[] { "a", "c", "b" }, Enumerable.Range(0, 3).Select(f.MGet_Name));
            Assert.False(f.MSwap_Signal(0, 3));
            f.Close();
        });

        [Fact]
        public void CsvExport_RangeVisibleAndFromZero_Reopens() => Run(() => {
            string dir = Dir(), all = Path.Combine(dir, "all.csv"), vis = Path.Combine(dir, "vis.csv");
            FRoot f = Root(dir, A);
            f.MSet_Visible(0, false);
            f.MSet_Name(1, "K");
            // The arguments are range start and end, visible only, and from zero. Here hidden sin
            // is kept, the header uses the new name K, and rows t = 1 and 2 are written.
            Assert.True(f.MSaveCSV(all, 1, 2, false, false));
            Assert.Equal(new[] { "t,sin,K", "1,2,3", "2,4,5" }, File.ReadAllLines(all));
            // Visible only drops sin, and from zero shifts t = 1 to 3 down to 0 to 2.
            Assert.True(f.MSaveCSV(vis, 1, 3, true, true));
            Assert.Equal(new[] { "t,K", "0,3", "1,5", "2,7" }, File.ReadAllLines(vis));
            // A reversed range and a missing directory both give false.
            Assert.False(f.MSaveCSV(Path.Combine(dir, "x.csv"), 2, 1, false, false));
            Assert.False(f.MSaveCSV(Path.Combine(dir, "no", "x.csv"), 0, 1, false, false));
            Assert.True(f.MOpen_Data(vis));
            // The counts now read 3 rows and 1 signal, which come from the reopened export file.
            Assert.Equal(new[] { 3, 1 }, new[] { f.MGet_DataCount(), f.MGet_SignalCount() });
            f.Close();
        });

        [Fact]
        public void SettingFile_AppliesByMName_MalformedRowGivesFalse() => Run(() => {
            string dir = Dir();
            FRoot f = Root(dir, A);
            f.MSet_Name(1, "C");
            // Rows are matched by the CSV header name, so "cos" reaches the signal renamed C, and
            // the "other" row, which matches no signal, does not make the import fail.
            string ok = Csv(dir, "s.csv", "Name,Zero,Divi,Color,Width,Style,Visible\ncos,1,2,#FF00FF00,3,2,false\nother,0,1,#FF000000,1,1,true\n");
            Assert.True(f.MOpen_DataSetting(ok));
            Assert.Equal(new object[] { 1.0, 2.0, 3, 2, false }, new object[] { f.MGet_Zero(1), f.MGet_Divi(1), f.MGet_Width(1), f.MGet_Style(1), f.MGet_Visible(1) });
            Assert.Equal(Color.FromArgb(255, 0, 255, 0), f.MGet_Color(1));
            Assert.Equal("C", f.MGet_Name(1));
            string bad = Csv(dir, "t.csv", "Name,Zero,Divi,Color,Width,Style,Visible\nsin,5,1,#FF000000,1,1,true\ncos,x,1,#FF000000,1,1,true\n");
            // The bad Zero "x" in the second row fails the whole file, and the valid sin row
            // before it is not applied either.
            Assert.False(f.MOpen_DataSetting(bad));
            Assert.Equal(0, f.MGet_Zero(0));
            Assert.False(f.MOpen_DataSetting(Path.Combine(dir, "missing.csv")));
            f.Close();
        });

        [Fact]
        public void TransferWhenOperating_OnReachesOtherFiles_OffDoesNot() => Run(() => {
            FRoot f = Root(Dir(), A, B);
            // With the operating option on by default, a change made by name on the current file B
            // also reaches the same signal of file A, and sin stays as it was.
            f.MSet_Zero("cos", 4);
            f.MSet_Color(1, Color.Black);
            Assert.Equal(4, f.uplot[0].Signals[1].Zero);
            Assert.Equal(Color.Black, f.uplot[0].Signals[1].Color);
            Assert.Equal(0, f.uplot[0].Signals[0].Zero);
            Get<ToolStripMenuItem>(FileList(f), "whenOperitingToolStripMenuItem").Checked = false;
            f.MSet_Zero("cos", 9);
            Assert.Equal(4, f.uplot[0].Signals[1].Zero);
            f.Close();
        });
    }
}
