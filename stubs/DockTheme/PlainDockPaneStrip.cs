// Part of the PlainTheme stand-in (see PlainTheme.cs): the tab row of a dock pane, one plain
// tab per content laid out from the left; a tool window pane with one content shows no tabs.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    internal class PlainDockPaneStrip : DockPaneStripBase
    {
        public PlainDockPaneStrip(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override int MeasureHeight()
        {
            if (Appearance == DockPane.AppearanceStyle.ToolWindow && Tabs.Count <= 1)
                return 0;
            return Font.Height + 8;
        }

        /// <summary>
        /// Tabs take the width of their text; when they do not fit, all are narrowed alike.
        /// </summary>
        private Rectangle TabBounds(int index)
        {
            int total = 0, x = 0, width = 0;
            for (int i = 0; i < Tabs.Count; i++)
            {
                int length = PlainTheme.TextLength(Tabs[i].Content.DockHandler.TabText, Font);
                if (i < index)
                    x += length;
                else if (i == index)
                    width = length;
                total += length;
            }
            if (total > Width && Width > 0)
            {
                x = (int)((long)x * Width / total);
                width = (int)((long)width * Width / total);
            }
            return new Rectangle(x, 0, width, Height);
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            return TabBounds(Tabs.IndexOf(tab));
        }

        protected override int HitTest(Point point)
        {
            for (int i = 0; i < Tabs.Count; i++)
                if (TabBounds(i).Contains(point))
                    return i;
            return -1;
        }

        public override GraphicsPath GetOutline(int index)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(RectangleToScreen(TabBounds(index)));
            return path;
        }

        protected override void EnsureTabVisible(IDockContent content)
        {
            Invalidate();
        }

        protected override void OnRefreshChanges()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
            for (int i = 0; i < Tabs.Count; i++)
            {
                IDockContent content = Tabs[i].Content;
                PlainTheme.DrawTab(e.Graphics, TabBounds(i), content.DockHandler.TabText, Font, content == DockPane.ActiveContent, false);
            }
        }
    }
}
