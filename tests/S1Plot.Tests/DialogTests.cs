/*
 * Checks two UI helpers: the colour picker dialog, driven from inside its own modal loop, and the
 * grid-to-clipboard copier, whose HTML must carry correct CF_HTML byte offsets, cell colours and
 * only the selected rows, alongside matching plain text.
 */
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cyotek.Windows.Forms;
using Xunit;
using static S1Plot.Tests.Ui;

namespace S1Plot.Tests {
    public class DialogTests {
        [Fact]
        public void ColorPicker_ShowsGivenColour_ClickAndEditChangeIt_EnterIsOk() => Run(() => {
            using (var dlg = new ColorPickerForm { Color = Color.FromArgb(200, 10, 20, 30) }) {
                Color onOpen = Color.Empty, clicked = Color.Empty;
                // ShowDialog blocks until the dialog closes, so a timer that fires inside its
                // message loop inspects and drives the controls, then presses Enter to close it
                // with OK.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) => {
                    timer.Stop();
                    var grid = dlg.Controls.OfType<ColorGrid>().Single();
                    var editor = dlg.Controls.OfType<ColorEditor>().Single();
                    onOpen = editor.Color;
                    Assert.Equal(onOpen.ToArgb(), grid.Color.ToArgb());
                    // A click at (10,10) lands on the grid's first swatch, which the asserts
                    // expect to be black, and the editor must follow the dialog's new colour.
                    Call(grid, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                    clicked = dlg.Color;
                    Assert.Equal(clicked.ToArgb(), editor.Color.ToArgb());
                    // Per the final assert, the second up-down in control order is red: opaque
                    // black becomes (255,77,0,0), keeping the clicked colour's full alpha.
                    editor.Controls.OfType<NumericUpDown>().ElementAt(1).Value = 77;
                    Call(dlg, "ProcessDialogKey", Keys.Enter);
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                Assert.Equal(Color.FromArgb(200, 10, 20, 30), onOpen);
                Assert.Equal(Color.Black.ToArgb(), clicked.ToArgb());
                Assert.Equal(Color.FromArgb(255, 77, 0, 0), dlg.Color);
            }
        });

        [Fact]
        public void HtmlCopier_PutsColouredHtmlWithByteOffsetsAndText() => Run(() => {
            using (var form = new Form())
            using (var g = new DataGridView { AllowUserToAddRows = true }) {
                form.Controls.Add(g);
                form.Show();
                g.Columns.Add("n", "Name");
                g.Rows.Add("波形データ");
                g.Rows.Add("b");
                g.Rows[1].DefaultCellStyle.BackColor = Color.Yellow;
                g.SelectAll();
                S1Plot.DataGridViewHtmlCopier.CopyToClipboardWithFormatting(g);
                string html = (string)Clipboard.GetData(DataFormats.Html);
                // StartFragment, EndFragment and EndHTML are byte offsets into the UTF-8 text, so
                // the non-ASCII cell makes them differ from character counts.
                byte[] bytes = Encoding.UTF8.GetBytes(html);
                int Offset(string key) => int.Parse(Regex.Match(html, key + @":(\d+)").Groups[1].Value);
                string fragment = Encoding.UTF8.GetString(bytes, Offset("StartFragment"), Offset("EndFragment") - Offset("StartFragment"));
                Assert.StartsWith("\n<table>", fragment.Replace("\r", ""));
                Assert.EndsWith("</table>\n", fragment.Replace("\r", ""));
                Assert.Equal(bytes.Length, Offset("EndHTML"));
                Assert.Contains(System.Net.WebUtility.HtmlEncode("波形データ"), fragment);
                Assert.Contains("background-color:#FFFF00", fragment);
                // One header row plus the two data rows; the empty new row is not copied.
                Assert.Equal(3, Regex.Matches(fragment, "<tr>").Count);
                Assert.Contains("波形データ", Clipboard.GetText());

                g.ClearSelection();
                g.Rows[1].Cells[0].Selected = true;
                // With only the second row's cell selected, the copy holds the header and that row
                // and drops the first row from both the HTML and the text.
                S1Plot.DataGridViewHtmlCopier.CopyToClipboardWithFormatting(g, true);
                html = (string)Clipboard.GetData(DataFormats.Html);
                Assert.Equal(2, Regex.Matches(html, "<tr>").Count);
                Assert.DoesNotContain(System.Net.WebUtility.HtmlEncode("波形データ"), html);
                Assert.DoesNotContain("波形データ", Clipboard.GetText());
            }
        });
    }
}
