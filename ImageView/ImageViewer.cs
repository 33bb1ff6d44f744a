using System;
using System.Drawing;
using System.Windows.Forms;

namespace iNotepad.ImageView
{
    /// <summary>
    /// Shows a picture at a zoom factor from an origin (the picture point at the top-left corner);
    /// dragging with the pan button moves the origin, the wheel zooms or scrolls.
    /// </summary>
    public class ImageViewer : Control
    {
        private Image image;
        private double zoomFactor = 1D;
        private Point origin = Point.Empty;
        private Point panStart;
        private bool panning;

        public ImageViewer()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.BackColor = SystemColors.AppWorkspace;
            this.PanButton = MouseButtons.Left;
        }

        /// <summary>
        /// The picture shown. Setting it also keeps it in initialimage and goes back to the origin.
        /// </summary>
        public Image Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
                this.initialimage = value;
                this.origin = Point.Empty;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The picture as it was given, at its own size (used for printing).
        /// </summary>
        public Image initialimage { get; set; }

        public double ZoomFactor
        {
            get { return this.zoomFactor; }
            set
            {
                // A factor of zero or less would show nothing; the smallest is one percent.
                this.zoomFactor = Math.Max(0.01D, value);
                this.Origin = this.origin;
                this.Invalidate();
            }
        }

        public Point Origin
        {
            get { return this.origin; }
            set
            {
                this.origin = this.ClampOrigin(value);
                this.Invalidate();
            }
        }

        public MouseButtons PanButton { get; set; }

        public bool ZoomOnMouseWheel { get; set; }

        /// <summary>
        /// Keeps the origin inside the part of the picture that does not fit the view.
        /// </summary>
        private Point ClampOrigin(Point value)
        {
            if (this.image == null)
            {
                return Point.Empty;
            }
            int maxX = Math.Max(0, this.image.Width - (int)(this.ClientSize.Width / this.zoomFactor));
            int maxY = Math.Max(0, this.image.Height - (int)(this.ClientSize.Height / this.zoomFactor));
            return new Point(Math.Max(0, Math.Min(value.X, maxX)), Math.Max(0, Math.Min(value.Y, maxY)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.image != null)
            {
                e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                e.Graphics.DrawImage(this.image, new RectangleF(
                    (float)(-this.origin.X * this.zoomFactor), (float)(-this.origin.Y * this.zoomFactor),
                    (float)(this.image.Width * this.zoomFactor), (float)(this.image.Height * this.zoomFactor)));
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == this.PanButton)
            {
                this.panning = true;
                this.panStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.panning)
            {
                this.Origin = new Point(
                    this.origin.X - (int)((e.X - this.panStart.X) / this.zoomFactor),
                    this.origin.Y - (int)((e.Y - this.panStart.Y) / this.zoomFactor));
                this.panStart = e.Location;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.panning = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (this.ZoomOnMouseWheel)
            {
                this.ZoomFactor = (e.Delta > 0) ? this.zoomFactor * 1.25D : this.zoomFactor / 1.25D;
            }
            else
            {
                this.Origin = new Point(this.origin.X, this.origin.Y - (int)(e.Delta / this.zoomFactor));
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.origin = this.ClampOrigin(this.origin);
        }
    }
}
