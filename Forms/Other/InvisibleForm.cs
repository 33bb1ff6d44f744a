/*
 * Covers every monitor with a translucent, borderless, topmost window so the user can drag out a
 * screen rectangle with the left mouse button. Mouse down records the start point in screen
 * coordinates. Each move rebuilds the normalized rectangle and repaints it, and mouse up sets
 * DialogResult, which ends a modal ShowDialog. Escape clears the rectangle and cancels. The caller
 * reads Rect after the dialog returns, so an empty Rect always comes with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iNotepad.Forms.Other
{
    /// <summary>
    /// 屏幕区域选择窗口：覆盖整个屏幕，用鼠标拖出要截取的区域，Esc 取消
    /// </summary>
    public class InvisibleForm : Form
    {
        private Point startPoint;
        private Rectangle rect;
        private bool selecting;

        public InvisibleForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            // VirtualScreen is the union of all monitors, so a selection can start on one monitor
            // and end on another.
            this.Bounds = SystemInformation.VirtualScreen;
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.Opacity = 0.3D;
            this.BackColor = Color.White;
            this.Cursor = Cursors.Cross;
            this.DoubleBuffered = true;
            // The form sees key presses first, so Escape cancels wherever the focus is.
            this.KeyPreview = true;
            this.rect = Rectangle.Empty;
        }

        /// <summary>
        /// The chosen region in screen coordinates; empty when the choice was cancelled.
        /// </summary>
        public Rectangle Rect
        {
            get { return this.rect; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                this.selecting = true;
                // Stored in screen coordinates so that Rect can be used without knowing where the
                // window sits.
                this.startPoint = this.PointToScreen(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.selecting)
            {
                Point p = this.PointToScreen(e.Location);
                // Min and Max let the drag run in any direction. Example: a start of (100,80) and
                // a pointer at (40,120) give left 40, top 80, right 100 and bottom 120, a 60x40
                // rectangle.
                this.rect = Rectangle.FromLTRB(Math.Min(p.X, this.startPoint.X), Math.Min(p.Y, this.startPoint.Y),
                    Math.Max(p.X, this.startPoint.X), Math.Max(p.Y, this.startPoint.Y));
                this.Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.selecting)
            {
                this.selecting = false;
                // A press and release without any move leaves rect empty, so a plain click gives
                // Cancel.
                this.DialogResult = this.rect.IsEmpty ? DialogResult.Cancel : DialogResult.OK;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                this.rect = Rectangle.Empty;
                this.DialogResult = DialogResult.Cancel;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!this.rect.IsEmpty)
            {
                // rect is held in screen coordinates and must be mapped back to this window's
                // client area before drawing.
                Rectangle r = this.RectangleToClient(this.rect);
                e.Graphics.FillRectangle(Brushes.Black, r);
                e.Graphics.DrawRectangle(Pens.Red, r);
            }
        }
    }
}
