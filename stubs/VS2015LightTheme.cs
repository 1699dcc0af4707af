// Stand-in for WeifenLuo.WinFormsUI.Docking.VS2015LightTheme (the ThemeVS2015 package is not served
// here, and DockPanelSuite 3.1.1 alone ships no usable theme). A plain theme: every extender
// factory is set, captions, tabs, splitters, outlines and dock indicators are drawn in system colours.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2015LightTheme : ThemeBase
    {
        /// <summary>
        /// In this stub every extender factory and service is set to plain parts drawn in system
        /// colours. The DockPanelSuite VS2015LightTheme draws with its own VS2015 colour scheme and
        /// icon images.
        /// </summary>
        public VS2015LightTheme()
        {
            Skin = new DockPanelSkin();
            ImageService = new PlainImageService();
            PaintingService = new PlainPaintingService();
            var f = new PlainFactories();
            Extender.DockPaneFactory = f;
            Extender.FloatWindowFactory = f;
            Extender.DockWindowFactory = f;
            Extender.DockPaneCaptionFactory = f;
            Extender.DockPaneStripFactory = f;
            Extender.AutoHideStripFactory = f;
            Extender.AutoHideWindowFactory = f;
            Extender.DockPaneSplitterControlFactory = f;
            Extender.WindowSplitterControlFactory = f;
            Extender.DockIndicatorFactory = f;
            Extender.DockOutlineFactory = f;
            Extender.PaneIndicatorFactory = f;
            Extender.PanelIndicatorFactory = f;
        }

        /// <summary>
        /// In this stub each glyph is a single text character drawn into a 16 by 16 bitmap. The
        /// library theme supplies drawn icon images instead.
        /// </summary>
        internal static Bitmap Glyph(string text)
        {
            var bmp = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 8f))
                TextRenderer.DrawText(g, text, font, new Rectangle(0, 0, 16, 16), SystemColors.ControlText);
            return bmp;
        }
    }

    class PlainImageService : IImageService
    {
        readonly Bitmap close = VS2015LightTheme.Glyph("x"), list = VS2015LightTheme.Glyph("v"),
            pin = VS2015LightTheme.Glyph("o"), fill = VS2015LightTheme.Glyph("#");
        public Bitmap Dockindicator_PaneDiamond => fill;
        public Bitmap Dockindicator_PaneDiamond_Fill => fill;
        public Bitmap Dockindicator_PaneDiamond_Hotspot => fill;
        public Bitmap DockIndicator_PaneDiamond_HotspotIndex => fill;
        public Image DockIndicator_PanelBottom => fill;
        public Image DockIndicator_PanelFill => fill;
        public Image DockIndicator_PanelLeft => fill;
        public Image DockIndicator_PanelRight => fill;
        public Image DockIndicator_PanelTop => fill;
        public Bitmap DockPane_Close => close;
        public Bitmap DockPane_List => list;
        public Bitmap DockPane_Dock => pin;
        public Bitmap DockPaneActive_AutoHide => pin;
        public Bitmap DockPane_Option => list;
        public Bitmap DockPane_OptionOverflow => list;
        public Bitmap DockPaneActive_Close => close;
        public Bitmap DockPaneActive_Dock => pin;
        public Bitmap DockPaneActive_Option => list;
        public Bitmap DockPaneHover_Close => close;
        public Bitmap DockPaneHover_List => list;
        public Bitmap DockPaneHover_Dock => pin;
        public Bitmap DockPaneActiveHover_AutoHide => pin;
        public Bitmap DockPaneHover_Option => list;
        public Bitmap DockPaneHover_OptionOverflow => list;
        public Bitmap DockPanePress_Close => close;
        public Bitmap DockPanePress_List => list;
        public Bitmap DockPanePress_Dock => pin;
        public Bitmap DockPanePress_AutoHide => pin;
        public Bitmap DockPanePress_Option => list;
        public Bitmap DockPanePress_OptionOverflow => list;
        public Bitmap DockPaneActiveHover_Close => close;
        public Bitmap DockPaneActiveHover_Dock => pin;
        public Bitmap DockPaneActiveHover_Option => list;
        public Image TabActive_Close => close;
        public Image TabInactive_Close => close;
        public Image TabLostFocus_Close => close;
        public Image TabHoverActive_Close => close;
        public Image TabHoverInactive_Close => close;
        public Image TabHoverLostFocus_Close => close;
        public Image TabPressActive_Close => close;
        public Image TabPressInactive_Close => close;
        public Image TabPressLostFocus_Close => close;
    }

    class PlainPaintingService : IPaintingService
    {
        readonly Dictionary<Tuple<Color, int>, Pen> pens = new Dictionary<Tuple<Color, int>, Pen>();
        readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();

        public Pen GetPen(Color color, int thickness = 1)
        {
            var key = Tuple.Create(color, thickness);
            if (!pens.TryGetValue(key, out var pen)) pens[key] = pen = new Pen(color, thickness);
            return pen;
        }

        public SolidBrush GetBrush(Color color)
        {
            if (!brushes.TryGetValue(color, out var brush)) brushes[color] = brush = new SolidBrush(color);
            return brush;
        }

        public void CleanUp()
        {
            foreach (var p in pens.Values) p.Dispose();
            foreach (var b in brushes.Values) b.Dispose();
            pens.Clear();
            brushes.Clear();
        }
    }

    class PlainFactories : DockPanelExtender.IDockPaneFactory, DockPanelExtender.IFloatWindowFactory,
        DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockPaneCaptionFactory,
        DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IAutoHideStripFactory,
        DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockPaneSplitterControlFactory,
        DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IDockIndicatorFactory,
        DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory,
        DockPanelExtender.IPanelIndicatorFactory
    {
        class Pane : DockPane
        {
            public Pane(IDockContent c, DockState s, bool show) : base(c, s, show) { }
            public Pane(IDockContent c, FloatWindow w, bool show) : base(c, w, show) { }
            public Pane(IDockContent c, DockPane p, DockAlignment a, double d, bool show) : base(c, p, a, d, show) { }
            public Pane(IDockContent c, Rectangle r, bool show) : base(c, r, show) { }
        }

        class Float : FloatWindow
        {
            public Float(DockPanel panel, DockPane pane) : base(panel, pane) { }
            public Float(DockPanel panel, DockPane pane, Rectangle bounds) : base(panel, pane, bounds) { }
        }

        class Window : DockWindow
        {
            public Window(DockPanel panel, DockState state) : base(panel, state) { }
        }

        class AutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public AutoHideWindow(DockPanel panel) : base(panel) { }
        }

        public DockPane CreateDockPane(IDockContent content, DockState visibleState, bool show) => new Pane(content, visibleState, show);
        public DockPane CreateDockPane(IDockContent content, FloatWindow floatWindow, bool show) => new Pane(content, floatWindow, show);
        public DockPane CreateDockPane(IDockContent content, DockPane previousPane, DockAlignment alignment, double proportion, bool show)
            => new Pane(content, previousPane, alignment, proportion, show);
        public DockPane CreateDockPane(IDockContent content, Rectangle floatWindowBounds, bool show) => new Pane(content, floatWindowBounds, show);
        public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane) => new Float(dockPanel, pane);
        public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds) => new Float(dockPanel, pane, bounds);
        public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) => new Window(dockPanel, dockState);
        public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) => new PlainCaption(pane);
        public DockPaneStripBase CreateDockPaneStrip(DockPane pane) => new PlainStrip(pane);
        public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) => new PlainAutoHideStrip(panel);
        public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) => new AutoHideWindow(panel);
        public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) => new PaneSplitter(pane);
        public SplitterBase CreateSplitterControl(ISplitterHost host) => new WindowSplitter(host);
        public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) => new DockPanel.DockDragHandler.DockIndicator(handler);
        public DockOutlineBase CreateDockOutline() => new PlainOutline();
        public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) => new PaneIndicator();
        public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) => new PanelIndicator(style);
    }

    /// <summary>Tool window caption: the pane's caption text and a close box.</summary>
    class PlainCaption : DockPaneCaptionBase
    {
        public PlainCaption(DockPane pane) : base(pane) { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        /// <summary>
        /// In this stub the caption has only a close box at its right end. The library's tool
        /// window caption also has auto-hide and options buttons.
        /// </summary>
        Rectangle CloseBox => new Rectangle(Width - Height, 0, Height, Height);

        protected override int MeasureHeight() => Font.Height + 6;

        protected override void OnPaint(PaintEventArgs e)
        {
            bool active = DockPane.IsActivated;
            e.Graphics.Clear(active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
            var fore = active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
            TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Rectangle(4, 0, Width - Height - 4, Height), fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(e.Graphics, "x", Font, CloseBox, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && CloseBox.Contains(e.Location)) DockPane.CloseActiveContent();
            else base.OnMouseDown(e);
        }

        protected override void OnRefreshChanges() => Invalidate();
    }

    /// <summary>Tabs of a pane: on top for documents, at the bottom for tool windows with two or more contents.</summary>
    class PlainStrip : DockPaneStripBase
    {
        public PlainStrip(DockPane pane) : base(pane) { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        protected override int MeasureHeight() =>
            Appearance == DockPane.AppearanceStyle.ToolWindow && Tabs.Count <= 1 ? 0 : Font.Height + 8;

        /// <summary>
        /// In this stub nothing scrolls: tabs are laid out left to right from x = 0, and any tab
        /// past the strip's width is cut off. The library strip keeps the active document tab in
        /// view and offers a list of overflow tabs.
        /// </summary>
        protected override void EnsureTabVisible(IDockContent content) => Invalidate();

        protected override Rectangle GetTabBounds(Tab tab)
        {
            int x = 0;
            foreach (Tab t in Tabs)
            {
                int w = TextRenderer.MeasureText(t.Content.DockHandler.TabText ?? "", Font).Width + 16;
                if (t == tab) return new Rectangle(x, 0, w, Height);
                x += w;
            }
            return Rectangle.Empty;
        }

        protected override int HitTest(Point point)
        {
            for (int i = 0; i < Tabs.Count; i++)
                if (GetTabBounds(Tabs[i]).Contains(point)) return i;
            return -1;
        }

        public override GraphicsPath GetOutline(int index)
        {
            var path = new GraphicsPath();
            var r = index >= 0 && index < Tabs.Count ? GetTabBounds(Tabs[index]) : ClientRectangle;
            path.AddRectangle(RectangleToScreen(r));
            return path;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(SystemColors.Control);
            foreach (Tab t in Tabs)
            {
                var r = GetTabBounds(t);
                bool active = DockPane.ActiveContent == t.Content;
                using (var b = new SolidBrush(active ? SystemColors.Window : SystemColors.Control))
                    e.Graphics.FillRectangle(b, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                TextRenderer.DrawText(e.Graphics, t.Content.DockHandler.TabText, Font, r, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnRefreshChanges() => Invalidate();
    }

    /// <summary>Tabs of auto-hidden contents along the panel's edges.</summary>
    class PlainAutoHideStrip : AutoHideStripBase
    {
        static readonly DockState[] States = { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide };

        public PlainAutoHideStrip(DockPanel panel) : base(panel) { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        IEnumerable<KeyValuePair<Tab, Rectangle>> Layout()
        {
            foreach (var state in States)
            {
                var strip = GetTabStripRectangle(state);
                bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                int offset = 0;
                foreach (Pane pane in GetPanes(state))
                    foreach (Tab tab in pane.AutoHideTabs)
                    {
                        int len = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? "", Font).Width + 16;
                        yield return new KeyValuePair<Tab, Rectangle>(tab, vertical
                            ? new Rectangle(strip.X, strip.Y + offset, strip.Width, len)
                            : new Rectangle(strip.X + offset, strip.Y, len, strip.Height));
                        offset += len;
                    }
            }
        }

        protected override int MeasureHeight() => Font.Height + 6;

        // The strip spans the whole panel and relies on its Region, which Mono does not apply to
        // child windows; kept behind the dock windows, it shows only along the free edges.
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null) Parent.ControlAdded += (s, a) => { if (a.Control != this) SendToBack(); };
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            foreach (var kv in Layout()) if (kv.Key == tab) return kv.Value;
            return Rectangle.Empty;
        }

        protected override IDockContent HitTest(Point point)
        {
            foreach (var kv in Layout()) if (kv.Value.Contains(point)) return kv.Key.Content;
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(SystemColors.Control);
            foreach (var kv in Layout())
            {
                e.Graphics.DrawRectangle(SystemPens.ControlDark, kv.Value.X, kv.Value.Y, kv.Value.Width - 1, kv.Value.Height - 1);
                using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    if (kv.Value.Height > kv.Value.Width) sf.FormatFlags = StringFormatFlags.DirectionVertical;
                    e.Graphics.DrawString(kv.Key.Content.DockHandler.TabText, Font, SystemBrushes.ControlText, kv.Value, sf);
                }
            }
        }
    }

    class PaneSplitter : DockPane.SplitterControlBase
    {
        public PaneSplitter(DockPane pane) : base(pane) { BackColor = SystemColors.Control; }
    }

    class WindowSplitter : SplitterBase
    {
        readonly ISplitterHost host;
        public WindowSplitter(ISplitterHost host) { this.host = host; BackColor = SystemColors.Control; }
        protected override int SplitterSize => host.IsDockWindow ? host.DockPanel.Theme.Measures.SplitterSize : host.DockPanel.Theme.Measures.AutoHideSplitterSize;
        protected override void StartDrag() => host.DockPanel.BeginDrag(host, host.DragControl.RectangleToScreen(Bounds));
    }

    /// <summary>Shows where a dragged content would land as a translucent highlight.</summary>
    class PlainOutline : DockOutlineBase
    {
        readonly DragForm form = new DragForm { BackColor = SystemColors.Highlight, Opacity = 0.5 };

        protected override void OnShow()
        {
            Rectangle r;
            if (DockTo == null) r = FloatWindowBounds;
            else
            {
                // In this stub every dock target, pane or panel, is shown as half its client area
                // on the chosen side, or the whole of it for Fill. For panel edges, the library
                // outline sizes the highlight by the panel's dock window sizes instead.
                r = DockTo.RectangleToScreen(DockTo.ClientRectangle);
                if (Dock == DockStyle.Left || Dock == DockStyle.Right) r.Width /= 2;
                if (Dock == DockStyle.Top || Dock == DockStyle.Bottom) r.Height /= 2;
                if (Dock == DockStyle.Right) r.X += r.Width;
                if (Dock == DockStyle.Bottom) r.Y += r.Height;
            }
            form.Bounds = r;
            if (r.IsEmpty) form.Hide(); else form.Show(false);
        }

        protected override void OnClose() => form.Close();
    }

    /// <summary>The five-way cross shown over a pane while a content is dragged.</summary>
    class PaneIndicator : Control, DockPanel.IPaneIndicator, DockPanel.IHitTest
    {
        const int Cell = 28;
        DockStyle status = DockStyle.None;

        public PaneIndicator()
        {
            Size = new Size(Cell * 3, Cell * 3);
            // In this stub the indicator is five plain squares in a cross, 84 pixels across, with
            // the hovered zone filled in the highlight colour. The library draws its diamond
            // indicator images here.
            Region = new Region(DisplayingGraphicsPath);
        }

        static Rectangle CellOf(DockStyle s)
        {
            switch (s)
            {
                case DockStyle.Left: return new Rectangle(0, Cell, Cell, Cell);
                case DockStyle.Right: return new Rectangle(Cell * 2, Cell, Cell, Cell);
                case DockStyle.Top: return new Rectangle(Cell, 0, Cell, Cell);
                case DockStyle.Bottom: return new Rectangle(Cell, Cell * 2, Cell, Cell);
                default: return new Rectangle(Cell, Cell, Cell, Cell);
            }
        }

        static readonly DockStyle[] Zones = { DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom, DockStyle.Fill };

        public GraphicsPath DisplayingGraphicsPath
        {
            get
            {
                var path = new GraphicsPath();
                foreach (var z in Zones) path.AddRectangle(CellOf(z));
                return path;
            }
        }

        public DockStyle Status
        {
            get => status;
            set { status = value; Invalidate(); }
        }

        public DockStyle HitTest(Point pt)
        {
            if (!Visible) return DockStyle.None;
            var p = PointToClient(pt);
            foreach (var z in Zones) if (CellOf(z).Contains(p)) return z;
            return DockStyle.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            foreach (var z in Zones)
            {
                var r = CellOf(z);
                e.Graphics.FillRectangle(z == status ? SystemBrushes.Highlight : SystemBrushes.Control, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
        }
    }

    /// <summary>An edge marker of the dock panel while a content is dragged.</summary>
    class PanelIndicator : Control, DockPanel.IPanelIndicator, DockPanel.IHitTest
    {
        readonly DockStyle style;
        DockStyle status = DockStyle.None;

        public PanelIndicator(DockStyle style)
        {
            this.style = style;
            Size = new Size(28, 28);
        }

        public DockStyle Status
        {
            get => status;
            set { status = value; Invalidate(); }
        }

        public DockStyle HitTest(Point pt) => Visible && RectangleToScreen(ClientRectangle).Contains(pt) ? style : DockStyle.None;

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(status == style ? SystemColors.Highlight : SystemColors.Control);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            // In this stub the edge is marked with the first letter of the style name, such as L,
            // R, T or B. The library shows arrow images for panel edges.
            TextRenderer.DrawText(e.Graphics, style.ToString().Substring(0, 1), Font, ClientRectangle, SystemColors.ControlText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
