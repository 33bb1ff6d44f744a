/*
 * Exercises the main window's File menu end to end by calling its private handlers through
 * reflection, in a shown window with a fresh temp folder. Dialogs the handlers open are answered
 * through WithDialogs and the helpers of DocumentTestHelper, and each test then checks the open
 * tabs through Files, the window's private fields and the files on disk.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using iNotepad.Forms;
using iNotepad.Forms.Document;
using Xunit;
using static iNotepad.Tests.DocumentTestHelper;

namespace iNotepad.Tests
{
    /// <summary>The File menu and its file actions, driven through frmMain's own handlers.</summary>
    public class MainWindowFileTests
    {
        /// <summary>Runs body with a shown main window (made with args) and a fresh temp folder.</summary>
        static void WithMain(Action<frmMain, string> body, params string[] args)
        {
            Sta(() =>
            {
                // Only the first test passes file names here, and it opens them itself by calling
                // DoWithParameters.
                frmMain main = new frmMain(args);
                // Load shows the splash when the shared test host's settings ask for it; these jobs need none of it.
                main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "frmMain_Load");
                // The removal works because a delegate built for the same target and method
                // compares equal to the attached one; it has to happen before Show, which raises
                // Load.
                main.Show();
                body(main, TempFolder());
            });
        }

        static void Call(frmMain main, string name, params object[] args)
        {
            // Methods are found by name alone, so an overloaded name throws
            // AmbiguousMatchException; an exception from the handler arrives wrapped in
            // TargetInvocationException.
            typeof(frmMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, args);
        }

        /// <summary>Calls an event handler of the main window as its menu item or control would.</summary>
        static void Click(frmMain main, string handler, EventArgs e = null)
        {
            // The sender is always null, so the handlers called this way must not depend on it.
            Call(main, handler, null, e);
        }

        static T Field<T>(frmMain main, string name)
        {
            return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        static string Write(string dir, string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        static string[] Files(frmMain main)
        {
            // Every MDI child is cast to Window, so a tab of another kind fails the cast; the
            // order is that of MdiChildren.
            return main.MdiChildren.Select(c => ((Window)c).Filename).ToArray();
        }

        /// <summary>Answers Mono's folder dialog with the given folder.</summary>
        static void AnswerFolder(Form dialog, string folder)
        {
            // The shown dialog keeps the FolderBrowserDialog in a private owner field, and its
            // SelectedPath is set before OK is pressed.
            object owner = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            ((FolderBrowserDialog)owner).SelectedPath = folder;
            Press(dialog, "OK");
        }

        [Fact]
        public void CommandLineFilesOpenInTabsAndAnOpenedRichTextReportsItsState()
        {
            string dir = TempFolder();
            string text = Write(dir, "a.txt", "plain"), rich = Write(dir, "b.rtf", @"{\rtf1\ansi rich text\par}");
            WithMain((main, temp) =>
            {
                // The third argument names a file that doesn't exist, and no tab is opened for it.
                Call(main, "DoWithParameters");
                Assert.Equal(new[] { text, rich }, Files(main));
                // The plain-text file gets an Editor tab.
                Assert.IsType<Editor>(main.MdiChildren[0]);

                // The last file opened, the rich-text one, is the active tab.
                RTFEditor editor = Assert.IsType<RTFEditor>(main.ActiveMdiChild);
                // Selecting two characters must fill the position label.
                Find<iNotepad.Controls.RTFEditor>(editor, "rtfDocument").Select(1, 2);
                Assert.NotEqual(string.Empty, Field<ToolStripStatusLabel>(main, "tsslPosition").Text);
                // Inserting text marks the document modified, which enables Save and sets the
                // modified label to the SModified resource string.
                editor.InsertText("more ");
                Assert.True(Field<ToolStripMenuItem>(main, "tsmFileSave").Enabled);
                Assert.Equal(ResourceHelper.GetString("SModified"), Field<ToolStripStatusLabel>(main, "tsslModified").Text);
            }, text, rich, Path.Combine(dir, "missing.txt"));
        }

        [Fact]
        public void NewTextRichTextAndBrowserTabs()
        {
            WithMain((main, dir) =>
            {
                // The keys the File › New items show, pressed in the main menu (Mono hands a key to
                // the first menu of any window that takes it, and other tests' windows may linger).
                foreach (Keys keys in new[] { Keys.Control | Keys.N, Keys.Control | Keys.Shift | Keys.N, Keys.Control | Keys.Shift | Keys.U })
                    typeof(ToolStrip).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(main.MainMenuStrip, new object[] { Message.Create(main.Handle, 0x100, (IntPtr)(keys & Keys.KeyCode), IntPtr.Zero), keys });
                // The three keys, sent in order with the bare key code in the message and the
                // modifiers only in keyData, open a text tab, a rich-text tab and a browser tab.
                Assert.Equal(new[] { typeof(Editor), typeof(RTFEditor), typeof(Browser) }, main.MdiChildren.Select(c => c.GetType()));
                // The browser, the last tab opened, starts on about:blank.
                Assert.Equal("about:blank", ((Browser)main.ActiveMdiChild).URL);
            });
        }

        [Fact]
        public void OpenFromTheDialogAndByDroppingFiles()
        {
            WithMain((main, dir) =>
            {
                string text = Write(dir, "a.txt", "one"), rich = Write(dir, "b.rtf", @"{\rtf1\ansi two\par}");
                // The open dialog is answered with a.txt, which becomes the only tab.
                WithDialogs(() => Click(main, "tsmFileOpenFile_Click"), d => AnswerFileDialog(d, text));
                Assert.Equal(new[] { text }, Files(main));

                // A folder is passed over and a file already open is not opened twice.
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { rich, dir, text });
                // The dropped list holds the rich file, the folder and the already open a.txt, yet
                // only the rich file gets a new tab, after a.txt.
                Click(main, "frmMain_DragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal(new[] { text, rich }, Files(main));
                // The .rtf file opens in a rich-text tab.
                Assert.IsType<RTFEditor>(main.MdiChildren[1]);
            });
        }

        [Fact]
        public void SaveSaveAsAndSaveAll()
        {
            WithMain((main, dir) =>
            {
                string text = Write(dir, "a.txt", "one"), other = Path.Combine(dir, "b.txt");
                Call(main, "OpenFile", text);
                Editor first = (Editor)main.ActiveMdiChild;
                // Text goes in at the caret, which is at the start of a newly opened file, so "1"
                // and "one" give "1one".
                first.InsertText("1");
                Click(main, "tsmFileSave_Click");
                Assert.Equal("1one", File.ReadAllText(text));

                Click(main, "tsmFileNewEditor_Click");
                Editor second = (Editor)main.ActiveMdiChild;
                second.InsertText("two");
                // The new tab has no file name, so Save As asks for one; answering b.txt ties the
                // tab to that file.
                WithDialogs(() => Click(main, "tsmFileSaveAs_Click"), d => AnswerFileDialog(d, other));
                Assert.Equal(other, second.Filename);
                Assert.Equal("two", File.ReadAllText(other));

                // Each caret stays after its last insertion: "2" lands after "1", and "3" after
                // "two".
                first.InsertText("2");
                second.InsertText("3");
                // Both tabs already have names, so Save All is expected to write both without any
                // dialog.
                Assert.Empty(WithDialogs(() => Click(main, "tsmFileSaveAll_Click"), d => d.Close()));
                Assert.Equal("12one", File.ReadAllText(text));
                Assert.Equal("two3", File.ReadAllText(other));
            });
        }

        [Fact]
        public void CloseCloseAllButThisCloseAllAndReopenClosedFiles()
        {
            WithMain((main, dir) =>
            {
                string a = Write(dir, "a.txt", "a"), b = Write(dir, "b.txt", "b"), c = Write(dir, "c.txt", "c");
                foreach (string file in new[] { a, b, c }) Call(main, "OpenFile", file);
                // Close shuts the active tab, c.txt, the last one opened.
                Click(main, "tsmFileClose_Click");
                Assert.Equal(new[] { a, b }, Files(main));

                ((Form)main.MdiChildren[0]).Activate();
                // With a.txt activated, Close All But This keeps only it.
                Click(main, "tsmFileCloseAllButThis_Click");
                Assert.Equal(new[] { a }, Files(main));
                Click(main, "tsmFileCloseAll_Click");
                Assert.Empty(main.MdiChildren);

                ToolStripMenuItem closed = Field<ToolStripMenuItem>(main, "tsmFileClosedFiles");
                // Entries with a Tag are the closed files, each tagged with its path; untagged
                // items are left out.
                ToolStripItem[] entries = closed.DropDownItems.Cast<ToolStripItem>().Where(i => i.Tag != null).ToArray();
                Assert.Equal(new[] { a, b, c }, entries.Select(i => i.Tag));
                // Clicking the second entry reopens b.txt alone.
                entries[1].PerformClick();
                Assert.Equal(new[] { b }, Files(main));
                Click(main, "tsmFileClosedFilesOpenAll_Click");
                // Open All reopens the rest without a second b.txt tab; sorting makes the check
                // ignore the order they open in.
                Assert.Equal(new[] { a, b, c }, Files(main).OrderBy(f => f));
            });
        }

        [Fact]
        public void CloseAllButThisClosesAPictureThatListsItsFolder()
        {
            WithMain((main, dir) =>
            {
                string text = Write(dir, "a.txt", "a"), picture = Path.Combine(dir, "b.png");
                // An 8-by-8 blank bitmap saved as PNG is enough to open a picture tab.
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(8, 8)) bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
                Call(main, "OpenFile", text);
                Call(main, "OpenFile", picture);
                // A double-click lists the picture's folder; unloading then steps through it instead of closing.
                Raise(Find<iNotepad.ImageView.ImageViewer>((Form)main.ActiveMdiChild, "ivShow"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0));
                ((Form)main.MdiChildren[0]).Activate();
                // Even with its folder listed, the picture's tab is closed, leaving only a.txt.
                Click(main, "tsmFileCloseAllButThis_Click");
                Assert.Equal(new[] { text }, Files(main));
            });
        }

        [Fact]
        public void CompareFilesOffersTheOpenFiles()
        {
            WithMain((main, dir) =>
            {
                string text = Write(dir, "a.txt", "a");
                Call(main, "OpenFile", text);
                Click(main, "tsmFileCompareFiles_Click");
                // The new comparison tab lists every open file, a.txt among them.
                Assert.Contains(text, Assert.IsType<Difference>(main.ActiveMdiChild).AllOpenFiles);
            });
        }

        [Fact]
        public void CaptureScreenShowsTheChosenRegion()
        {
            WithMain((main, dir) =>
            {
                WithDialogs(() => Click(main, "tsmFileCaptureScreen_Click"), d =>
                {
                    // A drag from (10,10) to (110,60) marks a region 110 - 10 = 100 wide and 60 -
                    // 10 = 50 high, the size the new Photo tab's image must have.
                    Raise(d, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                    Raise(d, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, 110, 60, 0));
                    Raise(d, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 110, 60, 0));
                });
                Photo photo = Assert.IsType<Photo>(main.ActiveMdiChild);
                Assert.Equal(new System.Drawing.Size(100, 50), Find<iNotepad.ImageView.ImageViewer>(photo, "ivShow").Image.Size);
            });
        }

        [Fact]
        public void PrintPreviewShowsThePreviewDialog()
        {
            WithMain((main, dir) =>
            {
                Call(main, "OpenFile", Write(dir, "a.txt", "to print"));
                // Closed on every tick: under Mono a close that comes while the preview is still being built is lost.
                bool previewed = false;
                // The timer ticks on this thread inside the preview's own message loop, so it can
                // close the dialog while the handler is still waiting on it.
                using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    closer.Tick += delegate
                    {
                        // ToArray copies the modal forms before any is closed, because closing
                        // changes Application.OpenForms.
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        {
                            // Any modal form is closed, but only a PrintPreviewDialog counts as
                            // the preview having shown.
                            previewed |= dialog is PrintPreviewDialog;
                            dialog.Close();
                        }
                    };
                    closer.Start();
                    Click(main, "tsmFilePrintPreview_Click");
                }
                // previewed is read once the handler has returned, after the preview closed.
                Assert.True(previewed);
            });
        }

        [Fact]
        public void RenameToggleReadOnlyInsertAsTextAndDelete()
        {
            WithMain((main, dir) =>
            {
                string text = Write(dir, "a.txt", "one"), other = Write(dir, "other.txt", "inserted "), renamed = Path.Combine(dir, "b.txt");
                Call(main, "OpenFile", text);
                Window window = (Window)main.ActiveMdiChild;
                WithDialogs(() => Click(main, "tsmFileActionRename_Click"), d =>
                {
                    // Only the new name is typed, so the file keeps its folder.
                    Find<TextBox>(d, "txtNewFilename").Text = "b.txt";
                    Press(d, "OK");
                });
                // The window follows the file to its new name, and nothing is left under the old
                // one.
                Assert.Equal(renamed, window.Filename);
                Assert.False(File.Exists(text));

                // Toggling twice sets and then clears the read-only attribute on the renamed file.
                Click(main, "tsmFileActionToggleReadOnly_Click");
                Assert.True(File.GetAttributes(renamed).HasFlag(FileAttributes.ReadOnly));
                Click(main, "tsmFileActionToggleReadOnly_Click");
                Assert.False(File.GetAttributes(renamed).HasFlag(FileAttributes.ReadOnly));

                // The chosen file's text goes in at the caret, before "one".
                WithDialogs(() => Click(main, "tsmFileActionInsertAsText_Click"), d => AnswerFileDialog(d, other));
                Assert.Equal("inserted one", ((Editor)window).TextContent);

                ((Editor)window).Save();
                // Saving first leaves nothing unsaved, so the only dialog is the delete
                // confirmation; OK removes the file and closes its tab.
                Assert.Single(WithDialogs(() => Click(main, "tsmFileActionDelete_Click"), d => Press(d, "OK")));
                Assert.False(File.Exists(renamed));
                Assert.Empty(main.MdiChildren);
            });
        }

        [Fact]
        public void CopyToKeepsAndMoveToRemovesTheFile()
        {
            WithMain((main, dir) =>
            {
                string text = Write(dir, "a.txt", "one"), copies = Directory.CreateDirectory(Path.Combine(dir, "copies")).FullName,
                    moved = Directory.CreateDirectory(Path.Combine(dir, "moved")).FullName;
                Call(main, "OpenFile", text);
                // Copy To writes the file into the chosen folder under the same name and leaves
                // the original where it was.
                WithDialogs(() => Click(main, "tsmFileActionCopyTo_Click"), d => AnswerFolder(d, copies));
                Assert.Equal("one", File.ReadAllText(Path.Combine(copies, "a.txt")));
                Assert.True(File.Exists(text));

                Call(main, "OpenFile", text);
                WithDialogs(() => Click(main, "tsmFileActionMoveTo_Click"), d => AnswerFolder(d, moved));
                Assert.Equal("one", File.ReadAllText(Path.Combine(moved, "a.txt")));
                // Move To leaves no file at the old path.
                Assert.False(File.Exists(text));
            });
        }

        [Fact]
        public void MoveToKeepsTheDocumentOnCancelAndMoveToAndCopyToKeepTheFilesWhenTheNameIsTaken()
        {
            WithMain((main, dir) =>
            {
                string text = Write(dir, "a.txt", "one"), taken = Directory.CreateDirectory(Path.Combine(dir, "taken")).FullName;
                Write(taken, "a.txt", "other");
                Call(main, "OpenFile", text);
                // Cancelling the folder dialog leaves the tab open on the same file.
                WithDialogs(() => Click(main, "tsmFileActionMoveTo_Click"), d => Press(d, "Cancel"));
                Assert.Equal(new[] { text }, Files(main));

                WithDialogs(() => Click(main, "tsmFileActionMoveTo_Click"), d => AnswerFolder(d, taken));
                // A folder already holding a.txt makes Move To keep the source file and its text.
                Assert.Equal("one", File.ReadAllText(text));
                Call(main, "OpenFile", text);
                WithDialogs(() => Click(main, "tsmFileActionCopyTo_Click"), d => AnswerFolder(d, taken));
                // Copy To leaves the file already there untouched, and a tooltip form is left
                // open.
                Assert.Equal("other", File.ReadAllText(Path.Combine(taken, "a.txt")));
                Assert.NotEmpty(Application.OpenForms.OfType<iNotepad.Common.Forms.frmTooltip>());
            });
        }

        [Fact]
        public void CopyFileNamePathAndDateTime()
        {
            WithMain((main, dir) =>
            {
                string text = Write(dir, "a.txt", "one");
                Call(main, "OpenFile", text);
                // The file name item copies the full path, and the path item copies the folder
                // alone.
                Click(main, "tsmEditCustomCopyFilename_Click");
                Assert.Equal(text, Clipboard.GetText());
                Click(main, "tsmEditCustomCopyFilePath_Click");
                Assert.Equal(dir, Clipboard.GetText());
                Click(main, "tsmEditCustomCopyDateTime_Click");
                // The date-time text begins with today's long date.
                Assert.StartsWith(DateTime.Now.ToLongDateString(), Clipboard.GetText());
            });
        }

        [Fact]
        public void SendMailWithTheTextAndWithTheZippedFile()
        {
            WithMain((main, dir) =>
            {
                // A GUID in the name keeps this run's .eml and .zip files in the temp folder apart
                // from any others.
                string name = "mail-" + Guid.NewGuid().ToString("N") + ".txt", eml = Path.Combine(Path.GetTempPath(), name + ".eml"),
                    zip = Path.Combine(Path.GetTempPath(), name + ".zip");
                Call(main, "OpenFile", Write(dir, name, "mail body"));
                try
                {
                    Click(main, "tsmFileActionSendMail_Click");
                    // Send Mail writes a message file named after the document into the temp
                    // folder, with the body in Base64 of its UTF-8 bytes.
                    Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("mail body")), File.ReadAllText(eml));

                    Click(main, "tsmFileActionSendMailAsAttachment_Click");
                    // The attachment variant writes the same .eml again, now naming a zip of the
                    // file.
                    Assert.Contains("filename=\"" + name + ".zip\"", File.ReadAllText(eml));
                    // The zip must hold exactly one entry, whose content is the file's text.
                    using (ZipArchive archive = ZipFile.OpenRead(zip))
                    using (StreamReader reader = new StreamReader(archive.Entries.Single().Open()))
                    {
                        Assert.Equal("mail body", reader.ReadToEnd());
                    }
                }
                finally
                {
                    // Both files are removed even when a check fails; File.Delete doesn't throw
                    // for a file that isn't there.
                    File.Delete(eml);
                    File.Delete(zip);
                }
            });
        }
    }
}
