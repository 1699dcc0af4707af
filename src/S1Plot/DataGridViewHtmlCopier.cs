/*
 * Copies a DataGridView to the clipboard as an HTML table that keeps each header's and cell's
 * inherited background and text colors, together with a plain-text form.
 * CopyToClipboardWithFormatting builds the HTML document and uses ColorToHex to turn each color
 * into a #RRGGBB string. GenerateHtmlClipboardData then wraps the document in the Windows CF_HTML
 * header with byte offsets, and both forms go into one DataObject. Only visible columns are
 * written, and rows can be limited to those holding a selected cell.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Net;

namespace S1Plot
{ 
    public static class DataGridViewHtmlCopier
    {
        /// <summary>
        /// copyOnlySelected filters whole rows, not cells: a row with any selected cell is copied
        /// with every visible column.
        /// </summary>
        public static void CopyToClipboardWithFormatting(DataGridView dgv, bool copyOnlySelected = false)
        {
            StringBuilder html = new StringBuilder();
            html.AppendLine("<html>");
            html.AppendLine("<head>");
            // The utf-8 charset matches the UTF-8 byte offsets that GenerateHtmlClipboardData
            // computes.
            html.AppendLine("<meta http-equiv='content-type' content='text/html; charset=utf-8'>");
            html.AppendLine("<style>");
            html.AppendLine("  table { border-collapse: collapse; }");
            html.AppendLine("  th, td { border: 1px solid #ccc; padding: 4px; }");
            html.AppendLine("</style>");
            html.AppendLine("</head>");
            html.AppendLine("<body>");
            html.AppendLine("<table>");

            // Add header row
            html.AppendLine("  <tr>");

            // Include header background color for row headers if visible
            if (dgv.RowHeadersVisible)
            {
                // The empty corner cell above the row headers gives the header row the same number
                // of cells as each data row.
                Color bgColor = dgv.TopLeftHeaderCell.InheritedStyle.BackColor;
                Color fgColor = dgv.TopLeftHeaderCell.InheritedStyle.ForeColor;
                html.AppendLine($"    <th style='background-color:{ColorToHex(bgColor)}; color:{ColorToHex(fgColor)};'></th>");
            }

            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.Visible)
                {
                    Color bgColor = col.HeaderCell.InheritedStyle.BackColor;
                    Color fgColor = col.HeaderCell.InheritedStyle.ForeColor;
                    // Encoding keeps header text containing "<" or "&" from being read as markup.
                    string cellText = WebUtility.HtmlEncode(col.HeaderText);
                    html.AppendLine($"    <th style='background-color:{ColorToHex(bgColor)}; color:{ColorToHex(fgColor)};'>{cellText}</th>");
                }
            }

            html.AppendLine("  </tr>");

            // Add data rows
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Skips the blank row for adding new entries so it is not pasted as an empty line,
                // and, when only the selection is copied, every row without a selected cell.
                if (!row.IsNewRow && (!copyOnlySelected || row.Cells.Cast<DataGridViewCell>().Any(c => c.Selected)))
                {
                    html.AppendLine("  <tr>");

                    // Include row header if visible
                    if (dgv.RowHeadersVisible)
                    {
                        Color bgColor = row.HeaderCell.InheritedStyle.BackColor;
                        Color fgColor = row.HeaderCell.InheritedStyle.ForeColor;
                        string cellText = WebUtility.HtmlEncode(row.HeaderCell.Value?.ToString() ?? "");
                        html.AppendLine($"    <th style='background-color:{ColorToHex(bgColor)}; color:{ColorToHex(fgColor)};'>{cellText}</th>");
                    }

                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if (cell.OwningColumn.Visible)
                        {
                            Color bgColor = cell.InheritedStyle.BackColor;
                            Color fgColor = cell.InheritedStyle.ForeColor;
                            // FormattedValue is the text as the grid displays it after formatting;
                            // a null value becomes an empty cell.
                            string cellText = WebUtility.HtmlEncode(cell.FormattedValue?.ToString() ?? "");

                            html.AppendLine($"    <td style='background-color:{ColorToHex(bgColor)}; color:{ColorToHex(fgColor)};'>{cellText}</td>");
                        }
                    }
                    html.AppendLine("  </tr>");
                }
            }

            html.AppendLine("</table>");
            html.AppendLine("</body>");
            html.AppendLine("</html>");

            // Create data object with HTML and plain text
            DataObject clipboardData = new DataObject();
            clipboardData.SetData(DataFormats.Html, GenerateHtmlClipboardData(html.ToString()));
            // The plain-text form comes from the grid's own copy, so it follows the current
            // selection and may differ from the HTML unless only the selected rows are copied.
            clipboardData.SetData(DataFormats.Text, dgv.GetClipboardContent()?.GetText() ?? "");

            // Set the clipboard content
            Clipboard.SetDataObject(clipboardData, true);
        }

        private static string ColorToHex(Color color)
        {
            // Fully transparent colors become white because the output carries no alpha.
            if (color.A == 0 || color == Color.Empty)
            {
                return "#FFFFFF"; // White if transparent or empty
            }
            // For example, Color.FromArgb(255, 10, 200, 255) gives "#0AC8FF"; any alpha above zero
            // is dropped.
            return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }

        private static string GenerateHtmlClipboardData(string html)
        {
            // The zero-filled placeholders have the same length as the final fields, because D10
            // pads each offset to ten digits. Offsets measured with this header therefore stay
            // valid once it is replaced.
            string headerString =
                "Version:0.9" + "\r\n" +
                "StartHTML:0000000000" + "\r\n" +
                "EndHTML:0000000000" + "\r\n" +
                "StartFragment:0000000000" + "\r\n" +
                "EndFragment:0000000000" + "\r\n";

            string bodyBegin = "<!--StartFragment-->";
            string bodyEnd = "<!--EndFragment-->";

            // The markers go right after <body> and right before </body>, so the fragment is
            // exactly the table; this relies on the input containing both tags, which the caller
            // always writes.
            string htmlWithMarkers = html.Insert(html.IndexOf("<body>") + "<body>".Length, bodyBegin);
            htmlWithMarkers = htmlWithMarkers.Insert(htmlWithMarkers.IndexOf("</body>"), bodyEnd);

            byte[] utf8 = Encoding.UTF8.GetBytes(headerString + htmlWithMarkers);

            // StartHTML is the header's byte length, and EndHTML is the total byte count of header
            // plus document.
            int startHtml = Encoding.UTF8.GetByteCount(headerString);
            int endHtml = utf8.Length;
            // StartFragment points just past <!--StartFragment-->, and EndFragment points at the
            // start of <!--EndFragment-->. Both are counted in UTF-8 bytes, so a cell holding "é"
            // (two bytes) shifts every later offset by two.
            int startFragment = Encoding.UTF8.GetByteCount(headerString + htmlWithMarkers.Substring(0, htmlWithMarkers.IndexOf(bodyBegin) + bodyBegin.Length));
            int endFragment = Encoding.UTF8.GetByteCount(headerString + htmlWithMarkers.Substring(0, htmlWithMarkers.IndexOf(bodyEnd)));

            string headerWithOffsets =
                "Version:0.9" + "\r\n" +
                $"StartHTML:{startHtml:D10}" + "\r\n" +
                $"EndHTML:{endHtml:D10}" + "\r\n" +
                $"StartFragment:{startFragment:D10}" + "\r\n" +
                $"EndFragment:{endFragment:D10}" + "\r\n";

            byte[] headerBytes = Encoding.UTF8.GetBytes(headerWithOffsets);
            // The real header overwrites the placeholder bytes in place, which works only while
            // both headers have equal length, that is, while each offset fits in ten digits.
            Array.Copy(headerBytes, utf8, headerBytes.Length);

            return Encoding.UTF8.GetString(utf8);
        }
    }
}
