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

        private Rectangle TabBounds(int index)
        {
            int x = 0;
            for (int i = 0; i < index; i++)
                x += PlainTheme.TextLength(Tabs[i].Content.DockHandler.TabText, Font);
            return new Rectangle(x, 0, PlainTheme.TextLength(Tabs[index].Content.DockHandler.TabText, Font), Height);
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
