/*
 * Builds a small fixed-size modal form with a prompt, one text box and OK and Cancel buttons, and
 * returns the typed text only when the form closes through OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace S1Plot {
    /* 1行の入力ダイアログ */
    public static class InputDialog {
        /// <summary>
        /// Shows a modal box with one text field. Returns its text on OK, null on Cancel.
        /// </summary>
        public static string Show(string prompt, string title) {
            using (var form = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false,
                StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(320, 100) })
            using (var label = new Label { Text = prompt, Location = new Point(10, 10), AutoSize = true })
            using (var box = new TextBox { Name = "input", Location = new Point(10, 32), Width = 300 })
            using (var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(150, 64), Width = 75 })
            using (var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(235, 64), Width = 75 }) {
                form.Controls.AddRange(new Control[] { label, box, ok, cancel });
                // Enter in the text box presses OK and Escape presses Cancel, so the dialog can be
                // answered from the keyboard alone.
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Closing the window with its title-bar close box also returns Cancel, and so
                // null. OK with an empty box gives an empty string, not null.
                return form.ShowDialog() == DialogResult.OK ? box.Text : null;
            }
        }
    }
}
