// Stand-in for the Cyotek.Windows.Forms colour picker controls (the ColorPicker package is not
// served here). Only the members that ColorPickerForm uses: a grid of clickable colour cells, an
// A/R/G/B editor, and a manager that keeps its Color, the grid's and the editor's in step.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cyotek.Windows.Forms
{
    [Flags]
    public enum ColorPalette { None = 0, RecentColors = 1, CustomColors = 2 }

    public enum ColorEditingMode { None, CustomOnly, Both }

    public enum ColorCellBorderStyle { None, FixedSingle }

    /// <summary>Colour cells in rows; a click selects a cell's colour.</summary>
    public class ColorGrid : Control
    {
        const int CellSize = 20, Spacing = 4, Columns = 8;
        // Palette colours: eight hues in three shades, after a grey row.
        static readonly List<Color> Recent = BuildRecent();
        readonly List<Color> custom = new List<Color>();
        Color color = Color.Black;
        bool showCustomColors = true;

        public event EventHandler ColorChanged;

        public ColorGrid()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            for (int i = 0; i < Columns; i++) custom.Add(Color.White);
        }

        public ColorPalette Palette { get; set; } = ColorPalette.RecentColors | ColorPalette.CustomColors;
        public ColorEditingMode EditMode { get; set; }
        public ColorCellBorderStyle CellBorderStyle { get; set; } = ColorCellBorderStyle.FixedSingle;
        public bool AutoAddColors { get; set; } = true;

        public bool ShowCustomColors
        {
            get => showCustomColors;
            set { showCustomColors = value; Invalidate(); }
        }

        public Color Color
        {
            get => color;
            set
            {
                if (color.ToArgb() == value.ToArgb()) return;
                color = value;
                if (AutoAddColors && ShowCustomColors && Colors.FindIndex(c => c.ToArgb() == value.ToArgb()) < 0)
                {
                    custom.Insert(0, value);
                    custom.RemoveAt(custom.Count - 1);
                }
                Invalidate();
                ColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The colours shown, in cell order.</summary>
        List<Color> Colors
        {
            get
            {
                var list = new List<Color>();
                if ((Palette & ColorPalette.RecentColors) != 0) list.AddRange(Recent);
                if ((Palette & ColorPalette.CustomColors) != 0 && ShowCustomColors) list.AddRange(custom);
                return list;
            }
        }

        static Rectangle GetCellBounds(int index) =>
            new Rectangle(Spacing + index % Columns * (CellSize + Spacing), Spacing + index / Columns * (CellSize + Spacing), CellSize, CellSize);

        int HitTest(Point point)
        {
            var colors = Colors;
            for (int i = 0; i < colors.Count; i++) if (GetCellBounds(i).Contains(point)) return i;
            return -1;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int i = HitTest(e.Location);
            if (i >= 0) Color = Colors[i];
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var colors = Colors;
            for (int i = 0; i < colors.Count; i++)
            {
                var r = GetCellBounds(i);
                using (var b = new SolidBrush(colors[i])) e.Graphics.FillRectangle(b, r);
                if (CellBorderStyle == ColorCellBorderStyle.FixedSingle) e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                if (colors[i].ToArgb() == color.ToArgb())
                    e.Graphics.DrawRectangle(SystemPens.Highlight, Rectangle.Inflate(r, 2, 2));
            }
        }

        static List<Color> BuildRecent()
        {
            var list = new List<Color>();
            for (int i = 0; i < Columns; i++) { int v = 255 * i / (Columns - 1); list.Add(Color.FromArgb(v, v, v)); }
            Color[] hues = { Color.Red, Color.Orange, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Purple, Color.Magenta };
            foreach (double f in new[] { 1.0, 0.6, 0.3 })
                foreach (var h in hues) list.Add(Color.FromArgb((int)(h.R * f), (int)(h.G * f), (int)(h.B * f)));
            return list;
        }
    }

    /// <summary>Numeric fields for the A, R, G and B parts of a colour.</summary>
    public class ColorEditor : UserControl
    {
        /// <summary>
        /// In this stub the editor has only A, R, G and B number fields. The Cyotek ColorEditor
        /// also offers hex and hue, saturation and lightness fields.
        /// </summary>
        readonly NumericUpDown[] parts = new NumericUpDown[4];
        readonly Label[] labels = new Label[4];
        readonly Panel preview = new Panel { BorderStyle = BorderStyle.FixedSingle };
        bool updating;

        public event EventHandler ColorChanged;

        public ColorEditor()
        {
            string[] names = { "A", "R", "G", "B" };
            for (int i = 0; i < 4; i++)
            {
                labels[i] = new Label { Text = names[i], Location = new Point(8, 12 + i * 30), AutoSize = true };
                parts[i] = new NumericUpDown { Maximum = 255, Location = new Point(32, 10 + i * 30), Width = 70, Value = i == 0 ? 255 : 0 };
                parts[i].ValueChanged += PartChanged;
                Controls.Add(labels[i]);
                Controls.Add(parts[i]);
            }
            preview.SetBounds(120, 10, 80, 80);
            preview.BackColor = Color;
            Controls.Add(preview);
            ShowAlphaChannel = false;
        }

        public bool ShowAlphaChannel
        {
            get => parts[0].Visible;
            set { parts[0].Visible = labels[0].Visible = value; }
        }

        public Color Color
        {
            get => Color.FromArgb((int)parts[0].Value, (int)parts[1].Value, (int)parts[2].Value, (int)parts[3].Value);
            set
            {
                if (Color.ToArgb() == value.ToArgb()) return;
                updating = true;
                parts[0].Value = value.A; parts[1].Value = value.R; parts[2].Value = value.G; parts[3].Value = value.B;
                updating = false;
                PartChanged(this, EventArgs.Empty);
            }
        }

        void PartChanged(object sender, EventArgs e)
        {
            if (updating) return;
            preview.BackColor = Color.FromArgb(255, Color);
            ColorChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Keeps a grid, an editor and its own Color the same.</summary>
    public class ColorEditorManager
    {
        /// <summary>
        /// In this stub the manager links only a grid and an editor. The Cyotek ColorEditorManager
        /// can also link a colour wheel, a screen colour picker and a lightness slider.
        /// </summary>
        ColorGrid grid;
        ColorEditor editor;
        Color color = Color.Black;

        public ColorGrid ColorGrid
        {
            get => grid;
            set
            {
                if (grid != null) grid.ColorChanged -= Changed;
                grid = value;
                if (grid != null) { grid.Color = color; grid.ColorChanged += Changed; }
            }
        }

        public ColorEditor ColorEditor
        {
            get => editor;
            set
            {
                if (editor != null) editor.ColorChanged -= Changed;
                editor = value;
                if (editor != null) { editor.Color = color; editor.ColorChanged += Changed; }
            }
        }

        public Color Color
        {
            get => color;
            set
            {
                color = value;
                if (grid != null) grid.Color = value;
                if (editor != null) editor.Color = value;
            }
        }

        void Changed(object sender, EventArgs e) => Color = sender is ColorGrid g ? g.Color : ((ColorEditor)sender).Color;
    }
}
