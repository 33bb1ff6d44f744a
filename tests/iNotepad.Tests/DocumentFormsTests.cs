/*
 * Tests open each kind of document window: plain and rich text editors, picture viewer, file
 * compare and web browser. They drive the windows through toolbar buttons and menu items found by
 * name. Every test runs inside the helper's Sta wrapper. When an action opens modal dialogs, the
 * test wraps it in WithDialogs and answers them with a callback that fills fields and presses
 * buttons, so saving, replacing and going to a line all run without a user. Files are written into
 * TempFolder folders and read back to check what the windows saved or loaded.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iNotepad.Forms.Document;
using Microsoft.Win32;
using Xunit;
using static iNotepad.Tests.DocumentTestHelper;

namespace iNotepad.Tests
{
    public class DocumentFormsTests
    {
        [Fact]
        public void WindowFactoryRoutesByExtensionAndActivatesAnOpenFile()
        {
            Sta(() =>
            {
                string folder = TempFolder();
                // There is one file for each extension the factory routes.
                string text = Path.Combine(folder, "t.txt"), rich = Path.Combine(folder, "r.rtf"), picture = Path.Combine(folder, "p.png"), flash = Path.Combine(folder, "f.swf");
                File.WriteAllText(text, "text\n");
                // This minimal RTF document holds a single paragraph.
                File.WriteAllText(rich, @"{\rtf1\ansi rich\par}");
                // A real PNG is written so that Photo can decode it.
                using (Bitmap bitmap = new Bitmap(8, 8)) bitmap.Save(picture, ImageFormat.Png);
                // The .swf file only needs to exist; the window is chosen from its extension.
                File.WriteAllText(flash, "swf");
                iNotepad.Forms.frmMain main = new iNotepad.Forms.frmMain();
                main.Size = new Size(900, 600);
                // Shown (tabs are activated only in a shown window), without the splash.
                new iNotepad.Setting.AppConfig().SetValue("StartWithSplash", "False");
                try { main.Show(); }
                finally { RemoveSetting("StartWithSplash"); }
                WindowFactory factory = new WindowFactory(main);
                // The earlier count lets the test look only at windows it opens itself.
                int before = main.MdiChildren.Length;

                Assert.True(factory.NewWindow(text));
                Assert.True(factory.NewWindow(rich));
                Assert.True(factory.NewWindow(picture));
                Assert.True(factory.NewWindow(flash));
                Window[] windows = main.MdiChildren.Skip(before).Cast<Window>().ToArray();
                // .txt opens an Editor, .rtf an RTFEditor, .png a Photo and .swf a Browser.
                Assert.Equal(new[] { typeof(Editor), typeof(RTFEditor), typeof(Photo), typeof(Browser) }, windows.Select(w => w.GetType()));
                Assert.Equal(new[] { text, rich, picture }, windows.Take(3).Select(w => w.Filename));
                // The browser window exposes the file through URL rather than Filename.
                Assert.Equal(flash, ((Browser)windows[3]).URL);

                // All four share one pane, and the last one opened is the active tab.
                Assert.Same(windows[3], windows[0].Pane.ActiveContent);
                // The same path again, padded with spaces, adds no window and instead activates
                // the open Editor.
                Assert.True(factory.NewWindow(" " + text + " "));
                Assert.Equal(before + 4, main.MdiChildren.Length);
                Assert.Same(windows[0], windows[0].Pane.ActiveContent);
                Assert.Same(windows[1], factory.GetWindowFromFilename(rich));
            });
        }

        [Fact]
        public void RichTextKeepsFormattingAndItsNameAndFindNextWalksHits()
        {
            Sta(() =>
            {
                string path = Path.Combine(TempFolder(), "r.rtf");
                RTFEditor editor = new RTFEditor(null);
                editor.Show();
                iNotepad.Controls.RTFEditor text = Find<iNotepad.Controls.RTFEditor>(editor, "rtfDocument");
                editor.InsertText("plain bold word\nsecond word\n");
                // Offset 6 with length 4 selects "bold" in "plain bold word".
                text.Select(6, 4);
                ToolItem(editor, "tsbBold").PerformClick();
                text.ChangeFontColor(Color.Red);
                ToolItem(editor, "tsbAlignCenter").PerformClick();
                Assert.Equal(HorizontalAlignment.Center, text.SelectionAlignment);
                Assert.True(editor.Modified);

                // SaveAs shows a file dialog, which is answered with the target path.
                WithDialogs(() => Assert.True(editor.SaveAs()), d => AnswerFileDialog(d, path));
                Assert.Equal(path, editor.Filename);
                // After saving, the tab shows only the file name.
                Assert.Equal("r.rtf", editor.TabText);
                Assert.False(editor.Modified);

                RTFEditor reopened = new RTFEditor(null);
                Assert.True(reopened.Open(path));
                reopened.Show();
                iNotepad.Controls.RTFEditor again = Find<iNotepad.Controls.RTFEditor>(reopened, "rtfDocument");
                Assert.Equal(path, reopened.Filename);
                Assert.Equal("r.rtf", reopened.Text);
                // Offset 7 lies inside "bold", which must still be bold and red after reopening.
                again.Select(7, 1);
                Assert.True(again.SelectionFont.Bold);
                Assert.Equal(Color.Red.ToArgb(), again.SelectionColor.ToArgb());
                // Offset 1 lies in "plain", which stays regular.
                again.Select(1, 1);
                Assert.False(again.SelectionFont.Bold);

                reopened.FindNext("word");
                int first = again.SelectionStart;
                reopened.FindNext("word");
                Assert.True(again.SelectionStart > first);
                // The text holds two hits, so the third search wraps back to the first one.
                reopened.FindNext("word");
                Assert.Equal(first, again.SelectionStart);

                // Yes on close saves the edit and closes the tab.
                reopened.InsertText("more ");
                // Closing an edited document raises exactly one dialog, which is answered Yes.
                Assert.Single(WithDialogs(() => Assert.True(reopened.UnLoad()), d => Press(d, "Yes")));
                Assert.True(reopened.IsDisposed || !reopened.Visible);
                Assert.Contains("more", File.ReadAllText(path));
            });
        }

        [Fact]
        public void RichTextReplaceGoToAndDeleteAskThroughTheInputBox()
        {
            Sta(() =>
            {
                RTFEditor editor = new RTFEditor(null);
                editor.Show();
                iNotepad.Controls.RTFEditor text = Find<iNotepad.Controls.RTFEditor>(editor, "rtfDocument");
                editor.InsertText("a cat\nthe cat sat\nend\n");
                string[] answers = { "cat", "dog" };
                int asked = 0;
                // Each dialog takes the next answer in turn, types it into its first text box and
                // presses OK. For a replace, that means "cat" and then "dog".
                Action<Form> answer = d => { All(d).OfType<TextBox>().First().Text = answers[asked++]; Press(d, "OK"); };
                WithDialogs(() => editor.ShowReplace(), answer);
                // Every occurrence is replaced, not only the first.
                Assert.Equal("a dog\nthe dog sat\nend\n", editor.TextContent);

                answers = new[] { "2" };
                asked = 0;
                WithDialogs(() => editor.Goto(), answer);
                // Line "2" moves the caret to the start of the second line, index 1 counted from
                // zero.
                Assert.Equal(text.GetFirstCharIndexFromLine(1), text.SelectionStart);
                editor.Delete();
                // Delete removes the one character at the caret, the "t" of "the".
                Assert.Equal("a dog\nhe dog sat\nend\n", editor.TextContent);
            });
        }

        [Fact]
        public void RichTextSavesAsHtmlPdfAndRtf()
        {
            Sta(() =>
            {
                string folder = TempFolder();
                string html = Path.Combine(folder, "r.html"), pdf = Path.Combine(folder, "r.pdf"), rtf = Path.Combine(folder, "r.rtf");
                RTFEditor editor = new RTFEditor(null);
                editor.Show();
                editor.InsertText("plain line\nbold line");
                // "plain line\n" is 11 characters long, so 11 to 19 selects "bold line".
                Find<iNotepad.Controls.RTFEditor>(editor, "rtfDocument").Select(11, 9);
                ToolItem(editor, "tsbBold").PerformClick();

                WithDialogs(() => MenuItem(editor, "tsmFileSaveAsFormatHTML").PerformClick(), d => AnswerFileDialog(d, html));
                // The HTML output separates the lines with CRLF.
                Assert.Contains("plain line\r\nbold line", File.ReadAllText(html));
                WithDialogs(() => MenuItem(editor, "tsmFileSaveAsFormatPDF").PerformClick(), d => AnswerFileDialog(d, pdf));
                // Each line is a UTF-16 hex string: "bold line".
                Assert.Contains("<0062006F006C00640020006C0069006E0065>", File.ReadAllText(pdf));
                Assert.Contains("<0070006C00610069006E0020006C0069006E0065>", File.ReadAllText(pdf));
                WithDialogs(() => MenuItem(editor, "tsmFileSaveAsFormatRTF").PerformClick(), d => AnswerFileDialog(d, rtf));

                RTFEditor reopened = new RTFEditor(null);
                Assert.True(reopened.Open(rtf));
                reopened.Show();
                iNotepad.Controls.RTFEditor again = Find<iNotepad.Controls.RTFEditor>(reopened, "rtfDocument");
                // The reopened text uses '\n' between lines.
                Assert.Equal("plain line\nbold line", reopened.TextContent);
                // Offset 12 lies in "bold line", which must still be bold.
                again.Select(12, 1);
                Assert.True(again.SelectionFont.Bold);
                again.Select(1, 1);
                Assert.False(again.SelectionFont.Bold);
            });
        }

        [Fact]
        public void PictureShowsItsInfoZoomsSavesAsJpegAndStepsThroughItsFolder()
        {
            Sta(() =>
            {
                string folder = TempFolder();
                foreach (string name in new[] { "a.png", "b.png", "c.bmp" })
                    using (Bitmap bitmap = new Bitmap(40, 30)) bitmap.Save(Path.Combine(folder, name), name.EndsWith("png") ? ImageFormat.Png : ImageFormat.Bmp);
                string[] files = Directory.GetFiles(folder);

                Photo photo = new Photo();
                // The middle file is opened so that there are neighbours to step to on both sides.
                Assert.True(photo.Open(files[1]));
                photo.Size = new Size(500, 400);
                photo.Show();
                iNotepad.ImageView.ImageViewer viewer = Find<iNotepad.ImageView.ImageViewer>(photo, "ivShow");
                viewer.Refresh();
                Application.DoEvents();
                // The info label shows the picture's size.
                Assert.Contains("40 x 30", ToolItem(photo, "tslInfo").Text);
                Assert.Equal(Path.GetFileName(files[1]), photo.TabText);

                ToolItem(photo, "tsbZoomIn").PerformClick();
                ToolItem(photo, "tsbZoomIn").PerformClick();
                // Each zoom step is 0.1: two zoom-ins go 1.0 to 1.2, a zoom-out gives 1.1, and
                // Actual resets to 1.0.
                Assert.Equal(1.2, viewer.ZoomFactor, 3);
                ToolItem(photo, "tsbZoomOut").PerformClick();
                Assert.Equal(1.1, viewer.ZoomFactor, 3);
                ToolItem(photo, "tsbActual").PerformClick();
                Assert.Equal(1.0, viewer.ZoomFactor, 3);

                string jpeg = Path.Combine(TempFolder(), "copy.jpg");
                // The .jpg extension makes SaveAs write a JPEG, as the read-back format shows.
                WithDialogs(() => Assert.True(photo.SaveAs()), d => AnswerFileDialog(d, jpeg));
                using (Image saved = Image.FromFile(jpeg)) Assert.Equal(ImageFormat.Jpeg, saved.RawFormat);

                // The middle file is opened again so that stepping starts from index 1.
                Assert.True(photo.Open(files[1]));
                Raise(viewer, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                ToolItem(photo, "tsbNext").PerformClick();
                // Next moves from index 1 to 2; Previous twice then reaches 0.
                Assert.Equal(files[2], photo.Filename);
                ToolItem(photo, "tsbPrevious").PerformClick();
                ToolItem(photo, "tsbPrevious").PerformClick();
                Assert.Equal(files[0], photo.Filename);

                // A tab with no picture (a capture not taken) paints without one.
                Photo empty = new Photo();
                empty.Show();
                using (Bitmap canvas = new Bitmap(10, 10))
                using (Graphics g = Graphics.FromImage(canvas))
                    Raise(Find<iNotepad.ImageView.ImageViewer>(empty, "ivShow"), "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 10, 10)));
            });
        }

        [Fact]
        public void WallpaperIsSavedInTheUsersFolderAndTileAndStretchSetTheirValues()
        {
            Sta(() =>
            {
                string picture = Path.Combine(TempFolder(), "w.png");
                using (Bitmap bitmap = new Bitmap(20, 10)) bitmap.Save(picture, ImageFormat.Png);
                // The wallpaper copy goes to iNotepad.bmp under LocalApplicationData. It is
                // deleted first so that its existence afterwards shows that this test wrote it.
                string wallpaper = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "iNotepad.bmp");
                File.Delete(wallpaper);
                // Windows always has this key; Mono's own registry needs it made.
                Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop").Close();
                // Both desktop values are read together for each check.
                Func<object[]> values = () => { using (RegistryKey desktop = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop")) return new[] { desktop.GetValue("WallpaperStyle"), desktop.GetValue("TileWallpaper") }; };
                Photo photo = new Photo();
                Assert.True(photo.Open(picture));
                photo.Show();
                ToolStripItemCollection styles = ((ToolStripDropDownButton)ToolItem(photo, "tsdbSetWallPaper")).DropDownItems;

                styles["tsmTile"].PerformClick();
                Assert.True(File.Exists(wallpaper));
                // Tile writes WallpaperStyle "0" and TileWallpaper "1".
                Assert.Equal(new object[] { "0", "1" }, values());
                styles["tsmStretch"].PerformClick();
                // Stretch writes WallpaperStyle "2" and TileWallpaper "0".
                Assert.Equal(new object[] { "2", "0" }, values());
            });
        }

        [Fact]
        public void CompareShowsChangedDeletedAndAddedLinesAndStepsBetweenThem()
        {
            Sta(() =>
            {
                string folder = TempFolder();
                string left = Path.Combine(folder, "l.txt"), right = Path.Combine(folder, "r.txt");
                File.WriteAllText(left, "one\ntwo\nthree\nfour\nfive\n");
                // Compared with the left file, "two" is changed, "four" is deleted and "six" is
                // added.
                File.WriteAllText(right, "one\nTWO\nthree\nfive\nsix\n");
                Difference difference = new Difference();
                Assert.True(difference.Open(left, right));
                difference.Size = new Size(800, 500);
                difference.Show();
                Assert.Equal(left, difference.LeftFile);

                ToolItem(difference, "tsbCompareText").PerformClick();
                ListView lvLeft = Find<ListView>(difference, "lvLeft"), lvRight = Find<ListView>(difference, "lvRight");
                Func<ListView, int, int> color = (lv, i) => lv.Items[i].ForeColor.ToArgb();
                // The rows are aligned: a deleted line leaves an empty row on the right, and an
                // added line leaves one on the left.
                Assert.Equal(new[] { "one", "two", "three", "four", "five", "" }, lvLeft.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                Assert.Equal(new[] { "one", "TWO", "three", "", "five", "six" }, lvRight.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                // Each changed, deleted or added row takes its colour from the matching legend
                // label.
                Assert.Equal(ToolItem(difference, "tslChanged").ForeColor.ToArgb(), color(lvLeft, 1));
                Assert.Equal(ToolItem(difference, "tslChanged").ForeColor.ToArgb(), color(lvRight, 1));
                Assert.Equal(ToolItem(difference, "tslDeleted").ForeColor.ToArgb(), color(lvLeft, 3));
                Assert.Equal(ToolItem(difference, "tslAdded").ForeColor.ToArgb(), color(lvRight, 5));
                // An unchanged line keeps the normal text colour.
                Assert.Equal(SystemColors.WindowText.ToArgb(), color(lvLeft, 2));

                // The selection may sit in either list, so both are checked.
                Func<int> selected = () => lvLeft.SelectedIndices.Count > 0 ? lvLeft.SelectedIndices[0] : lvRight.SelectedIndices[0];
                ToolItem(difference, "tsbNext").PerformClick();
                // Next steps to rows 1, 3 and 5 in turn, and Previous returns to 3.
                Assert.Equal(1, selected());
                ToolItem(difference, "tsbNext").PerformClick();
                Assert.Equal(3, selected());
                ToolItem(difference, "tsbNext").PerformClick();
                Assert.Equal(5, selected());
                ToolItem(difference, "tsbPrevious").PerformClick();
                Assert.Equal(3, selected());
            });
        }

        [Fact]
        public void BrowserKeepsItsAddressAndTitleAndHandsOnItsEvents()
        {
            Sta(() =>
            {
                Browser browser = new Browser(null);
                browser.Show();
                browser.NavigateText("<html><body>given text</body></html>");
                // Text given directly leaves the address at about:blank.
                Assert.Equal("about:blank", browser.URL);
                string page = Path.Combine(TempFolder(), "p.html");
                File.WriteAllText(page, "<html><head><title>T</title></head></html>");
                // The padded path is trimmed and becomes both the URL and the tab text.
                browser.Navigate(" " + page + " ");
                Assert.Equal(page, browser.URL);
                Assert.Equal(page, browser.TabText);

                WebBrowser inner = Find<WebBrowser>(browser, "wbBrowser");
                object statusSender = null;
                bool completed = false;
                browser.StatusTextChanged += (s, e) => statusSender = s;
                browser.DocumentCompleted += (s, e) => completed = true;
                Raise(inner, "OnStatusTextChanged", EventArgs.Empty);
                Raise(inner, "OnDocumentCompleted", new WebBrowserDocumentCompletedEventArgs(new Uri(page)));
                // Events raised by the inner WebBrowser are passed on with that control as the
                // sender.
                Assert.Same(inner, statusSender);
                Assert.True(completed);
            });
        }
    }
}
