// Part of the PlainTheme stand-in (see PlainTheme.cs): the drop targets shown while a pane is
// dragged: a cross of five squares over the pane under the mouse, and one square at each edge of
// the dock panel. The square under the mouse is drawn highlighted.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    internal class PlainPanelIndicator : Control, DockPanel.IPanelIndicator
    {
        private const int Size = 28;
        private DockStyle m_dockStyle;
        private DockStyle m_status = DockStyle.None;

        public PlainPanelIndicator(DockStyle dockStyle)
        {
            m_dockStyle = dockStyle;
            Width = Height = Size;
        }

        public DockStyle Status
        {
            get { return m_status; }
            set
            {
                m_status = value;
                Invalidate();
            }
        }

        public DockStyle HitTest(Point pt)
        {
            return Visible && ClientRectangle.Contains(PointToClient(pt)) ? m_dockStyle : DockStyle.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PlainPaneIndicator.DrawTarget(e.Graphics, ClientRectangle, m_dockStyle, m_status == m_dockStyle);
        }
    }

    internal class PlainPaneIndicator : Control, DockPanel.IPaneIndicator
    {
        private const int Cell = 24;
        private DockStyle m_status = DockStyle.None;

        public PlainPaneIndicator()
        {
            Width = Height = 3 * Cell;
        }

        private static Rectangle CellBounds(DockStyle dockStyle)
        {
            switch (dockStyle)
            {
                case DockStyle.Left: return new Rectangle(0, Cell, Cell, Cell);
                case DockStyle.Right: return new Rectangle(2 * Cell, Cell, Cell, Cell);
                case DockStyle.Top: return new Rectangle(Cell, 0, Cell, Cell);
                case DockStyle.Bottom: return new Rectangle(Cell, 2 * Cell, Cell, Cell);
                default: return new Rectangle(Cell, Cell, Cell, Cell);
            }
        }

        private static readonly DockStyle[] Targets = { DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom, DockStyle.Fill };

        public GraphicsPath DisplayingGraphicsPath
        {
            get
            {
                GraphicsPath path = new GraphicsPath();
                foreach (DockStyle target in Targets)
                    path.AddRectangle(CellBounds(target));
                return path;
            }
        }

        public DockStyle Status
        {
            get { return m_status; }
            set
            {
                m_status = value;
                Invalidate();
            }
        }

        public DockStyle HitTest(Point pt)
        {
            if (!Visible)
                return DockStyle.None;
            Point client = PointToClient(pt);
            foreach (DockStyle target in Targets)
                if (CellBounds(target).Contains(client))
                    return target;
            return DockStyle.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            foreach (DockStyle target in Targets)
                DrawTarget(e.Graphics, CellBounds(target), target, m_status == target);
        }

        /// <summary>
        /// A square with a bar on the side it docks to (the whole square for Fill).
        /// </summary>
        internal static void DrawTarget(Graphics g, Rectangle bounds, DockStyle dockStyle, bool hot)
        {
            // Colours come from system brushes, whereas the library's own themes draw these drop
            // targets from bitmap images.
            g.FillRectangle(hot ? SystemBrushes.Highlight : SystemBrushes.Window, bounds);
            g.DrawRectangle(SystemPens.ControlDarkDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            Rectangle bar = Rectangle.Inflate(bounds, -4, -4);
            switch (dockStyle)
            {
                case DockStyle.Left: bar.Width /= 3; break;
                case DockStyle.Right: bar.X = bar.Right - bar.Width / 3; bar.Width /= 3; break;
                case DockStyle.Top: bar.Height /= 3; break;
                case DockStyle.Bottom: bar.Y = bar.Bottom - bar.Height / 3; bar.Height /= 3; break;
            }
            g.FillRectangle(SystemBrushes.ActiveCaption, bar);
        }
    }
}
