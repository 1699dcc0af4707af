/*
 * Holds one opened data file in memory and builds it from a comma-separated text file. Load reads
 * the header row into the X column name and one USignal per further column, then fills X and each
 * signal's Y list row by row. Because of this, X and every Y list always hold the same count.
 * USignal keeps a signal's display settings beside its samples and takes its starting colour from
 * a fixed palette by column position. USBar holds just a position and a colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace S1Plot {
    /* 開いたデータファイル1つ分 */
    public class UPlot {
        /* ファイル一覧に表示する名前 */
        public string Name { get; set; }
        public string Path { get; set; }
        /* 0 None, 1 Sub, 2 Main */
        public int SubState { get; set; } = 2;
        /* 副線の濃さ 0～100 */
        public int SubAlph { get; set; } = 50;
        /* 0 = Def（信号の設定を使う） */
        public int SubStyle { get; set; }
        public int SubWidth { get; set; }
        public double OffsetX { get; set; }
        /* 1列目の列名 */
        public string XName { get; set; }
        public List<double> X { get; } = new List<double>();
        public List<USignal> Signals { get; } = new List<USignal>();
        public List<USBar> SBars { get; } = new List<USBar>();

        /// <summary>
        /// Reads a CSV file in UTF-8: the column names, then one number per column on each line.
        /// Returns null when the file can't be read, has no signal column or holds a non-number.
        /// </summary>
        public static UPlot Load(string path) {
            string[] lines;
            try {
                // Any read error, such as a missing file or a denied path, makes Load return null
                // rather than throw to the caller.
                lines = File.ReadAllLines(path, Encoding.UTF8);
            } catch (Exception) {
                return null;
            }
            if (lines.Length == 0) return null;
            // Header names are trimmed, so "t, a" gives the names t and a. Data cells are not
            // trimmed, but NumberStyles.Float lets TryParse accept leading and trailing white
            // space.
            string[] head = lines[0].Split(',').Select(s => s.Trim()).ToArray();
            // A header holding only the X column has no signal, so the file is refused.
            if (head.Length < 2) return null;
            var plot = new UPlot { Path = path, Name = System.IO.Path.GetFileName(path), XName = head[0] };
            for (int c = 1; c < head.Length; c++) {
                // A signal's index is its column number minus one: header t,a,b gives a index 0
                // and b index 1. The USignal constructor uses this index to pick the palette
                // colour.
                plot.Signals.Add(new USignal(head[c], c - 1));
            }
            foreach (string line in lines.Skip(1)) {
                // Blank or white-space-only lines, such as a trailing empty line, are skipped and
                // do not count as rows.
                if (line.Trim().Length == 0) continue;
                string[] cells = line.Split(',');
                // One row with too few or too many cells rejects the whole file, not just that
                // row. A value that itself contains a comma is split here and fails this check.
                if (cells.Length != head.Length) return null;
                var values = new double[cells.Length];
                for (int c = 0; c < cells.Length; c++) {
                    // The invariant culture fixes '.' as the decimal point, so 1.5 parses under
                    // any system locale. An empty cell fails to parse and rejects the file as
                    // well.
                    if (!double.TryParse(cells[c], NumberStyles.Float, CultureInfo.InvariantCulture, out values[c])) return null;
                }
                // Values are stored only after every cell of the row has parsed, so a bad cell
                // never leaves X and the Y lists out of step.
                plot.X.Add(values[0]);
                for (int c = 1; c < cells.Length; c++) plot.Signals[c - 1].Y.Add(values[c]);
            }
            // A file with a header and no data rows still gives a plot, with empty X and Y lists.
            return plot;
        }
    }

    /* 信号1本分 */
    public class USignal {
        /* 信号ごとに順番に割り当てる色 */
        static readonly Color[] Palette = { Color.Red, Color.Blue, Color.Green, Color.DarkOrange, Color.Purple, Color.Teal, Color.Brown, Color.Magenta };

        public string Name { get; set; }
        /* ファイルでの列名（スクリプトでは BaseName） */
        public string MName { get; set; }
        public double Zero { get; set; }
        public double Divi { get; set; } = 1;
        public Color Color { get; set; }
        public int Width { get; set; } = 1;
        /* 1 Solid, 2 Dash, 3 Ldash, 4 Dot */
        public int Style { get; set; } = 1;
        public bool Visible { get; set; } = true;
        public List<double> Y { get; } = new List<double>();
        /* 計算線の式（計算線以外は null） */
        public string Formula { get; set; }

        public USignal(string name, int index) {
            Name = MName = name;
            // The palette repeats every eight signals: index 9 gets 9 % 8 = 1, Blue, the same
            // colour as index 1.
            Color = Palette[index % Palette.Length];
        }
    }

    /* サーチバー */
    public class USBar {
        public double X { get; set; }
        public Color Color { get; set; } = Color.Red;
    }
}
