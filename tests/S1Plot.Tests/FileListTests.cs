/*
 * Drives the docked file list of a root window: its docking, hiding and saved layout, opening
 * files by drag and drop, choosing the current file, deleting, renaming, editing per-file display
 * settings through cells, menus and a prompt, reordering rows, and carrying signal settings over
 * to newly opened files. Grid rows and the root's uplot list stay in the same order. A SubState of
 * 2 marks the one current file, shown by an OrangeRed row header, while 1 and 0 are the other
 * combo choices, sub and none.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using static S1Plot.Tests.Ui;

namespace S1Plot.Tests {
    public class FileListTests {
        [Fact]
        public void Start_FileListClosesAndComesBack_LayoutRestored() => Run(() => {
            string dir = Dir();
            FRoot f = Root(dir);
            FFile ff = FileList(f);
            Assert.Equal(DockState.DockLeft, ff.DockState);
            Assert.Contains(f.dockPanel1.Contents, c => c.DockHandler.DockState == DockState.Document);
            // Closing the pane only hides the file list, and the menu item shows the same instance
            // again.
            ff.Pane.CloseActiveContent();
            Pump();
            Assert.True(ff.IsHidden);
            Get<ToolStripMenuItem>(f, "fileListToolStripMenuItem").PerformClick();
            Pump();
            Assert.False(ff.IsHidden);
            ff.DockState = DockState.DockRight;
            // Closing writes layout.xml into the folder, and a new root on that folder restores
            // the right-docked state.
            f.Close();
            Assert.True(File.Exists(Path.Combine(dir, "layout.xml")));
            FRoot g = Root(dir);
            Assert.Equal(DockState.DockRight, FileList(g).DockState);
            g.Close();
        });

        [Fact]
        public void FloatFileList_IsSizableCustomFloatWindowInTaskbar() => Run(() => {
            FRoot f = Root(Dir());
            FFile ff = FileList(f);
            ff.DockState = DockState.Float;
            Pump();
            var w = Assert.IsType<CustomFloatWindow>(ff.Pane.FloatWindow);
            Assert.Equal(FormBorderStyle.Sizable, w.FormBorderStyle);
            Assert.True(w.ShowInTaskbar);
            f.Close();
        });

        /// <summary>
        /// Builds the payload of a shell file drop: a FileDrop list of paths, offered and accepted
        /// as a copy.
        /// </summary>
        static DragEventArgs Drop(params string[] files) {
            var data = new DataObject(DataFormats.FileDrop, files);
            return new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
        }

        [Fact]
        public void DropFiles_OnWindowAndFileList_BadFilesOpenNothing() => Run(() => {
            string dir = Dir();
            FRoot f = Root(dir);
            f.dockPanel1_DragDrop(f.dockPanel1, Drop(Csv(dir, "a.csv", A)));
            Call(FileList(f), "dataGridView1_DragDrop", Grid(f), Drop(Csv(dir, "b.csv", B)));
            Assert.Equal(new[] { "a.csv", "b.csv" }, f.uplot.Select(p => p.Name));
            // Each opened file becomes current (2) and the one before drops to 1.
            Assert.Equal(new[] { 1, 2 }, f.uplot.Select(p => p.SubState));
            Assert.Equal("a.csv", Grid(f).Rows[0].Cells["Fname"].Value);
            Assert.Equal(1, Grid(f).Rows[0].Cells["Sub"].Value);
            Assert.Equal(Color.OrangeRed, Grid(f).Rows[1].HeaderCell.Style.BackColor);
            // A missing path, a non-numeric value and a file with only a time column all fail, so
            // nothing is added.
            f.dockPanel1_DragDrop(f.dockPanel1, Drop(Path.Combine(dir, "missing.csv"), Csv(dir, "bad.csv", "t,x\n0,1\n1,abc\n"), Csv(dir, "one.csv", "t\n0\n")));
            Assert.Equal(2, f.uplot.Count);
            Assert.Equal(2, Grid(f).RowCount);
            f.Close();
        });

        [Fact]
        public void DoubleClickRow_MakesThatFileCurrent() => Run(() => {
            FRoot f = Root(Dir(), A, B);
            // Double-clicking row 0 makes it current and demotes the previous current file, in
            // uplot and in the header colours.
            Call(FileList(f), "dataGridView1_CellDoubleClick", Grid(f), new DataGridViewCellEventArgs(0, 0));
            Assert.Equal(new[] { 2, 1 }, f.uplot.Select(p => p.SubState));
            Assert.Equal(0, f.MGet_FileNo());
            Assert.Equal(Color.OrangeRed, Grid(f).Rows[0].HeaderCell.Style.BackColor);
            Assert.Equal(Color.Empty, Grid(f).Rows[1].HeaderCell.Style.BackColor);
            Assert.Equal(1, Grid(f).Rows[1].Cells["Sub"].Value);
            f.Close();
        });

        [Fact]
        public void DeleteRow_AndSelection_FromContextMenu() => Run(() => {
            FRoot f = Root(Dir(), A, B, A);
            // Deleting the third, current file leaves f0 and f1, with the first one current.
            Menu(f, 2, "deleteToolStripMenuItem_Click");
            Assert.Equal(new[] { "f0.csv", "f1.csv" }, f.uplot.Select(p => p.Name));
            Assert.Equal(0, f.MGet_FileNo());
            Assert.Equal(Color.OrangeRed, Grid(f).Rows[0].HeaderCell.Style.BackColor);
            Grid(f).SelectAll();
            // With every row selected, one delete empties both lists and the file number becomes
            // -1.
            Menu(f, 0, "deleteToolStripMenuItem_Click");
            Assert.Empty(f.uplot);
            Assert.Equal(0, Grid(f).RowCount);
            Assert.Equal(-1, f.MGet_FileNo());
            f.Close();
        });

        [Fact]
        public void RenameInCell_RestoreNamePutsFileNameBack() => Run(() => {
            FRoot f = Root(Dir(), A);
            // Editing the name cell renames the UPlot directly; restoring puts the file name back
            // in both places.
            Grid(f).Rows[0].Cells["Fname"].Value = "renamed";
            Assert.Equal("renamed", f.uplot[0].Name);
            Menu(f, 0, "restoreNameRToolStripMenuItem_Click");
            Assert.Equal("f0.csv", f.uplot[0].Name);
            Assert.Equal("f0.csv", Grid(f).Rows[0].Cells["Fname"].Value);
            f.Close();
        });

        [Fact]
        public void SubStateCombo_NoneSubMain_CurrentCannotBeNone_OneFileDoesNotOpen() => Run(() => {
            FRoot f = Root(Dir(), A);
            DataGridView g = Grid(f);
            g.CurrentCell = g.Rows[0].Cells["Sub"];
            // With one file the Sub combo does not open for editing.
            Assert.False(g.BeginEdit(false));
            f.MOpen_Data(Csv(Dir(), "b.csv", B));
            g.Rows[0].Cells["Sub"].Value = 0;
            Assert.Equal(0, f.uplot[0].SubState);
            // Setting the current file to 0 is refused, and the cell reverts to 2.
            g.Rows[1].Cells["Sub"].Value = 0;
            Assert.Equal(2, f.uplot[1].SubState);
            Assert.Equal(2, g.Rows[1].Cells["Sub"].Value);
            // Making row 0 current demotes row 1 to 1, in the list and in its cell.
            g.Rows[0].Cells["Sub"].Value = 2;
            Assert.Equal(new[] { 2, 1 }, f.uplot.Select(p => p.SubState));
            Assert.Equal(1, g.Rows[1].Cells["Sub"].Value);
            f.Close();
        });

        [Fact]
        public void SubStyleWidthDepth_ByCombosMenusCellAndDialog() => Run(() => {
            FRoot f = Root(Dir(), A, B);
            DataGridView g = Grid(f);
            g.Rows[0].Cells["Style"].Value = 3;
            g.Rows[0].Cells["Width"].Value = 5;
            Assert.Equal(3, f.uplot[0].SubStyle);
            Assert.Equal(5, f.uplot[0].SubWidth);
            // The Dot item sets style 4 and toolStripMenuItem9 sets width 8 for row 0.
            Menu(f, 0, "dotDToolStripMenuItem_Click");
            Menu(f, 0, "toolStripMenuItem9_Click");
            Assert.Equal(4, f.uplot[0].SubStyle);
            Assert.Equal(8, f.uplot[0].SubWidth);
            // Every parse yields 30: "30" is taken, and 101, -1 and non-numeric text fall back to
            // the stored depth.
            foreach (string text in new[] { "30", "101", "-1", "abc" }) {
                var e = new DataGridViewCellParsingEventArgs(0, g.Columns["Depth"].Index, text, typeof(string), g.DefaultCellStyle);
                Call(FileList(f), "dataGridView1_CellParsing", g, e);
                Assert.Equal(30, e.Value);
            }
            Assert.Equal(30, f.Get_SubAlph(0));
            g.Rows[0].Cells["Depth"].Value = "40";
            // Non-numeric text written straight to the cell is also rejected, and the cell shows
            // 40 again.
            g.Rows[0].Cells["Depth"].Value = "abc";
            Assert.Equal(40, f.Get_SubAlph(0));
            Assert.Equal(40, g.Rows[0].Cells["Depth"].Value);
            foreach (string text in new[] { "70", "101", "-1", "abc", null }) {
                // Each pass replies to the depth prompt from the menu; only "70" is taken and the
                // other replies leave 70 in place.
                Answer(text);
                Menu(f, 0, "colorDepthCToolStripMenuItem_Click");
            }
            Assert.Equal(70, f.uplot[0].SubAlph);
            Assert.Equal("70", g.Rows[0].Cells["Depth"].Value.ToString());
            f.Close();
        });

        [Fact]
        public void Reorder_ByDraggingRowHeaderAndBySorting_UplotFollows() => Run(() => {
            FRoot f = Root(Dir(), A, B, A);
            DataGridView g = Grid(f);
            UPlot current = f.uplot[2];
            // Mimics a mouse-down on row 0, then drops it at screen coordinates inside row 2's
            // display rectangle.
            Set(FileList(f), "rowIndexFromMouseDown", 0);
            Rectangle r = g.GetRowDisplayRectangle(2, false);
            Point p = g.PointToScreen(new Point(r.X + 30, r.Y + r.Height / 2));
            var data = new DataObject();
            data.SetData(typeof(DataGridViewRow), g.Rows[0]);
            Call(FileList(f), "dataGridView1_DragDrop", g, new DragEventArgs(data, 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
            // Row 0 moves to the end, and uplot follows the grid order.
            Assert.Equal(new[] { "f1.csv", "f2.csv", "f0.csv" }, f.uplot.Select(x => x.Name));
            Assert.Equal(f.uplot.Select(x => x.Name), g.Rows.Cast<DataGridViewRow>().Select(x => x.Cells["Fname"].Value));
            // Sorting by name reorders uplot too, and the file number follows the object that was
            // current, not its old index 2.
            g.Sort(g.Columns["Fname"], System.ComponentModel.ListSortDirection.Ascending);
            Assert.Equal(new[] { "f0.csv", "f1.csv", "f2.csv" }, f.uplot.Select(x => x.Name));
            Assert.Equal(f.uplot.IndexOf(current), f.MGet_FileNo());
            f.Close();
        });

        [Fact]
        public void TransferWhenOpening_OnTakesSettingsByMName_OffKeepsDefaults() => Run(() => {
            string dir = Dir();
            FRoot f = Root(dir, A);
            // Signal 0 gets a zero offset, name and colour and signal 1 is hidden; with transfer
            // on, b.csv takes these over, matched by MName.
            f.MSet_Zero(0, 2.5);
            f.MSet_Name(0, "S");
            f.MSet_Color(0, Color.Black);
            f.MSet_Visible(1, false);
            f.MOpen_Data(Csv(dir, "b.csv", B));
            Assert.Equal(new object[] { "S", 2.5, Color.Black, true }, new object[] { f.MGet_Name(0), f.MGet_Zero(0), f.MGet_Color(0), f.MGet_Visible(0) });
            Assert.False(f.MGet_Visible(1));
            // With transfer unchecked, c.csv keeps its own defaults.
            Get<ToolStripMenuItem>(FileList(f), "whenOpeningAFileToolStripMenuItem").Checked = false;
            f.MOpen_Data(Csv(dir, "c.csv", B));
            Assert.Equal(new object[] { "sin", 0.0, true }, new object[] { f.MGet_Name(0), f.MGet_Zero(0), f.MGet_Visible(1) });
            f.Close();
        });
    }
}
