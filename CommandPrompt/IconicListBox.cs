/*
 * Draws list rows itself, putting an image from the assigned ImageList before the text of each
 * IconicListItem that has a valid image index. The constructor turns on fixed owner drawing, the
 * ImageList setter makes rows tall enough for the images, and OnDrawItem paints every row from
 * those two settings.
 */
using System.Drawing;
using System.Windows.Forms;

namespace iNotepad.CommandPrompt
{
    /// <summary>
    /// An owner-drawn list box that draws each IconicListItem with its image from ImageList
    /// </summary>
    public class IconicListBox : ListBox
    {
        private ImageList imageList;
        public ImageList ImageList
        {
            get { return imageList; }
            set
            {
                imageList = value;
                // This only ever grows the row height. With ItemHeight 13 and 16x16 images the
                // height becomes 16, and a later, smaller ImageList leaves it at 16.
                if (value != null && this.ItemHeight < value.ImageSize.Height)
                {
                    this.ItemHeight = value.ImageSize.Height;
                }
            }
        }

        public IconicListBox()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < this.Items.Count)
            {
                object item = this.Items[e.Index];
                IconicListItem iconic = item as IconicListItem;
                int left = e.Bounds.Left;
                if (iconic != null && imageList != null && iconic.ImageIndex >= 0 && iconic.ImageIndex < imageList.Images.Count)
                {
                    imageList.Draw(e.Graphics, left, e.Bounds.Top, iconic.ImageIndex);
                    // Text starts two pixels after the image, for example 18 pixels in for
                    // 16-pixel images. Items with no usable image start at the row's left edge.
                    left += imageList.ImageSize.Width + 2;
                }
                TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, new Point(left, e.Bounds.Top), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
