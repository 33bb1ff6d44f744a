using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace iNotepad.Controls
{
    /// <summary>
    /// A thumbnail of a picture file with its name under it.
    /// </summary>
    public class Photo : UserControl
    {
        private string filename;
        private PictureBox pbPhoto;
        private Label lblName;

        /// <summary>
        /// Raised on a double-click on the thumbnail or its name, with this control as sender.
        /// </summary>
        public event MouseEventHandler PhotoMouseDoubleClick;

        public Photo()
        {
            this.filename = string.Empty;
            this.Size = new Size(170, 170);
            this.pbPhoto = new PictureBox();
            this.pbPhoto.Dock = DockStyle.Fill;
            this.pbPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbPhoto.BorderStyle = BorderStyle.FixedSingle;
            this.lblName = new Label();
            this.lblName.Dock = DockStyle.Bottom;
            this.lblName.Height = 20;
            this.lblName.TextAlign = ContentAlignment.MiddleCenter;
            this.lblName.AutoEllipsis = true;
            this.Controls.Add(this.pbPhoto);
            this.Controls.Add(this.lblName);
            this.pbPhoto.MouseDoubleClick += new MouseEventHandler(this.Photo_MouseDoubleClick);
            this.lblName.MouseDoubleClick += new MouseEventHandler(this.Photo_MouseDoubleClick);
        }

        /// <summary>
        /// The picture file; setting it loads a thumbnail without keeping the file open.
        /// </summary>
        public string Filename
        {
            get { return this.filename; }
            set
            {
                this.filename = value;
                this.lblName.Text = Path.GetFileName(value);
                using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(value))))
                {
                    double scale = Math.Min(1D, Math.Min(160D / image.Width, 150D / image.Height));
                    this.pbPhoto.Image = new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                }
            }
        }

        private void Photo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.PhotoMouseDoubleClick != null)
            {
                this.PhotoMouseDoubleClick(this, e);
            }
        }
    }
}
