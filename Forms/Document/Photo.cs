/*
 * Shows one picture file in a zoomable viewer, and on double-click switches to a scrolling grid of
 * thumbnails for every picture in that file's folder. Open(String) loads a picture into ivShow and
 * sets the document's file name, title and icon. The double-click handler fills the Photos list
 * from the folder and builds the grid in pnlView. Choosing a thumbnail or a navigation button goes
 * through the CurrentIndex setter, which opens that entry and brings the viewer back in front. The
 * class also saves, prints, captures a screen area, opens the file with the shell and sets the
 * picture as the desktop wallpaper.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Drawing.Printing;

using iNotepad.Common;
using iNotepad.Controls;
using iNotepad.Forms.Other;

namespace iNotepad.Forms.Document
{
    /// <summary>
    /// Both ivShow and pnlView fill the area under the toolbar, and BringToFront decides which one
    /// is seen; IsShowAll records that the thumbnail grid is the one in front.
    /// </summary>
    public class Photo : Window
    {
        /// <summary>
        /// Backing field for CurrentIndex; code that must move the position without opening a file
        /// writes this field directly.
        /// </summary>
        private int currentIndex;
        /// <summary>
        /// Full paths of the pictures in the current folder; the index of each entry is stored in
        /// the Tag of its thumbnail.
        /// </summary>
        private List<string> Photos;
        private bool IsShowAll;
        /// <summary>
        /// Guards the double-click handler against re-entry, since building the grid calls
        /// Application.DoEvents and can dispatch another double-click before it finishes.
        /// </summary>
        private bool IsLoading;

        private System.ComponentModel.IContainer components = null;
        private iNotepad.ImageView.ImageViewer ivShow;
        private System.Windows.Forms.ToolStrip tsAction;
        private System.Windows.Forms.ToolStripButton tsbBestFit;
        private System.Windows.Forms.ToolStripButton tsbActual;
        private System.Windows.Forms.ToolStripSeparator tssBlank0;
        private System.Windows.Forms.ToolStripButton tsbZoomIn;
        private System.Windows.Forms.ToolStripButton tsbZoomOut;
        private System.Windows.Forms.ToolStripSeparator tssBlank1;
        private System.Windows.Forms.ToolStripButton tsbDefaultOpen;
        private System.Windows.Forms.ToolStripSeparator tssBlank2;
        private System.Windows.Forms.ToolStripLabel tslInfo;
        private System.Windows.Forms.ToolStripButton tsbAll;
        private System.Windows.Forms.ToolStripButton tsbCapture;
        private System.Windows.Forms.ToolStripDropDownButton tsdbSetWallPaper;
        private System.Windows.Forms.ToolStripMenuItem tsmCenter;
        private System.Windows.Forms.ToolStripMenuItem tsmTile;
        private System.Windows.Forms.ToolStripMenuItem tsmStretch;
        private System.Windows.Forms.ToolStripButton tsbFirst;
        private System.Windows.Forms.ToolStripButton tsbPrevious;
        private System.Windows.Forms.ToolStripButton tsbNext;
        private System.Windows.Forms.ToolStripButton tsbLast;
        private System.Windows.Forms.ToolStripSeparator tssBlank3;
        private System.Windows.Forms.Panel pnlView;
        private System.Drawing.Printing.PrintDocument pdDocument;

        /// <summary>
        /// Starts in viewer mode with an empty list; the list is filled only on the first
        /// double-click.
        /// </summary>
        public Photo()
        {
            InitializeComponent();
            currentIndex = 0;
            IsShowAll = false;
            IsLoading = false;
            Photos = new List<string>();
        }

        #region Properties
        /// <summary>
        /// Folder of the file shown, or an empty string while no file name is set.
        /// </summary>
        public string CurrentPath
        {
            get
            {
                if (String.IsNullOrEmpty(Filename))
                {
                    return String.Empty;
                }
                return Path.GetDirectoryName(Filename);
            }
        }
        /// <summary>
        /// Setting this opens Photos[value], but only when the index changes or the grid is
        /// showing; when the grid is showing, picking the thumbnail already at the current index
        /// still opens it.
        /// </summary>
        private int CurrentIndex
        {
            get
            {
                return currentIndex;
            }
            set
            {
                Boolean HasOpen = false;
                if (currentIndex != value || IsShowAll)
                {
                    currentIndex = value;
                    HasOpen = Open(CurrentIndex);
                }

                // Only a successful open returns to the viewer, so a failed open leaves the grid
                // or the previous picture in place.
                if (HasOpen)
                {
                    //转换为点击某个Picture
                    ivShow.Show();
                    ivShow.BringToFront();
                    IsShowAll = false;
                }
            }
        }
        #endregion

        #region Private Function region

        #region Task function
        /// <summary>
        /// Hides the main form, lets the user mark an area with InvisibleForm, copies that area of
        /// the screen into a new bitmap, shows it at 100% zoom and puts it on the clipboard.
        /// </summary>
        public void CaptureScreen()
        {
            Graphics g = Graphics.FromHwnd(ivShow.Handle);
            try
            {
                this.Capture = true;
                // The main form is hidden so it does not appear in the captured area; the finally
                // block shows it again even if the capture throws.
                this.PanelPane.ParentForm.Visible = false;
                using (InvisibleForm form = new InvisibleForm())
                {
                    form.ShowDialog();
                    //bugfix:20080910 Don't delete.you must Sleep 200ms 
                    System.Threading.Thread.Sleep(200);
                    Bitmap bmp = null;
                    using (Graphics myGraphics = this.CreateGraphics())
                    {
                        // The bitmap takes the size of the Rect chosen on the form, and the copy
                        // starts at that Rect's screen position and is drawn at 0,0 in the bitmap.
                        bmp = new Bitmap(form.Rect.Width, form.Rect.Height, myGraphics);
                        Graphics memoryGraphics = Graphics.FromImage(bmp);
                        try
                        {
                            memoryGraphics.CopyFromScreen(form.Rect.X, form.Rect.Y, 0, 0, form.Rect.Size, CopyPixelOperation.SourceCopy);
                        }
                        finally
                        {
                            if (memoryGraphics != null)
                            {
                                memoryGraphics.Dispose();
                            }
                        }
                    }
                    // The captured image has no file behind it, so Filename and the title are left
                    // unchanged.
                    ivShow.Image = bmp;
                    ivShow.ZoomFactor = 1;
                    Clipboard.SetImage(bmp);
                }
            }
            finally
            {
                this.PanelPane.ParentForm.Visible = true;
                g.Dispose();
            }
        }
        /// <summary>
        /// Returns false for an empty or blank name, a missing file, an extension not in the
        /// picture list, or any error while reading or decoding; in every such case the picture
        /// already shown stays on screen.
        /// </summary>
        public Boolean Open(String PhotoFilename)
        {
            if (String.IsNullOrEmpty(PhotoFilename))
            {
                return false;
            }
            // Leading and trailing spaces are removed before the checks, so " a.png " opens a.png.
            String Filename = PhotoFilename.Trim();
            if (Filename.Length <= 0
                || !File.Exists(Filename)
                || !IsPhotoFile(Filename))
            {
                return false;
            }
            try
            {
                using (FileStream stream = new FileStream(Filename, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binary = new BinaryReader(stream);
                    Byte[] bytes = binary.ReadBytes((int)stream.Length);
                    binary.Close();
                    stream.Close();
                    // The memory stream is left open on purpose: GDI+ needs the source stream for
                    // the life of an Image made by Image.FromStream. Copying the bytes first lets
                    // the file handle close, so the file is not locked while it is shown. The
                    // previous picture is disposed once the new one decodes.
                    MemoryStream mStream = new MemoryStream(bytes);
                    Image previous = ivShow.Image;
                    // The zoom is reset before the new image is set, so each picture opens at its
                    // actual size.
                    ivShow.ZoomFactor = 1;
                    ivShow.Image = Image.FromStream(mStream);
                    if (previous != null)
                    {
                        previous.Dispose();
                    }
                    this.Filename = Filename;
                    this.Title = Path.GetFileName(this.Filename);
                    this.ToolTipText = this.Filename;
                    // Without the Windows shell (Mono) the picture opens without the file's icon.
                    try { this.Icon = ShellIcon.GetSmallIcon(this.Filename); } catch (Exception) { }
                }
                // Every exception ends up in the empty catch, so a file that cannot be decoded
                // just gives false.
                return true;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Replaces the list with the picture files in the top level of the folder, in the order
        /// the file system returns them; subfolders are not searched. Returns false and leaves the
        /// list as it was when the folder is empty, blank or missing.
        /// </summary>
        private Boolean LoadPhotos(String PhotoPath)
        {
            if (String.IsNullOrEmpty(PhotoPath))
            {
                return false;
            }
            String Path = PhotoPath.Trim();
            if (String.IsNullOrEmpty(Path) || !Directory.Exists(Path))
            {
                return false;
            }

            Photos.Clear();
            String[] photoFiles = Directory.GetFiles(Path);
            foreach (String fileName in photoFiles)
            {
                if (IsPhotoFile(fileName))
                {
                    Photos.Add(fileName);
                }
            }
            return true;
        }
        /// <summary>
        /// A file only counts when it exists and its lower-cased extension is one of those in the
        /// list, so "A.JPG" matches ".jpg".
        /// </summary>
        private Boolean IsPhotoFile(String Filename)
        {
            if (String.IsNullOrEmpty(Filename) || !File.Exists(Filename))
            {
                return false;
            }
            String PhotoFile = ".bmp;.jpe;.jpg;.jpeg;.gif;.png;.ico;.tif;.tiff;.wmf;.jfif;";
            // Each list entry ends with ';' and the search adds one, so only whole extensions
            // match: ".tif;" is found but ".ti;" is not. A name without an extension matches none.
            String ExtName = Path.GetExtension(Filename).ToLower() + ";";
            return Path.HasExtension(Filename) && PhotoFile.IndexOf(ExtName) >= 0;
        }
        /// <summary>
        /// Missing files are removed from the list as they are found; each removal moves the next
        /// entry into the same slot and the loop tries again, returning false once the slot passes
        /// the end of the list.
        /// </summary>
        private Boolean Open(int PhotoIndex)
        {
            // The range test reads CurrentIndex, which the setter has already set to the requested
            // index before calling this method.
            if (CurrentIndex < 0 || CurrentIndex > Photos.Count - 1)
            {
                return false;
            }
            String Filename = Photos[PhotoIndex];
            while (!File.Exists(Filename))
            {
                Photos.RemoveAt(PhotoIndex);
                if (PhotoIndex >= Photos.Count)
                {
                    return false;
                }
                Filename = Photos[PhotoIndex];
            }
            // The file name overload does the extension check and the decoding.
            return Open(Filename);
        }
        #endregion

        #region Base
        /// <summary>
        /// Saves the shown image, including a screen capture, under a name picked in the save
        /// dialog; the encoder is chosen from the chosen extension, and the title and file name
        /// then follow the new file.
        /// </summary>
        public override Boolean SaveAs()
        {
            String Filename = Functions.GetSaveFilename(ResourceHelper.GetString("SImageFilter"));
            if (String.IsNullOrEmpty(Filename))
            {
                return false;
            }
            // A name is asked for first, so cancelling and having no image both return false
            // without saving.
            if (ivShow.Image == null)
            {
                return false;
            }

            ivShow.Image.Save(Filename, GetImageFormat(Filename));
            this.Title = Path.GetFileName(Filename);
            this.Filename = Filename;
            return true;
        }
        /// <summary>
        /// Prints through pdDocument after the user confirms the print dialog; the page itself is
        /// drawn in pdDocument_PrintPage.
        /// </summary>
        public override void Print()
        {
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = pdDocument;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    pdDocument.Print();
                }
            }
        }
        public override void PrintPreview()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = pdDocument;
                dialog.ShowDialog();
            }
        }
        public override void PrintSetting()
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = pdDocument;
                dialog.ShowDialog();
            }
        }
        /// <summary>
        /// Sets toolbar images, menu texts and tooltips from the resource helper by key.
        /// </summary>
        public override void LoadResource()
        {
            tsbFirst.Image = ResourceHelper.LoadBitmap("First");
            tsbPrevious.Image = ResourceHelper.LoadBitmap("Previous");
            tsbNext.Image = ResourceHelper.LoadBitmap("Next");
            tsbLast.Image = ResourceHelper.LoadBitmap("Last");

            tsbAll.Image = ResourceHelper.LoadBitmap("FitPage");
            tsbBestFit.Image = ResourceHelper.LoadBitmap("FitWidth");
            tsbActual.Image = ResourceHelper.LoadBitmap("ActualSize");
            tsbZoomIn.Image = ResourceHelper.LoadBitmap("ZoomIn");
            tsbZoomOut.Image = ResourceHelper.LoadBitmap("ZoomOut");

            tsbDefaultOpen.Image = ResourceHelper.LoadBitmap("DefaultOpen");

            tsdbSetWallPaper.Image = ResourceHelper.LoadBitmap("SetWallPaper");
            tsmCenter.Image = ResourceHelper.LoadBitmap("Center");
            tsmTile.Image = ResourceHelper.LoadBitmap("Title");
            tsmStretch.Image = ResourceHelper.LoadBitmap("Stretch");

            tsbCapture.Image = ResourceHelper.LoadBitmap("Capture");

            //LoadResource
            tsmCenter.Text = ResourceHelper.GetString("FCenter");
            tsmTile.Text = ResourceHelper.GetString("FTile");
            tsmStretch.Text = ResourceHelper.GetString("FStretch");

            tsbFirst.ToolTipText = ResourceHelper.GetString("FFirstTooltip");
            tsbPrevious.ToolTipText = ResourceHelper.GetString("FPreviousTooltip");
            tsbNext.ToolTipText = ResourceHelper.GetString("FNextTooltip");
            tsbLast.ToolTipText = ResourceHelper.GetString("FLastTooltip");

            tsbAll.ToolTipText = ResourceHelper.GetString("FFitPageTooltip");
            tsbBestFit.ToolTipText = ResourceHelper.GetString("FFitWidthTooltip");
            tsbActual.ToolTipText = ResourceHelper.GetString("FActualSizeTooltip");
            tsbZoomIn.ToolTipText = ResourceHelper.GetString("FZoomInTooltip");
            tsbZoomOut.ToolTipText = ResourceHelper.GetString("FZoomOutTooltip");

            tsbDefaultOpen.ToolTipText = ResourceHelper.GetString("FDefaultOpenTooltip");
            tsdbSetWallPaper.ToolTipText = ResourceHelper.GetString("FSetWallPaperTooltip");
            tsbCapture.ToolTipText = ResourceHelper.GetString("FCaptureTooltip");
        }
        /// <summary>
        /// Zoom takes the place of font size here: each step adds or removes 0.1 from the zoom
        /// factor.
        /// </summary>
        public override void IncreaseFontSize()
        {
            tsbZoomIn_Click(null, null);
        }
        public override void DecreaseFontSize()
        {
            tsbZoomOut_Click(null, null);
        }
        /// <summary>
        /// Called when the current picture is closed: with an empty list the document closes;
        /// otherwise the next picture opens, or the previous one when at the end, or the same index
        /// is opened again when it is the only entry. The open goes through the CurrentIndex
        /// setter, so the viewer is brought to the front.
        /// </summary>
        public override Boolean UnLoad()
        {
            if (Photos.Count <= 0)
            {
                ivShow.Image = null;
                this.Close();
            }
            else
            {
                if (CurrentIndex < Photos.Count - 1)
                {
                    CurrentIndex++;
                }
                else if (CurrentIndex > 0)
                {
                    CurrentIndex--;
                }
                else
                {
                    Open(CurrentIndex);
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Maps a file extension to the encoder used by SaveAs; an empty name and any extension not
        /// listed, such as ".jfif", give JPEG.
        /// </summary>
        private ImageFormat GetImageFormat(String fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                return ImageFormat.Jpeg;
            }
            switch (Path.GetExtension(fileName).ToLower())
            {
                case ".bmp":
                    return ImageFormat.Bmp;
                case ".emf":
                    return ImageFormat.Emf;
                case ".exif":
                    return ImageFormat.Exif;
                case ".gif":
                    return ImageFormat.Gif;
                case ".ico":
                    return ImageFormat.Icon;
                case ".jpg":
                case ".jpeg":
                    return ImageFormat.Jpeg;
                case ".png":
                    return ImageFormat.Png;
                case ".tif":
                case ".tiff":
                    return ImageFormat.Tiff;
                case ".wmf":
                    return ImageFormat.Wmf;
                default:
                    return ImageFormat.Jpeg;
            }
        }
        /// <summary>
        /// Text for the colour depth shown in the status label; pixel formats not listed here, such
        /// as 48 or 64 bits per pixel, give an empty string.
        /// </summary>
        private String GetColorsCountFromImage(Image image)
        {
            switch (image.PixelFormat)
            {
                case System.Drawing.Imaging.PixelFormat.Format16bppArgb1555:
                case System.Drawing.Imaging.PixelFormat.Format16bppGrayScale:
                case System.Drawing.Imaging.PixelFormat.Format16bppRgb555:
                case System.Drawing.Imaging.PixelFormat.Format16bppRgb565:
                    return "16 bits (65536 colors)";
                case System.Drawing.Imaging.PixelFormat.Format1bppIndexed:
                    return "1 bit (Black & White)";
                case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                    return "24 bits (True Colors)";
                case System.Drawing.Imaging.PixelFormat.Format32bppPArgb:
                case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
                case System.Drawing.Imaging.PixelFormat.Format32bppRgb:
                    return "32 bits (Alpha Channel)";
                case System.Drawing.Imaging.PixelFormat.Format4bppIndexed:
                    return "4 bits (16 colors)";
                case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                    return "8 bits (256 colors)";
                default:
                    return String.Empty;
            }
        }
        /// <summary>
        /// Short format name for the status label from the decoded image's RawFormat; icons,
        /// metafiles and other formats give an empty string.
        /// </summary>
        private String GetFormatFromImage(Image image)
        {
            if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp))
            {
                return "BMP";
            }
            if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif))
            {
                return "GIF";
            }
            if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg))
            {
                return "JPG";
            }
            if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Png))
            {
                return "PNG";
            }
            if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Tiff))
            {
                return "TIFF";
            }

            return String.Empty;
        }

        /// <summary>
        /// Set as desk Wallpaper
        /// </summary>
        /// <param name="Style">0: Center 1: Tile 2: Stretch</param>
        private void SetWallPaper(int Style)
        {
            // The wallpaper is made from the file on disk, so a screen capture that has not been
            // saved is refused with a message.
            if (String.IsNullOrEmpty(Filename) || !File.Exists(Filename))
            {
                //Save File First
                String message = ResourceHelper.GetString("SSaveFileFirst");
                Functions.ShowMessageInfo(message);
                return;
            }
            try
            {
                Bitmap bitmap = new Bitmap(Filename);
                // The picture is converted to a BMP under the local application data folder,
                // overwriting the copy made the last time.
                String path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),"iNotepad.bmp");
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
                bitmap.Dispose();
                RegistryKey regkey = Registry.CurrentUser.OpenSubKey("Control Panel", true);
                RegistryKey regkey2 = regkey.OpenSubKey("Desktop", true);
                regkey2.SetValue("Wallpaper", path);
                // Tile is style 0 with TileWallpaper 1; center and stretch set TileWallpaper 0.
                regkey2.SetValue("WallpaperStyle", Style == 1 ? "0" : Style.ToString());
                regkey2.SetValue("TileWallpaper", Style == 1 ? "1" : "0");
                regkey2.Close();
                regkey.Close();
                // The registry values are written first and then the system is asked to load the
                // wallpaper from the saved path.
                Win32.SystemParametersInfo(Win32.SPI_SETDESKWALLPAPER, 1, path, 0x2);
            }
            catch (Exception ex)
            {
                Functions.ShowMessageInfo(ex.Message);
            }
        }
        /// <summary>
        /// Adds one thumbnail control to pnlView at the given position and stores the list index in
        /// its Tag, so a double-click on it can be mapped back to Photos. Returns false when the
        /// file is not a picture or creating the control throws.
        /// </summary>
        private Boolean CreatePhoto(String PhotoFilename, int LeftPosition, int TopPosition, int TagInfo)
        {
            if (!IsPhotoFile(PhotoFilename))
            {
                return false;
            }
            try
            {
                iNotepad.Controls.Photo photo = new iNotepad.Controls.Photo();
                photo.Parent = this.pnlView;
                photo.Left = LeftPosition;
                photo.Top = TopPosition;
                photo.Filename = PhotoFilename;
                photo.Tag = TagInfo;
                photo.Show();
                // Thumbnail double-clicks go to the same handler as the viewer, which tells them
                // apart by the sender's type.
                photo.PhotoMouseDoubleClick += new MouseEventHandler(ivShow_MouseDoubleClick);
                return true;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Rebuilds the grid from the list, 180-pixel steps across and down starting at 10,10; the
        /// column count comes from the panel width and is at least 1.
        /// </summary>
        private void ShowList()
        {
            this.pnlView.Controls.Clear();
            //width Body
            int ih = 180;
            int iw = 180;
            //space
            int space = 10;
            //Begin position
            int LeftBegin = space;
            int TopBegin = space;
            // With the panel's designed width of 445: (445 + 10) / (180 + 10) = 2 columns, so
            // entries 0 and 1 go at x 10 and 190 on the first row and entry 2 starts the next row
            // at y 190.
            int ColCount = Math.Max(1, (pnlView.Width + space) / (iw + space));
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // The panel stays hidden while the thumbnails are added; the double-click handler
                // shows it afterwards.
                pnlView.Hide();
                for (int i = 0; i < Photos.Count; i++)
                {
                    // Keeps the window responsive while many thumbnails load, which is also why
                    // the caller holds the IsLoading guard.
                    Application.DoEvents();
                    CreatePhoto(Photos[i], LeftBegin, TopBegin, i);
                    if (i % ColCount == ColCount - 1)
                    {
                        //Move Down
                        TopBegin += ih;
                        LeftBegin = space;
                    }
                    else
                    {
                        LeftBegin += iw;//Move to Right
                    }
                }
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                // Navigation buttons appear only after a folder list has been built; they are
                // hidden on load.
                tsbFirst.Visible = true;
                tsbPrevious.Visible = true;
                tsbNext.Visible = true;
                tsbLast.Visible = true;
                tssBlank0.Visible = true;
            }
        }
        #endregion

        #region All Event

        private void Photo_Load(object sender, EventArgs e)
        {
            tsbFirst.Visible = false;
            tsbPrevious.Visible = false;
            tsbNext.Visible = false;
            tsbLast.Visible = false;
            tssBlank0.Visible = false;
        }
        /// <summary>
        /// Rewrites the status label on every repaint of the viewer using the format from the
        /// resources; the arguments are size in kilobytes, height, width, colour depth, format name
        /// and zoom in percent.
        /// </summary>
        private void ivShow_Paint(object sender, PaintEventArgs e)
        {
            if (ivShow.Image == null)
            {
                return;
            }
            String format = ResourceHelper.GetString("SPhotoFormat");
            double FileSize = 0;
            if (File.Exists(this.Filename))
            {
                // Bytes are divided by 1024, so a 2048-byte file shows as 2; a capture with no
                // file on disk shows 0.
                FileSize = Convert.ToDouble(new System.IO.FileInfo(Filename).Length) / 1024;
            }

            tslInfo.Text = String.Format(format,
                FileSize,
                ivShow.Image.Height,
                ivShow.Image.Width,
                GetColorsCountFromImage(ivShow.Image),
                GetFormatFromImage(ivShow.Image),
                ivShow.ZoomFactor * 100);
        }
        /// <summary>
        /// The first double-click on the viewer loads the folder of the shown file, builds the grid
        /// when needed and shows it; a double-click on a thumbnail while the grid is showing opens
        /// that picture.
        /// </summary>
        private void ivShow_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (IsLoading)
            {
                return;
            }

            try
            {
                IsLoading = true;

                LoadPhotos(Path.GetDirectoryName(this.Filename));
                // Next and previous go on from the picture shown.
                currentIndex = Math.Max(0, Photos.IndexOf(this.Filename));
                // The grid is rebuilt when the list is empty or its size no longer matches the
                // number of thumbnails, so a folder whose file count has not changed keeps its
                // existing grid.
                if (Photos.Count <= 0 || Photos.Count != pnlView.Controls.Count)
                {
                    ShowList();
                }
                if (!IsShowAll)
                {
                    pnlView.Show();
                    pnlView.BringToFront();
                    IsShowAll = true;
                }
                else
                {
                    // A double-click on the empty area of the panel also reaches this branch, but
                    // only a thumbnail sender changes the picture.
                    if (sender is iNotepad.Controls.Photo)
                    {
                        // The Tag holds the list index given in CreatePhoto.
                        CurrentIndex = int.Parse((sender as iNotepad.Controls.Photo).Tag.ToString());
                    }
                }
            }
            finally
            {
                IsLoading = false;
            }
        }

        private void pdDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The shown image is drawn at the page origin at the size of the viewer's
            // initialimage, not scaled to the page.
            e.Graphics.DrawImage(ivShow.Image, new Rectangle(0, 0, ivShow.initialimage.Width, ivShow.initialimage.Height));
        }

        /// <summary>
        /// The four navigation handlers do nothing on an empty list; Previous and Next also stop at
        /// the ends, and each change opens the picture through the CurrentIndex setter.
        /// </summary>
        private void tsbFirst_Click(object sender, EventArgs e)
        {
            if (Photos.Count <= 0)
            {
                return;
            }
            CurrentIndex = 0;
        }
        private void tsbPrevious_Click(object sender, EventArgs e)
        {
            if (Photos.Count <= 0 || CurrentIndex <= 0)
            {
                return;
            }
            CurrentIndex--;
        }
        private void tsbNext_Click(object sender, EventArgs e)
        {
            if (Photos.Count <= 0 || CurrentIndex >= Photos.Count - 1)
            {
                return;
            }
            CurrentIndex++;
        }
        private void tsbLast_Click(object sender, EventArgs e)
        {
            if (Photos.Count <= 0)
            {
                return;
            }
            CurrentIndex = Photos.Count - 1;
        }

        /// <summary>
        /// Fits the image to the window: first by width when the image is wider, then by the height
        /// below the toolbar when it is taller, and the second assignment replaces the first. With
        /// a 400 by 300 window, a 25-pixel toolbar and an 800 by 1000 image, the width step gives
        /// 0.5 and the height step then gives 275 / 1000 = 0.275.
        /// </summary>
        private void tsbAll_Click(object sender, EventArgs e)
        {
            if (this.Width < ivShow.Image.Width)
            {
                ivShow.ZoomFactor = Convert.ToDouble(this.Width) / Convert.ToDouble(ivShow.Image.Width);
            }
            int Height = this.Height - this.tsAction.Height;
            if (Height < ivShow.Image.Height)
            {
                ivShow.ZoomFactor = Convert.ToDouble(Height) / Convert.ToDouble(ivShow.Image.Height);
            }
        }
        /// <summary>
        /// Fits only the width: an 800-pixel image in a 400-pixel window gets 0.5; an image that is
        /// already narrower than the window keeps its zoom.
        /// </summary>
        private void tsbBestFit_Click(object sender, EventArgs e)
        {
            if (this.Width < ivShow.Image.Width)
            {
                ivShow.ZoomFactor = Convert.ToDouble(this.Width) / Convert.ToDouble(ivShow.Image.Width);
            }
        }
        private void tsbActual_Click(object sender, EventArgs e)
        {
            ivShow.ZoomFactor = 1D;
        }
        private void tsbZoomIn_Click(object sender, EventArgs e)
        {
            ivShow.ZoomFactor = ivShow.ZoomFactor + 0.1D;
        }
        private void tsbZoomOut_Click(object sender, EventArgs e)
        {
            ivShow.ZoomFactor = ivShow.ZoomFactor - 0.1D;
        }
        /// <summary>
        /// Hands the file to the shell so it opens in the program registered for its type; a
        /// capture that has not been saved is refused with a message.
        /// </summary>
        private void tsbDefaultOpen_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(Filename) || !File.Exists(Filename))
            {
                //Save File First
                String message = ResourceHelper.GetString("SSaveFileFirst");
                Functions.ShowMessageInfo(message);
                return;
            }
            Process.Start(this.Filename);
        }

        private void tsbCapture_Click(object sender, EventArgs e)
        {
            CaptureScreen();
        }

        /// <summary>
        /// Double-clicking the status label shows the properties of the file on disk, and does
        /// nothing for an unsaved capture.
        /// </summary>
        private void tslInfo_DoubleClick(object sender, EventArgs e)
        {
            if (File.Exists(this.Filename))
            {
                Functions.ShowProperty(this.Handle, Filename);
            }
        }

        /// <summary>
        /// Menu items map to the wallpaper style numbers: 0 center, 1 tile, 2 stretch.
        /// </summary>
        private void tsmCenter_Click(object sender, EventArgs e)
        {
            SetWallPaper(0);
        }
        private void tsmTile_Click(object sender, EventArgs e)
        {
            SetWallPaper(1);
        }
        private void tsmStretch_Click(object sender, EventArgs e)
        {
            SetWallPaper(2);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer's component container and then the base window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, the viewer and the thumbnail panel; the viewer and the panel both
        /// send double-clicks to the same handler, and the viewer's Paint event refreshes the
        /// status label.
        /// </summary>
        private void InitializeComponent()
        {
            this.ivShow = new iNotepad.ImageView.ImageViewer();
            this.tsAction = new System.Windows.Forms.ToolStrip();
            this.tsbFirst = new System.Windows.Forms.ToolStripButton();
            this.tsbPrevious = new System.Windows.Forms.ToolStripButton();
            this.tsbNext = new System.Windows.Forms.ToolStripButton();
            this.tsbLast = new System.Windows.Forms.ToolStripButton();
            this.tssBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbActual = new System.Windows.Forms.ToolStripButton();
            this.tsbAll = new System.Windows.Forms.ToolStripButton();
            this.tsbBestFit = new System.Windows.Forms.ToolStripButton();
            this.tssBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tssBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDefaultOpen = new System.Windows.Forms.ToolStripButton();
            this.tsdbSetWallPaper = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmStretch = new System.Windows.Forms.ToolStripMenuItem();
            this.tssBlank3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCapture = new System.Windows.Forms.ToolStripButton();
            this.tslInfo = new System.Windows.Forms.ToolStripLabel();
            this.pnlView = new System.Windows.Forms.Panel();
            this.pdDocument = new System.Drawing.Printing.PrintDocument();
            this.tsAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // ivShow
            // 
            this.ivShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ivShow.Image = null;
            this.ivShow.initialimage = null;
            this.ivShow.Location = new System.Drawing.Point(0, 25);
            this.ivShow.Name = "ivShow";
            this.ivShow.Origin = new System.Drawing.Point(0, 0);
            this.ivShow.PanButton = System.Windows.Forms.MouseButtons.Left;
            this.ivShow.Size = new System.Drawing.Size(445, 239);
            this.ivShow.TabIndex = 0;
            this.ivShow.ZoomFactor = 1D;
            this.ivShow.ZoomOnMouseWheel = false;
            this.ivShow.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ivShow_MouseDoubleClick);
            this.ivShow.Paint += new System.Windows.Forms.PaintEventHandler(this.ivShow_Paint);
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFirst,
            this.tsbPrevious,
            this.tsbNext,
            this.tsbLast,
            this.tssBlank0,
            this.tsbActual,
            this.tsbAll,
            this.tsbBestFit,
            this.tssBlank1,
            this.tsbZoomIn,
            this.tsbZoomOut,
            this.tssBlank2,
            this.tsbDefaultOpen,
            this.tsdbSetWallPaper,
            this.tssBlank3,
            this.tsbCapture,
            this.tslInfo});
            this.tsAction.Location = new System.Drawing.Point(0, 0);
            this.tsAction.Name = "tsAction";
            this.tsAction.Size = new System.Drawing.Size(445, 25);
            this.tsAction.TabIndex = 1;
            this.tsAction.Text = "toolStrip1";
            // 
            // tsbFirst
            // 
            this.tsbFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFirst.Name = "tsbFirst";
            this.tsbFirst.Size = new System.Drawing.Size(23, 22);
            this.tsbFirst.Click += new System.EventHandler(this.tsbFirst_Click);
            // 
            // tsbPrevious
            // 
            this.tsbPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrevious.Name = "tsbPrevious";
            this.tsbPrevious.Size = new System.Drawing.Size(23, 22);
            this.tsbPrevious.Click += new System.EventHandler(this.tsbPrevious_Click);
            // 
            // tsbNext
            // 
            this.tsbNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNext.Name = "tsbNext";
            this.tsbNext.Size = new System.Drawing.Size(23, 22);
            this.tsbNext.Click += new System.EventHandler(this.tsbNext_Click);
            // 
            // tsbLast
            // 
            this.tsbLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLast.Name = "tsbLast";
            this.tsbLast.Size = new System.Drawing.Size(23, 22);
            this.tsbLast.Click += new System.EventHandler(this.tsbLast_Click);
            // 
            // tssBlank0
            // 
            this.tssBlank0.Name = "tssBlank0";
            this.tssBlank0.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbActual
            // 
            this.tsbActual.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbActual.Name = "tsbActual";
            this.tsbActual.Size = new System.Drawing.Size(23, 22);
            this.tsbActual.Click += new System.EventHandler(this.tsbActual_Click);
            // 
            // tsbAll
            // 
            this.tsbAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAll.Name = "tsbAll";
            this.tsbAll.Size = new System.Drawing.Size(23, 22);
            this.tsbAll.Click += new System.EventHandler(this.tsbAll_Click);
            // 
            // tsbBestFit
            // 
            this.tsbBestFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBestFit.Name = "tsbBestFit";
            this.tsbBestFit.Size = new System.Drawing.Size(23, 22);
            this.tsbBestFit.Click += new System.EventHandler(this.tsbBestFit_Click);
            // 
            // tssBlank1
            // 
            this.tssBlank1.Name = "tssBlank1";
            this.tssBlank1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbZoomIn
            // 
            this.tsbZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomIn.Name = "tsbZoomIn";
            this.tsbZoomIn.Size = new System.Drawing.Size(23, 22);
            this.tsbZoomIn.Click += new System.EventHandler(this.tsbZoomIn_Click);
            // 
            // tsbZoomOut
            // 
            this.tsbZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomOut.Name = "tsbZoomOut";
            this.tsbZoomOut.Size = new System.Drawing.Size(23, 22);
            this.tsbZoomOut.Click += new System.EventHandler(this.tsbZoomOut_Click);
            // 
            // tssBlank2
            // 
            this.tssBlank2.Name = "tssBlank2";
            this.tssBlank2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbDefaultOpen
            // 
            this.tsbDefaultOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDefaultOpen.Name = "tsbDefaultOpen";
            this.tsbDefaultOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbDefaultOpen.Click += new System.EventHandler(this.tsbDefaultOpen_Click);
            // 
            // tsdbSetWallPaper
            // 
            this.tsdbSetWallPaper.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsdbSetWallPaper.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmCenter,
            this.tsmTile,
            this.tsmStretch});
            this.tsdbSetWallPaper.Name = "tsdbSetWallPaper";
            this.tsdbSetWallPaper.Size = new System.Drawing.Size(13, 22);
            // 
            // tsmCenter
            // 
            this.tsmCenter.Name = "tsmCenter";
            this.tsmCenter.Size = new System.Drawing.Size(116, 22);
            this.tsmCenter.Text = "Center";
            this.tsmCenter.Click += new System.EventHandler(this.tsmCenter_Click);
            // 
            // tsmTile
            // 
            this.tsmTile.Name = "tsmTile";
            this.tsmTile.Size = new System.Drawing.Size(116, 22);
            this.tsmTile.Text = "Tile";
            this.tsmTile.Click += new System.EventHandler(this.tsmTile_Click);
            // 
            // tsmStretch
            // 
            this.tsmStretch.Name = "tsmStretch";
            this.tsmStretch.Size = new System.Drawing.Size(116, 22);
            this.tsmStretch.Text = "Stretch";
            this.tsmStretch.Click += new System.EventHandler(this.tsmStretch_Click);
            // 
            // tssBlank3
            // 
            this.tssBlank3.Name = "tssBlank3";
            this.tssBlank3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCapture
            // 
            this.tsbCapture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCapture.Name = "tsbCapture";
            this.tsbCapture.Size = new System.Drawing.Size(23, 22);
            this.tsbCapture.Click += new System.EventHandler(this.tsbCapture_Click);
            // 
            // tslInfo
            // 
            this.tslInfo.DoubleClickEnabled = true;
            this.tslInfo.Name = "tslInfo";
            this.tslInfo.Size = new System.Drawing.Size(0, 22);
            this.tslInfo.DoubleClick += new System.EventHandler(this.tslInfo_DoubleClick);
            // 
            // pnlView
            // 
            this.pnlView.AutoScroll = true;
            this.pnlView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlView.Location = new System.Drawing.Point(0, 25);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(445, 239);
            this.pnlView.TabIndex = 2;
            this.pnlView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ivShow_MouseDoubleClick);
            // 
            // pdDocument
            // 
            this.pdDocument.DocumentName = "Photo";
            this.pdDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pdDocument_PrintPage);
            // 
            // Photo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 264);
            this.Controls.Add(this.ivShow);
            this.Controls.Add(this.pnlView);
            this.Controls.Add(this.tsAction);
            this.Name = "Photo";
            this.TabText = "Photo";
            this.Load += new System.EventHandler(this.Photo_Load);
            this.tsAction.ResumeLayout(false);
            this.tsAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
