/*
 * Lists every loaded plot file as one grid row whose cells mirror the root form's plot at the same
 * index: its name, a None/Sub/Main state, a 0–100 depth, a line style code and a line width code.
 * Cell edits travel through CellValueChanged into the root form's setters, and the root form
 * pushes its data back through RegstFile, ReDrawFileSele, ChangeFile and DelFile, so row order and
 * the root's order must stay the same. Moves by drag, by column sort or by deletion are reported
 * to the root with the old and new indices. Row header text holds each row's 1-based position, and
 * the sort handler reads it back. Right-click menus change one row, or every selected row when the
 * clicked row is part of the selection, and bulk changes sit between DisablePlot and EnablePlot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace S1Plot {
    /* File用のライブラリ */ 
    public partial class FFile : DockContent {
        /* 親フォームのハンドル */
        FRoot froot;
        /* マウスのDrag開始地点 */
        private System.Drawing.Rectangle dragBoxFromMouseDown;
        /* DragしたFileの行数インデックス */
        private int rowIndexFromMouseDown;
        /* 右クリックしたFileの行数インデックス */
        private int mouse_rclickrow;

        /// <summary>
        /// Keeps the root form so that every handler can forward row-indexed changes to it;
        /// HideOnClose makes closing the dock panel only hide it, so the grid and its rows survive
        /// being shown again.
        /// </summary>
        public FFile(FRoot form) {
            InitializeComponent();
            // 親フォームのハンドル取得
            this.froot = form;
            // Hideにする
            this.HideOnClose = true;
            // 行数の表示を右寄せにする
            this.dataGridView1.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // 細線の変更
            DataGridViewComboBoxColumn widthColumn = (DataGridViewComboBoxColumn)this.dataGridView1.Columns["Width"];
            // Combo cells store the bound item's Value and show its Display, so every Width cell
            // holds an int from 0 to 8, with 0 shown as "Def"; the width menu handlers write these
            // same ints straight into the cell.
            widthColumn.DisplayMember = "Display";
            widthColumn.ValueMember = "Value";
            widthColumn.DataSource = new[] { new { Display = "Def", Value = 0 }, new { Display = "1", Value = 1 }, new { Display = "2", Value = 2 }, new { Display = "3", Value = 3 }, new { Display = "4", Value = 4 }, new { Display = "5", Value = 5 }, new { Display = "6", Value = 6 }, new { Display = "7", Value = 7 }, new { Display = "8", Value = 8 } };
            // 線後端の変更
            DataGridViewComboBoxColumn styleColumn = (DataGridViewComboBoxColumn)this.dataGridView1.Columns["Style"];
            styleColumn.DisplayMember = "Display";
            styleColumn.ValueMember = "Value";
            // Style codes run 0–4 in the order Def, Solid, Dash, Ldash, Dot, matching the literals
            // written by the style menu handlers.
            styleColumn.DataSource = new[] { new { Display = "Def", Value = 0 }, new { Display = "Solid", Value = 1 }, new { Display = "Dash", Value = 2 }, new { Display = "Ldash", Value = 3 }, new { Display = "Dot", Value = 4 } };
            // サブ・メイン変更
            DataGridViewComboBoxColumn subColumn = (DataGridViewComboBoxColumn)this.dataGridView1.Columns["Sub"];
            subColumn.DisplayMember = "Display";
            subColumn.ValueMember = "Value";
            // Sub codes are 0 None, 1 Sub and 2 Main; ReDrawFileSele highlights a row only for
            // code 2, and CellBeginEdit blocks edits to this column while the grid has a single
            // row.
            subColumn.DataSource = new[] { new { Display = "None", Value = 0 }, new { Display = "Sub", Value = 1 }, new { Display = "Main", Value = 2 } };
        }


        /* Formの復元に必要な記述 */
        protected override string GetPersistString() {
            // DockPanel layout restore matches this string, the full type name "S1Plot.FFile", to
            // recreate the panel, so a saved layout can only bring this panel back while the type
            // keeps that name.
            return typeof(FFile).ToString();
        }

        private void FFile_Load(object sender, EventArgs e) {

        }

        /* DataViewにFileを登録 */
        public void RegstFile(UPlot plot) {

            // Values go in column order Fname, Sub, Depth, Style, Width, and the three combo cells
            // need ints that appear in their bound Value lists.
            dataGridView1.Rows.Add(new object[] {plot.Name,plot.SubState,plot.SubAlph,plot.SubStyle,plot.SubWidth});

            // Renumbers every header and clears every highlight first, then marks only the newly
            // appended last row, so a freshly registered file always becomes the highlighted row
            // whatever its Sub state is.
            for (int i = 0; i < dataGridView1.RowCount; i++) {
                dataGridView1.Rows[i].HeaderCell.Value = (i + 1).ToString();
                dataGridView1.Rows[i].HeaderCell.Style.BackColor = System.Drawing.Color.Empty;
                dataGridView1.Rows[i].Cells["Depth"].Style.BackColor = System.Drawing.Color.Empty;
                dataGridView1.Rows[i].Cells["Width"].Style.BackColor = System.Drawing.Color.Empty;
                dataGridView1.Rows[i].Cells["Style"].Style.BackColor = System.Drawing.Color.Empty;
            }

            dataGridView1.Rows[dataGridView1.RowCount - 1].HeaderCell.Style.BackColor = System.Drawing.Color.OrangeRed;
            dataGridView1.Rows[dataGridView1.RowCount - 1].Cells["Depth"].Style.BackColor = System.Drawing.Color.DarkGray;
            dataGridView1.Rows[dataGridView1.RowCount - 1].Cells["Width"].Style.BackColor = System.Drawing.Color.DarkGray;
            dataGridView1.Rows[dataGridView1.RowCount - 1].Cells["Style"].Style.BackColor = System.Drawing.Color.DarkGray;

        }
        /* DataViewのFileの情報を書き換え */
        public void ReDrawFileSele(int index, UPlot plot) {
            // Header text is rewritten as index+1 so that the sort handler can still recover this
            // row's position. Each cell write below raises CellValueChanged, which forwards the
            // same value back to the root's setter for this row.
            dataGridView1.Rows[index].HeaderCell.Value = (index + 1).ToString();
            dataGridView1.Rows[index].Cells["Fname"].Value = plot.Name;
            dataGridView1.Rows[index].Cells["Sub"].Value = plot.SubState;
            // Depth is written as text; when the root already holds that number, the Depth branch
            // of CellValueChanged finds equal strings and stops without parsing again.
            dataGridView1.Rows[index].Cells["Depth"].Value = plot.SubAlph.ToString();
            dataGridView1.Rows[index].Cells["Style"].Value = plot.SubStyle;
            dataGridView1.Rows[index].Cells["Width"].Value = plot.SubWidth;

            // Here the highlight follows the Sub code: 2 (Main) gets the orange-red header and
            // grey Depth, Width and Style cells, and any other code clears them. Unlike
            // ChangeFile, this leaves every other row untouched.
            if (plot.SubState == 2) {
                dataGridView1.Rows[index].HeaderCell.Style.BackColor = System.Drawing.Color.OrangeRed;
                dataGridView1.Rows[index].Cells["Depth"].Style.BackColor = System.Drawing.Color.DarkGray;
                dataGridView1.Rows[index].Cells["Width"].Style.BackColor = System.Drawing.Color.DarkGray;
                dataGridView1.Rows[index].Cells["Style"].Style.BackColor = System.Drawing.Color.DarkGray;
            } else {
                dataGridView1.Rows[index].HeaderCell.Style.BackColor = System.Drawing.Color.Empty;
                dataGridView1.Rows[index].Cells["Depth"].Style.BackColor = System.Drawing.Color.Empty;
                dataGridView1.Rows[index].Cells["Width"].Style.BackColor = System.Drawing.Color.Empty;
                dataGridView1.Rows[index].Cells["Style"].Style.BackColor = System.Drawing.Color.Empty;
            }
        }

        /* DataViewのFileの情報をを削除 */
        public void DelFile(int index) {
            // A negative index, such as a hit test that missed every row, is ignored. The grid row
            // is removed before the root drops its entry, so both lists shrink at the same index
            // and later rows shift down together.
            if(index >= 0) {
                dataGridView1.Rows.RemoveAt(index);
                froot.DeleteFileSele(index);
            }
        }
        
        /* DataViewのFileの情報を最新にする */
        public void ChangeFile(int index) {
            // Indices at or above the row count are ignored, for example 3 when there are three
            // rows. Every header is renumbered and every highlight cleared first, so afterwards
            // only the chosen row is highlighted.
            if (index < dataGridView1.RowCount) {
                for (int i = 0; i < dataGridView1.RowCount; i++) {
                    dataGridView1.Rows[i].HeaderCell.Style.BackColor = System.Drawing.Color.Empty;
                    dataGridView1.Rows[i].Cells["Depth"].Style.BackColor = System.Drawing.Color.Empty;
                    dataGridView1.Rows[i].Cells["Width"].Style.BackColor = System.Drawing.Color.Empty;
                    dataGridView1.Rows[i].Cells["Style"].Style.BackColor = System.Drawing.Color.Empty;
                    dataGridView1.Rows[i].HeaderCell.Value = (i + 1).ToString();
                }
                dataGridView1.Rows[index].HeaderCell.Style.BackColor = System.Drawing.Color.OrangeRed;
                dataGridView1.Rows[index].Cells["Depth"].Style.BackColor = System.Drawing.Color.DarkGray;
                dataGridView1.Rows[index].Cells["Width"].Style.BackColor = System.Drawing.Color.DarkGray;
                dataGridView1.Rows[index].Cells["Style"].Style.BackColor = System.Drawing.Color.DarkGray;
            }
        }

        /* Cellのクリック位置から行と列の情報の取得 */
        private void dataGridView1_MouseDown(object sender, MouseEventArgs e) {
            // The row index is stored even for a miss (-1) or a hit on a cell, but only a press on
            // a row header arms a drag by setting the drag box.
            var hti = dataGridView1.HitTest(e.X, e.Y);
            rowIndexFromMouseDown = hti.RowIndex;
            if (hti.Type == DataGridViewHitTestType.RowHeader && hti.RowIndex >= 0 && hti.RowIndex < dataGridView1.Rows.Count) {
                System.Drawing.Size dragSize = SystemInformation.DragSize;
                // Centres a box of the system drag size on the press point. For a 4x4 drag size
                // and a press at (100, 50), the box spans x 98–102 and y 48–52, and MouseMove
                // starts a drag once the pointer leaves it.
                dragBoxFromMouseDown = new System.Drawing.Rectangle(new System.Drawing.Point(e.X - (dragSize.Width / 2),e.Y - (dragSize.Height / 2)), dragSize);
            } else {
                // The empty rectangle marks that no drag is armed, which MouseMove checks.
                dragBoxFromMouseDown = System.Drawing.Rectangle.Empty;
            }
        }

        /* Cellの範囲外にDragを実行した時の処理 */
        private void dataGridView1_MouseMove(object sender, MouseEventArgs e) {
            // Needs the left button still held, an armed box and a position outside that box, so a
            // plain click on a header never starts a drag.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && dragBoxFromMouseDown != System.Drawing.Rectangle.Empty &&!dragBoxFromMouseDown.Contains(e.X, e.Y)) {
                DataGridViewRow src = dataGridView1.Rows[rowIndexFromMouseDown];
                // The row object itself is the drag payload, and DragDrop tests for this type to
                // tell an internal row move from files dropped from outside.
                dataGridView1.DoDragDrop(src, DragDropEffects.Move);
            }
        }
        
        /* Dragし地点の判定 */
        private void dataGridView1_DragOver(object sender, DragEventArgs e) {
            // A row move gets Move and external files get Copy; anything else shows the no-drop
            // cursor and never reaches DragDrop.
            if (e.Data.GetDataPresent(typeof(DataGridViewRow))) {
                e.Effect = DragDropEffects.Move;
            } else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                e.Effect = DragDropEffects.Copy;
            } else {
                e.Effect = DragDropEffects.None;
            }
        }

        /* Drag & Drop終了後の処理 */
        private void dataGridView1_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(typeof(DataGridViewRow))) {
                // Drop coordinates arrive in screen space and must be converted to grid client
                // coordinates before the hit test.
                System.Drawing.Point p = dataGridView1.PointToClient(new System.Drawing.Point(e.X, e.Y));
                var hitTest = dataGridView1.HitTest(p.X, p.Y);
                int targetIndex = hitTest.RowIndex;
                // Dropping outside any row (-1), or onto the row the drag came from, does nothing.
                if (targetIndex != -1 && rowIndexFromMouseDown != targetIndex) {
                    // Subtracting 2 skips the blank new-row line when user row adding is on; this
                    // grid has it off, so lastRow is Count-1.
                    int lastRow = dataGridView1.Rows.Count - (dataGridView1.AllowUserToAddRows ? 2 : 1);
                    if (targetIndex > lastRow) targetIndex = lastRow;
                    // Dragした行を取得
                    var rowData = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                    if (rowData != null) {
                        // Removing and then inserting at the target index puts the moved row
                        // exactly at targetIndex. Dragging row 0 of A, B, C, D onto row 2 gives B,
                        // C, A, D.
                        dataGridView1.Rows.RemoveAt(rowIndexFromMouseDown);
                        dataGridView1.Rows.Insert(targetIndex, rowData);
                        // Headers are renumbered to the new positions so a later sort reads
                        // correct original indices.
                        for (int i = 0; i < dataGridView1.RowCount; i++) {
                            dataGridView1.Rows[i].HeaderCell.Value = (i + 1).ToString();
                        }
                        // データを入れ替えてデータ表示まで
                        froot.FileDragChange(rowIndexFromMouseDown, targetIndex);
                        // The root has already reordered its own list through FileDragChange with
                        // the same from and to indices, so the redraw shows the new order.
                        froot.RefreshPlot();
                        dataGridView1.ClearSelection();
                        // The current cell is placed in column 0 so the moved file's row becomes
                        // current and selected.
                        dataGridView1.CurrentCell = dataGridView1[0,targetIndex];
                        dataGridView1.Rows[targetIndex].Selected = true;
                    }
                }
            } else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // File drops go to the root form's own drop handler with the same arguments, so
                // dropping files here loads them the same way as dropping them on the dock panel.
                froot.dockPanel1_DragDrop(sender, e);
            }
        }

        /* マウスクリックを行った時にその行のFileを選択するようにする */
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // 行以外の列のダブルクリック時に反応
            if(e.RowIndex >= 0 && e.ColumnIndex < 1) {
                // Only the Fname column, index 0, reacts, and header double-clicks (column -1)
                // pass the test too; the root receives the row index of the file to select.
                froot.ChangeFile(e.RowIndex);
            }
        }
        
        /* 右クリックが行われたFileの行を取得 or コンテキストメニューの表示関数を渡す */
        private void dataGridView1_MouseUp(object sender, MouseEventArgs e) {
            // A header click gives ColumnIndex -1 and falls through to the general menu holding
            // Delete, the name restore item and the Style, Width and depth submenus.
            var hti = dataGridView1.HitTest(e.X, e.Y);
            // 右クリックか調べる
            if (e.Button == MouseButtons.Right && hti.RowIndex >= 0) {
                // Stored for selectColJdge and for the single-row branch of every menu handler,
                // which acts on this row when it is not part of the current selection.
                mouse_rclickrow = hti.RowIndex;
                // 列選択されているか調べる
                if (this.dataGridView1.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct().Count() >= 0) {
                    // 右クリックされた列の時、対応したコンテキストメニューの表示
                    if (hti.ColumnIndex >= 0 && dataGridView1.Columns[hti.ColumnIndex].Name == "Style") {
                        // Each data column gets its own menu: Style opens the five style choices,
                        // Width the nine width choices and Depth the depth input item.
                        contextMenuStrip2.Show(dataGridView1, new System.Drawing.Point(e.X, e.Y));
                    } else if (hti.ColumnIndex >= 0 && dataGridView1.Columns[hti.ColumnIndex].Name == "Width") {
                        contextMenuStrip3.Show(dataGridView1, new System.Drawing.Point(e.X, e.Y));
                    } else if (hti.ColumnIndex >= 0 && dataGridView1.Columns[hti.ColumnIndex].Name == "Depth") {
                        contextMenuStrip4.Show(dataGridView1, new System.Drawing.Point(e.X, e.Y));
                    } else {
                        contextMenuStrip1.Show(dataGridView1, new System.Drawing.Point(e.X, e.Y));
                    }
                }
            }
        }
        
        /* 右クリックした行がすでに選択されているかを判定 */
        private bool selectColJdge() {
            // Returns true when any selected cell lies in the right-clicked row; a selection on
            // other rows alone does not count, so the menu then acts only on the clicked row.
            foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells) {
                if (cell.RowIndex == mouse_rclickrow) return true;
            }
            return false;
        }

        /* 行がすでに選択されている時、選択された行を右クリックしたときにその行を一つのみ削除できるようにする関数 */
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
            // The whole selection is used only when it includes the clicked row. Rows come from
            // selected cells that hold a value and are deleted from the highest index down, so
            // each removal leaves the lower indices still valid: for selected rows {1, 3}, row 3
            // goes first and then row 1.
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                // Distinct collapses several selected cells in one row to a single index before
                // the sort.
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    DelFile(rowIndex);
                }
                // An edit still open when the batch ends is committed.
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                DelFile(mouse_rclickrow);
            }
        }

        /* 左クリックした列の表示やFileのはFileから持ってきた情報を復元する関数（列の表示面のみ） */
        private void restoreNameRToolStripMenuItem_Click(object sender, EventArgs e) {
            // Unlike the other batch handlers, this one takes rows from every selected cell, empty
            // ones included, and the root restores each row's name itself in descending index
            // order.
            if (selectColJdge()) {
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach(int rowIndex in distinctList) {
                    froot.RestorFname(rowIndex);
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
            } else {
                froot.RestorFname(mouse_rclickrow);
            }
        }

        /* File以外の入力欄のValueが変わったが分かる関数（コンボボックスはFalseの時は更新がされても反映されないのを修正する関数） */
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            if (this.dataGridView1.CurrentCell is DataGridViewCheckBoxCell) {
                this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            // Committing a dirty combo cell at once makes CellValueChanged fire as soon as an item
            // is picked rather than when the cell loses focus, so the root gets Sub, Style and
            // Width changes immediately.
            if (this.dataGridView1.CurrentCell is DataGridViewComboBoxCell && this.dataGridView1.IsCurrentCellDirty) {
                this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /* 列の表示変更の一部の処理は入力値の取得は渡す関数 */
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            // ユーザーがセルの値を変更したか判断
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0) {
                // Each branch returns after forwarding its change. Depth reaches the root through
                // CellParsing or the menu handler; Mono raises no CellParsing, so a Depth value that
                // the root does not hold yet is parsed here the same way.
                if (dataGridView1.Columns[e.ColumnIndex].Name == "Depth") {
                    // Convert.ToString turns a null cell into an empty string, which never parses,
                    // so that case ends with the root's current value written back.
                    string text = Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    // Writing parsing.Value back below raises this event again. On that pass the
                    // cell holds the root's number, the strings match and the branch ends, so the
                    // recursion goes only one level deep. For example, typing "150" while the root
                    // holds 40 stores 40 and leaves the root at 40; typing "75" sets the root to
                    // 75 and stores 75.
                    if (text != froot.Get_SubAlph(e.RowIndex).ToString()) {
                        // The synthetic args carry the raw text as Value, so the shared
                        // CellParsing handler checks and applies it exactly as it does for a typed
                        // edit.
                        var parsing = new DataGridViewCellParsingEventArgs(e.RowIndex, e.ColumnIndex, text, typeof(int), dataGridView1.DefaultCellStyle);
                        dataGridView1_CellParsing(sender, parsing);
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = parsing.Value;
                    }
                    return;
                }
                if(dataGridView1.Columns[e.ColumnIndex].Name == "Sub") {
                    // combboxの値が取得できる
                    object newValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    // The cast needs an int, which the committed value is, whether it came from
                    // the bound Value list or from a menu handler's int literal.
                    froot.ChangeSubState(e.RowIndex, (int)newValue);
                    return;
                }
                if(dataGridView1.Columns[e.ColumnIndex].Name == "Width") {
                    // combboxの値が取得できる
                    object newValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    // Width codes 0–8 reach the root unchanged, so 0 (Def) is forwarded as 0.
                    froot.ChangeSubWidth(e.RowIndex, (int)newValue);
                    return;
                }
                if(dataGridView1.Columns[e.ColumnIndex].Name == "Style") {
                    // combboxの値が取得できる
                    object newValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    // Style codes 0–4 reach the root unchanged.
                    froot.ChangeSubStyle(e.RowIndex, (int)newValue);
                    return;
                }
                if (dataGridView1.Columns[e.ColumnIndex].Name == "Fname") {
                    // The cast takes the edited name as a string; a null cell value passes as
                    // null.
                    froot.ChangeFname(e.RowIndex,(string)dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    return;
                }
            }
        }

        /* Mono はコンボで選んだ項目そのものを値に変換しようとして DataError にする。一覧を開いて選んだ項目の Value を値にする */
        private bool comboDropped;

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            // The flag is reset for every new editor so that opening the list during an earlier
            // edit cannot count for this one.
            comboDropped = false;
            if (e.Control is ComboBox combo) {
                // The grid reuses its editing combo box, so removing the handler before adding it
                // keeps exactly one subscription.
                combo.DropDown -= combo_DropDown;
                combo.DropDown += combo_DropDown;
            }
        }

        /// <summary>
        /// Marks that the user opened the list, which DataError takes as the sign that the selected
        /// item is a real choice.
        /// </summary>
        private void combo_DropDown(object sender, EventArgs e) { comboDropped = true; }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            // Before the list was opened the error comes from the editor's own first selection,
            // which is not the user's choice.
            var column = dataGridView1.Columns[e.ColumnIndex] as DataGridViewComboBoxColumn;
            // The editor's selected item is the bound anonymous object, for example { Display =
            // "Dash", Value = 2 }.
            object item = (dataGridView1.EditingControl as ComboBox)?.SelectedItem;
            // A value is written only when all three hold: the column is a combo column, the
            // editor has a selected item and the list was opened. In every other case the error is
            // left as raised.
            if (column != null && item != null && comboDropped) {
                comboDropped = false;
                // The pending edit is cancelled first so the failed conversion is dropped and
                // cannot overwrite the value written next.
                dataGridView1.CancelEdit();
                // Reflection reads the column's ValueMember property from the item, so the example
                // item stores 2. The write raises CellValueChanged, which forwards the code to the
                // root, and clearing the flag above limits one opened list to one write.
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = item.GetType().GetProperty(column.ValueMember).GetValue(item, null);
            }
        }

        /* Cellを色を変える透明度を取得する */
        private void dataGridView1_CellParsing(object sender, DataGridViewCellParsingEventArgs e) {
            // Only Depth is parsed here; other columns keep the grid's default parsing.
            if (dataGridView1.Columns[e.ColumnIndex].Name == "Depth") {
                var value = e.Value as string;
                if (value != null) {
                    int number;
                    // Whole numbers from 0 to 100 inclusive are accepted: "75" updates the root
                    // and redraws the plot, while "101", "-1" or "abc" become the root's current
                    // value, so the cell snaps back and the root stays unchanged.
                    if (int.TryParse(value, out number)) {
                        if (number >= 0 && number <= 100) {
                            e.Value = number;
                            froot.Set_SubAlph(e.RowIndex, number);
                            // ParsingApplied makes the grid keep e.Value as given instead of
                            // converting the text itself.
                            e.ParsingApplied = true;
                            froot.RefreshPlot();
                        } else {
                            e.Value = froot.Get_SubAlph(e.RowIndex);
                            e.ParsingApplied = true;
                        }
                    } else {
                        e.Value = froot.Get_SubAlph(e.RowIndex);
                        e.ParsingApplied = true;
                    }
                }
            }
        }

        /* 並べ替えの後に行番号を振り直し、新しい並び順を渡す */
        private void dataGridView1_Sorted(object sender, EventArgs e) {
            // An empty grid skips the call to the root.
            if (this.dataGridView1.Rows.Count > 0) {
                List<int> order = new List<int>();
                int j = 1;
                foreach(DataGridViewRow row in this.dataGridView1.Rows) {
                    // Header text still holds each row's position from before the sort, so reading
                    // the headers in the new row order gives order[new] = old. Headers "3", "1",
                    // "2" give {2, 0, 1} and are then rewritten as 1, 2, 3. Every header must hold
                    // a number, or int.Parse throws.
                    order.Add(int.Parse(row.HeaderCell.Value.ToString()) - 1);
                    row.HeaderCell.Value = j.ToString();
                    j++;
                }
                froot.OrderFile(order.ToArray());
            }
        }

        /* Fileが2つ以上ないと主線の指定をさせないようにする処理（1つしか登録がないときは主線、それ以外は副線に変更できないように設定） */
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            // With a single row the Sub column cannot be edited at all, so that row keeps the
            // state it was registered with.
            if (dataGridView1.Columns[e.ColumnIndex].Name == "Sub" && dataGridView1.Rows.Count == 1) {
                e.Cancel = true; // 編集をキャンセルして値が変更されないようにする
            }
        }

        /* 設定の値取得関数群 */
        public bool GetTFSetFileFlag() { return whenOpeningAFileToolStripMenuItem.Checked; }
        /// <summary>
        /// Return the current check marks of the menu-bar items. The designer starts
        /// whenOpeningAFile, whenOperiting and calculationLine checked and saarchBar unchecked.
        /// </summary>
        public bool GetTFSetOprtFlag() { return whenOperitingToolStripMenuItem.Checked; }
        public bool GetTFSetFileCalcFlag() { return calculationLineToolStripMenuItem.Checked; }
        public bool GetTFSetFileSbarFlag() { return saarchBarToolStripMenuItem.Checked; }

        
        /* 設定の値操作関数群 */
        public void SetTFSetFileFlag(bool b) { whenOpeningAFileToolStripMenuItem.Checked = b; }
        /// <summary>
        /// Changing Checked raises CheckStateChanged, which calls the matching root setter, so
        /// passing a value different from the current one also reports it back to the root; passing
        /// the same value raises nothing.
        /// </summary>
        public void SetTFSetOprtFlag(bool b) { whenOperitingToolStripMenuItem.Checked = b; }
        public void SetTFSetFileCalcFlag(bool b) { calculationLineToolStripMenuItem.Checked = b; }
        public void SetTFSetFileSbarFlag(bool b) { saarchBarToolStripMenuItem.Checked = b; }
        
        /* 線後端変更の関数群 */
        private void defDToolStripMenuItem_Click(object sender, EventArgs e) {
            // Shared by the Style column menu and the Styles submenu of the general menu. It
            // writes style 0 (Def) into the clicked row, or into every selected row with a value
            // when the clicked row is selected. Each cell write raises CellValueChanged, which
            // forwards the code to the root's ChangeSubStyle.
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Style"].Value = 0;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Style"].Value = 0;
            }
        }

        private void solidSToolStripMenuItem_Click(object sender, EventArgs e) {
            // Same flow as the Def handler, writing style code 1 (Solid).
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Style"].Value = 1;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Style"].Value = 1;
            }
        }

        private void dashDToolStripMenuItem_Click(object sender, EventArgs e) {
            // Same flow, writing style code 2 (Dash).
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Style"].Value = 2;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Style"].Value = 2;
            }
        }

        private void lDashDToolStripMenuItem_Click(object sender, EventArgs e) {
            // Same flow, writing style code 3 (Ldash).
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Style"].Value = 3;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Style"].Value = 3;
            }
        }

        private void dotDToolStripMenuItem_Click(object sender, EventArgs e) {
            // Same flow, writing style code 4 (Dot).
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Style"].Value = 4;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Style"].Value = 4;
            }
        }
        
        /* 線の太さ変更の関数群 */
        private void toolStripMenuItem2_Click(object sender, EventArgs e) {
            // Shared by the Width column menu and the width submenu of the general menu. It writes
            // width 1 into the clicked row or into the selected rows, and each write is forwarded
            // to the root's ChangeSubWidth through CellValueChanged.
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Width"].Value = 1;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Width"].Value = 1;
            }
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e) {
            // Same flow as width 1, writing width 2.
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Width"].Value = 2;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Width"].Value = 2;
            }
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e) {
            // Same flow, writing width 3.
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Width"].Value = 3;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Width"].Value = 3;
            }
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e) {
            // Same flow, writing width 4.
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Width"].Value = 4;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Width"].Value = 4;
            }
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e) {
            // Same flow, writing width 5.
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Width"].Value = 5;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Width"].Value = 5;
            }
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e) {
            // Same flow, writing width 6.
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Width"].Value = 6;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Width"].Value = 6;
            }
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e) {
            // Same flow, writing width 7.
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Width"].Value = 7;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Width"].Value = 7;
            }
        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e) {
            // Same flow, writing width 8, the top of the bound Width list.
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Width"].Value = 8;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Width"].Value = 8;
            }
        }

        private void defDToolStripMenuItem1_Click(object sender, EventArgs e) {
            // Same flow, writing width 0, which the Width column shows as "Def".
            if (selectColJdge()) {
                froot.DisablePlot();
                var indexList = new List<int>();
                foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    if (cell.Value != null) indexList.Add(cell.RowIndex);
                List<int> distinctList = indexList.Distinct().ToList();
                distinctList.Sort();
                distinctList.Reverse();
                foreach (int rowIndex in distinctList) {
                    dataGridView1.Rows[rowIndex].Cells["Width"].Value = 0;
                }
                if (dataGridView1.IsCurrentCellInEditMode) {
                    dataGridView1.EndEdit();
                }
                froot.EnablePlot();
            } else {
                dataGridView1.Rows[mouse_rclickrow].Cells["Width"].Value = 0;
            }
        }
        
        /* 透明度変更の関数群 */
        private void colorDepthCToolStripMenuItem_Click(object sender, EventArgs e) {
            // Input Dialogを渡して値を取得する
            int depth;
            // Text returned by the input dialog that does not parse as an int does nothing.
            if (Int32.TryParse(InputDialog.Show("Input color depth value (Integer)", "Color depth"), out depth)) {
                // Only values from 0 to 100 inclusive are applied, the same range as typed edits;
                // any other number is dropped without a message.
                if(depth <= 100 & 0 <= depth) {
                    // 列選択されているか調べる
                    if (selectColJdge()) {
                        froot.DisablePlot();
                        var indexList = new List<int>();
                        foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                            if (cell.Value != null) indexList.Add(cell.RowIndex);
                        List<int> distinctList = indexList.Distinct().ToList();
                        distinctList.Sort();
                        distinctList.Reverse();
                        foreach (int rowIndex in distinctList) {
                            // The root is updated directly before the cell is set, so the Depth
                            // branch in CellValueChanged finds the value already held.
                            froot.Set_SubAlph(rowIndex,depth);
                            // This write raises CellValueChanged, and the Depth branch there finds
                            // the same number in the root, so it neither parses again nor redraws.
                            dataGridView1.Rows[rowIndex].Cells["Depth"].Value = depth;
                        }
                        if (dataGridView1.IsCurrentCellInEditMode) {
                            dataGridView1.EndEdit();
                        }
                        froot.EnablePlot();
                    } else {
                        // The single-row path uses the same order, root first and then the cell.
                        froot.Set_SubAlph(mouse_rclickrow,depth);
                        dataGridView1.Rows[mouse_rclickrow].Cells["Depth"].Value = depth;
                    }
                }
            }
            
        }


        /* コンテキストメニュー用の関数群 */
        private void whenOpeningAFileToolStripMenuItem_CheckStateChanged(object sender, EventArgs e) {
            // Each check item forwards its new state to the root whenever it changes, whether by a
            // click or through the SetTF setters.
            froot.SetTrnsSetFile(whenOpeningAFileToolStripMenuItem.Checked);
        }

        private void whenOperitingToolStripMenuItem_CheckStateChanged(object sender, EventArgs e) {
            froot.SetTrnsSetOp(whenOperitingToolStripMenuItem.Checked);
        }

        private void calculationLineToolStripMenuItem_CheckStateChanged(object sender, EventArgs e) {
            froot.SetTrnsSetFileCalc(calculationLineToolStripMenuItem.Checked);
        }

        private void saarchBarToolStripMenuItem_CheckStateChanged(object sender, EventArgs e) {
            froot.SetTrnsSetFileSBar(saarchBarToolStripMenuItem.Checked);
        }
    }
}
