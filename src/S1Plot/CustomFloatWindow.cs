/*
 * Floating dock window whose two constructors each run the FloatWindow setup first and then give
 * it a resizable border and a taskbar button.
 */
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

namespace S1Plot
{
    public class CustomFloatWindow : FloatWindow
    {
        public CustomFloatWindow(DockPanel dockPanel, DockPane pane) : base(dockPanel, pane)
        {
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowInTaskbar = true;
        }

        public CustomFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds) : base(dockPanel, pane, bounds)
        {
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowInTaskbar = true;
        }
    }
}
