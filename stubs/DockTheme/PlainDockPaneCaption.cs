// Part of the PlainTheme stand-in (see PlainTheme.cs): the caption bar of a tool window pane,
// its text with a pin button (dock / auto-hide) and a close button at the right.
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    internal class PlainDockPaneCaption : DockPaneCaptionBase
    {
        public PlainDockPaneCaption(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        private Rectangle CloseBounds
        {
            get { return new Rectangle(Width - Height, 0, Height, Height); }
        }

        private Rectangle PinBounds
        {
            get { return new Rectangle(Width - 2 * Height, 0, Height, Height); }
        }

        private bool CanPin
        {
            get { return DockPane.DockState != DockState.Float; }
        }

        protected override int MeasureHeight()
        {
            return Font.Height + 6;
        }

        protected override void OnRefreshChanges()
        {
            Invalidate();
        }

        /// <summary>
        /// Only text glyphs are drawn for close and pin; the library's own themes draw image
        /// buttons and also an options button.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            bool active = DockPane.IsActivated;
            g.FillRectangle(active ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, ClientRectangle);
            Brush text = active ? SystemBrushes.ActiveCaptionText : SystemBrushes.InactiveCaptionText;
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                g.DrawString(DockPane.CaptionText, Font, text, new Rectangle(4, 0, Width - 2 * Height - 4, Height), format);
                format.Alignment = StringAlignment.Center;
                g.DrawString("x", Font, text, CloseBounds, format);
                if (CanPin)
                    g.DrawString(DockPane.IsAutoHide ? "o" : "-", Font, text, PinBounds, format);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press on a button must not start dragging the pane.
            if (e.Button == MouseButtons.Left && (CloseBounds.Contains(e.Location) || (CanPin && PinBounds.Contains(e.Location))))
                return;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && CloseBounds.Contains(e.Location))
            {
                DockPane.CloseActiveContent();
                return;
            }
            if (e.Button == MouseButtons.Left && CanPin && PinBounds.Contains(e.Location))
            {
                DockPane.DockState = ToggleAutoHide(DockPane.DockState);
                return;
            }
            base.OnMouseUp(e);
        }

        private static DockState ToggleAutoHide(DockState state)
        {
            switch (state)
            {
                case DockState.DockLeft: return DockState.DockLeftAutoHide;
                case DockState.DockRight: return DockState.DockRightAutoHide;
                case DockState.DockTop: return DockState.DockTopAutoHide;
                case DockState.DockBottom: return DockState.DockBottomAutoHide;
                case DockState.DockLeftAutoHide: return DockState.DockLeft;
                case DockState.DockRightAutoHide: return DockState.DockRight;
                case DockState.DockTopAutoHide: return DockState.DockTop;
                case DockState.DockBottomAutoHide: return DockState.DockBottom;
                default: return state;
            }
        }
    }
}
