// Part of the PlainTheme stand-in (see PlainTheme.cs): while a pane is dragged, a half-clear
// highlight form shows where it would land (a pane or panel edge, a whole pane, or a float window).
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    internal class PlainDockOutline : DockOutlineBase
    {
        private Form m_form;

        protected override void OnShow()
        {
            Rectangle bounds = FloatWindowBounds;
            if (DockTo != null)
            {
                bounds = DockTo.RectangleToScreen(DockTo.ClientRectangle);
                // A panel edge takes a quarter of the panel, a pane edge half of the pane.
                int part = DockTo is DockPanel ? 4 : 2;
                switch (Dock)
                {
                    case DockStyle.Left: bounds.Width /= part; break;
                    case DockStyle.Right: bounds.X = bounds.Right - bounds.Width / part; bounds.Width /= part; break;
                    case DockStyle.Top: bounds.Height /= part; break;
                    case DockStyle.Bottom: bounds.Y = bounds.Bottom - bounds.Height / part; bounds.Height /= part; break;
                }
            }
            if (m_form == null)
            {
                m_form = new Form();
                m_form.FormBorderStyle = FormBorderStyle.None;
                m_form.ShowInTaskbar = false;
                m_form.StartPosition = FormStartPosition.Manual;
                m_form.TopMost = true;
                m_form.Opacity = 0.5;
                m_form.BackColor = SystemColors.Highlight;
            }
            m_form.Bounds = bounds;
            if (!m_form.Visible)
                m_form.Show();
        }

        protected override void OnClose()
        {
            if (m_form != null)
            {
                m_form.Dispose();
                m_form = null;
            }
        }
    }
}
