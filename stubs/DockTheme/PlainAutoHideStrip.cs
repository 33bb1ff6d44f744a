// Part of the PlainTheme stand-in (see PlainTheme.cs): the strips along the dock panel's edges
// that hold one tab per auto-hidden content; text runs down the left and right strips.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    internal class PlainAutoHideStrip : AutoHideStripBase
    {
        private static readonly DockState[] States = { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide };

        public PlainAutoHideStrip(DockPanel panel) : base(panel)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null)
                Parent.Layout += Parent_Layout;
        }

        /// <summary>
        /// The strip spans the whole dock panel and relies on its Region to leave the middle
        /// free. Mono does not cut child windows to their Region, so the strip is kept behind
        /// the dock windows there, which leaves only its edges in view.
        /// </summary>
        private void Parent_Layout(object sender, LayoutEventArgs e)
        {
            Control parent = sender as Control;
            if (parent == Parent && parent.Controls.GetChildIndex(this) != parent.Controls.Count - 1)
                SendToBack();
        }

        /// <summary>
        /// Every tab of the four strips with its bounds, in strip order.
        /// </summary>
        private IEnumerable<KeyValuePair<Tab, Rectangle>> Layout()
        {
            foreach (DockState state in States)
            {
                Rectangle strip = GetTabStripRectangle(state);
                bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                int offset = 0;
                foreach (Pane pane in GetPanes(state))
                {
                    foreach (Tab tab in pane.AutoHideTabs)
                    {
                        int length = PlainTheme.TextLength(tab.Content.DockHandler.TabText, Font);
                        Rectangle bounds = vertical
                            ? new Rectangle(strip.X, strip.Y + offset, strip.Width, length)
                            : new Rectangle(strip.X + offset, strip.Y, length, strip.Height);
                        offset += length + 2;
                        yield return new KeyValuePair<Tab, Rectangle>(tab, bounds);
                    }
                    offset += 8;
                }
            }
        }

        protected override int MeasureHeight()
        {
            return Font.Height + 8;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            foreach (KeyValuePair<Tab, Rectangle> item in Layout())
                if (item.Key == tab)
                    return item.Value;
            return Rectangle.Empty;
        }

        protected override IDockContent HitTest(Point point)
        {
            foreach (KeyValuePair<Tab, Rectangle> item in Layout())
                if (item.Value.Contains(point))
                    return item.Key.Content;
            return null;
        }

        protected override void OnRefreshChanges()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
            foreach (KeyValuePair<Tab, Rectangle> item in Layout())
            {
                IDockContent content = item.Key.Content;
                DockState state = content.DockHandler.DockState;
                bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                PlainTheme.DrawTab(e.Graphics, item.Value, content.DockHandler.TabText, Font, content == DockPanel.ActiveAutoHideContent, vertical);
            }
        }
    }
}
