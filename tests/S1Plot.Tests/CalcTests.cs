/*
 * Exercises calculated signals on a root window: adding them from "name=expression" text, reading
 * back values, names and formulas, deleting by index or name, rejecting malformed formulas, and
 * whether they carry over when another data file is opened.
 */
using System.Windows.Forms;
using Xunit;
using static S1Plot.Tests.Ui;

namespace S1Plot.Tests {
    public class CalcTests {
        [Fact]
        public void AddTwo_ReadBack_DeleteByIndexAndName() => Run(() => {
            FRoot f = Root(Dir(), "t,a,b c\n0,1,2\n1,3,4\n");
            Assert.True(f.MAdd_Calc("sum=a+[b c]"));
            Assert.True(f.MAdd_Calc("twice = a * 2"));
            // The calc takes the next signal index after the file's two columns, and brackets
            // allow a name with a space: rows a=1, b c=2 and a=3, b c=4 give 3 and 7.
            Assert.Equal(new[] { 3.0, 7.0 }, f.MGet_YList(2));
            Assert.Equal(6.0, f.MGet_Y("twice", 1));
            Assert.Equal(2, f.MGet_CalcCount());
            Assert.Equal(new[] { "sum", "twice" }, new[] { f.MGet_CalcName(0), f.MGet_CalcName(1) });
            Assert.Equal(new[] { "sum=a+[b c]", "twice = a * 2" }, new[] { f.MGet_CalcFormula(0), f.MGet_CalcFormula("twice") });
            Assert.Null(f.MGet_CalcName(2));
            Assert.True(f.MDel_Calc(0));
            Assert.True(f.MDel_Calc("twice"));
            // A second delete of either kind fails because both calcs are gone, leaving just the
            // two file signals.
            Assert.False(f.MDel_Calc("twice") || f.MDel_Calc(0));
            Assert.Equal(2, f.MGet_SignalCount());
            f.Close();
        });

        [Fact]
        public void BadFormulas_GiveFalseAndAddNothing() => Run(() => {
            FRoot f = Root(Dir(), A);
            // Each entry lacks '=' or a name, reuses a taken name, names an unknown signal, has a
            // broken expression or is null.
            foreach (string bad in new[] { "sin+cos", "=sin", " =sin", "sin=cos", "x=nope*2", "x=sin+*", "x=", null }) {
                Assert.False(f.MAdd_Calc(bad));
            }
            Assert.Equal(new[] { 2, 0 }, new[] { f.MGet_SignalCount(), f.MGet_CalcCount() });
            f.Close();
        });

        [Fact]
        public void OpeningAFile_CalcTransferOnAddsThem_OffDoesNot() => Run(() => {
            string dir = Dir();
            FRoot f = Root(dir, A);
            f.MAdd_Calc("d=cos-sin");
            f.MOpen_Data(Csv(dir, "b.csv", B));
            Assert.Equal("d=cos-sin", f.MGet_CalcFormula(0));
            Assert.Equal(1.0, f.MGet_Y("d", 2));
            // Unchecking this file-list menu item turns transfer off, so the next file opens with
            // no calcs.
            Get<ToolStripMenuItem>(FileList(f), "calculationLineToolStripMenuItem").Checked = false;
            f.MOpen_Data(Csv(dir, "c.csv", B));
            Assert.Equal(0, f.MGet_CalcCount());
            f.Close();
        });
    }
}
