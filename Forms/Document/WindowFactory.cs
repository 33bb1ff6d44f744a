/*
 * Opens, saves, prints and closes document windows inside the main form's MDI panel. A file path
 * is routed by its extension to a text editor, an RTF editor, an image viewer, a browser or the
 * shell, and an already open window can be reused instead of opening a second one. Every lookup
 * scans MainWindow.MdiChildren and compares filenames without regard to case. Untitled documents
 * of all kinds share one counter, which moves on each time MaxPage is read. The New* methods catch
 * exceptions, log the message and return false instead of throwing.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace iNotepad.Forms.Document
{
    /// <summary>
    /// Built around the main form: documents are shown in MainWindow.MainPanel and found again
    /// through MainWindow.MdiChildren. The main form must still be alive whenever one of these
    /// methods touches either.
    /// </summary>
    public class WindowFactory
    {
        /// <summary>
        /// Number of untitled documents handed out so far. It starts at 0 and only grows, through
        /// MaxPage.
        /// </summary>
        private int maxPage;
        /// <summary>
        /// Held weakly, so the factory alone does not keep the main form from being collected; read
        /// it through MainWindow.
        /// </summary>
        private WeakReference mainWindow;

        public WindowFactory(frmMain OwnerWindow)
        {
            this.maxPage = 0;
            this.MainWindow = OwnerWindow;
        }

        /// <summary>
        /// Each read adds one and returns the new value, so it is never safe to read just to look.
        /// From the constructor's 0, the first untitled document gets 1 and the next gets 2,
        /// whether it is a Window, Editor or RTFEditor. Opening a file never reads it.
        /// </summary>
        private int MaxPage
        {
            get
            {
                return (this.maxPage = this.maxPage + 1);
            }
        }

        /// <summary>
        /// Yields null once the form has been collected or if the target is not a frmMain. A later
        /// MainPanel or MdiChildren access inside a try block then ends as a logged error and a
        /// false result.
        /// </summary>
        public frmMain MainWindow
        {
            internal get
            {
                return (this.mainWindow.Target as frmMain);
            }
            set
            {
                this.mainWindow = new WeakReference(value);
            }
        }

        public bool NewWindow()
        {
            bool opened = false;
            try
            {
                Window window = new Window();
                // The SDocumentTitle resource is used as a format string, with the next page
                // number as its argument.
                window.Title = string.Format(ResourceHelper.GetString("SDocumentTitle"), this.MaxPage);
                window.Show(this.MainWindow.MainPanel);
                opened = true;
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        /// <summary>
        /// Null or empty gives false. Otherwise the trimmed name is passed on with the reopen check
        /// forced on.
        /// </summary>
        public bool NewWindow(string Filename)
        {
            if (string.IsNullOrEmpty(Filename))
            {
                return false;
            }
            return this.NewWindow(Filename.Trim(), true);
        }

        /// <summary>
        /// General open-by-path entry. A path that does not exist falls back to a blank numbered
        /// Window, so it can still return true. An existing path goes through the reuse check and
        /// is then dispatched by extension.
        /// </summary>
        public bool NewWindow(string Filename, bool CheckReopened)
        {
            bool opened = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return opened;
            }
            string path = Filename.Trim();
            if (!File.Exists(path))
            {
                return this.NewWindow();
            }
            try
            {
                // The reuse check looks at children of any kind, and a case-insensitive Filename
                // match activates that window and returns true without dispatching. An exception
                // during the scan is only logged, and the file is then opened as new.
                if (CheckReopened)
                {
                    foreach (System.Windows.Forms.Form form in this.MainWindow.MdiChildren)
                    {
                        Window window = (Window)form;
                        if ((window != null) && (window.Filename.ToLower() == path.ToLower()))
                        {
                            window.Activate();
                            return true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            try
            {
                // The extension is lower-cased first, so ".PNG" matches ".png". A name with no
                // extension, such as "notes", gives "" and takes the default branch into a text
                // Editor.
                switch (Path.GetExtension(path).ToLower())
                {
                    case ".swf":
                        // The result of the called method is not used. opened becomes true as long
                        // as nothing throws; the same holds for the other branches.
                        this.NewBrowser(path, string.Empty, CheckReopened);
                        break;

                    case ".bmp":
                    case ".jpe":
                    case ".jpg":
                    case ".jpeg":
                    case ".gif":
                    case ".png":
                    case ".ico":
                    case ".tif":
                    case ".tiff":
                    case ".wmf":
                    case ".jfif":
                        this.NewPhoto(path, CheckReopened);
                        break;

                    case ".rtf":
                        this.NewRTFEditor(path, CheckReopened);
                        break;

                    case ".doc":
                    case ".docx":
                    case ".xls":
                    case ".xlsx":
                    case ".ppt":
                    case ".pptx":
                    case ".pdf":
                        // Hands the file to the program associated with it, outside the MDI panel,
                        // so no document window is added.
                        Process.Start(path);
                        break;

                    default:
                        this.NewEditor(path, CheckReopened);
                        break;
                }
                opened = true;
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        /// <summary>
        /// Blank text editor numbered from the shared counter.
        /// </summary>
        public bool NewEditor()
        {
            bool opened = false;
            try
            {
                Editor editor = new Editor();
                editor.Title = string.Format(ResourceHelper.GetString("SDocumentTitle"), this.MaxPage);
                // Copied after Title is set, so the tooltip takes whatever tab text the editor has
                // at that point.
                editor.ToolTipText = editor.TabText;
                editor.Show(this.MainWindow.MainPanel);
                opened = true;
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        /// <summary>
        /// Opens the file with no reuse check and no page number. Unlike NewWindow, a missing file
        /// gives false rather than a blank document.
        /// </summary>
        public bool NewEditor(string Filename)
        {
            bool opened = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return opened;
            }
            string fileName = Filename.Trim();
            if (!File.Exists(fileName))
            {
                return opened;
            }
            try
            {
                Editor editor = new Editor();
                editor.Open(fileName);
                editor.Show(this.MainWindow.MainPanel);
                opened = true;
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        public bool NewEditor(string Filename, int LineNumber)
        {
            bool opened = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return opened;
            }
            string fileName = Filename.Trim();
            if (!File.Exists(fileName))
            {
                return opened;
            }
            try
            {
                Editor editor = new Editor();
                editor.Open(fileName);
                editor.Show(this.MainWindow.MainPanel);
                // The jump to LineNumber happens only after the editor has been opened and shown.
                editor.GotoLine(LineNumber);
                opened = true;
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        /// <summary>
        /// Reuse only considers Editor children, so an RTFEditor or Photo showing the same path
        /// does not count. Otherwise it delegates to NewEditor(path), which repeats the null and
        /// existence checks.
        /// </summary>
        public bool NewEditor(string Filename, bool CheckReopened)
        {
            bool opened = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return opened;
            }
            string path = Filename.Trim();
            if (!File.Exists(path))
            {
                return opened;
            }
            try
            {
                if (CheckReopened)
                {
                    foreach (System.Windows.Forms.Form form in this.MainWindow.MdiChildren)
                    {
                        Window window = (Window)form;
                        if ((window is Editor) && (window.Filename.ToLower() == path.ToLower()))
                        {
                            window.Activate();
                            return true;
                        }
                    }
                }
                return this.NewEditor(path);
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        /// <summary>
        /// On a match, the existing editor is also moved to LineNumber. Otherwise a new one is
        /// opened through NewEditor(path, LineNumber).
        /// </summary>
        public bool NewEditor(string Filename, bool CheckReopened, int LineNumber)
        {
            bool opened = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return opened;
            }
            string path = Filename.Trim();
            if (!File.Exists(path))
            {
                return opened;
            }
            try
            {
                if (CheckReopened)
                {
                    foreach (System.Windows.Forms.Form form in this.MainWindow.MdiChildren)
                    {
                        Window window = (Window)form;
                        if ((window is Editor) && (window.Filename.ToLower() == path.ToLower()))
                        {
                            window.Activate();
                            (window as Editor).GotoLine(LineNumber);
                            return true;
                        }
                    }
                }
                return this.NewEditor(path, LineNumber);
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        /// <summary>
        /// Matches with an ordinal ignore-case comparison and builds the new editor itself rather
        /// than delegating. In both branches the selection is applied after the window is active or
        /// shown.
        /// </summary>
        public bool NewEditor(string Filename, bool CheckReopened, int LineNumber, int Column, string SelectedText)
        {
            bool opened = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return opened;
            }
            string fileName = Filename.Trim();
            if (!File.Exists(fileName))
            {
                return opened;
            }
            try
            {
                if (CheckReopened)
                {
                    foreach (System.Windows.Forms.Form form in this.MainWindow.MdiChildren)
                    {
                        Window window = (Window)form;
                        if ((window is Editor) && (string.Compare(window.Filename, fileName, StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            window.Activate();
                            (window as Editor).SetSelected(LineNumber, Column, SelectedText);
                            return true;
                        }
                    }
                }
                Editor editor = new Editor();
                editor.Open(fileName);
                editor.Show(this.MainWindow.MainPanel);
                editor.SetSelected(LineNumber, Column, SelectedText);
                opened = true;
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        /// <summary>
        /// Unlike Editor, an RTFEditor is given the main form in its constructor. It draws from the
        /// same page counter as the other untitled documents.
        /// </summary>
        public bool NewRTFEditor()
        {
            bool opened = false;
            try
            {
                RTFEditor editor = new RTFEditor(this.MainWindow);
                editor.Title = string.Format(ResourceHelper.GetString("SDocumentTitle"), this.MaxPage);
                editor.ToolTipText = editor.TabText;
                editor.Show(this.MainWindow.MainPanel);
                opened = true;
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        /// <summary>
        /// Opens the file with no reuse check and no page number; a missing file gives false.
        /// </summary>
        public bool NewRTFEditor(string Filename)
        {
            bool opened = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return opened;
            }
            string fileName = Filename.Trim();
            if (!File.Exists(fileName))
            {
                return opened;
            }
            try
            {
                RTFEditor editor = new RTFEditor(this.MainWindow);
                editor.Open(fileName);
                editor.Show(this.MainWindow.MainPanel);
                opened = true;
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        /// <summary>
        /// Reuse only considers RTFEditor children; otherwise it delegates to NewRTFEditor(path).
        /// </summary>
        public bool NewRTFEditor(string Filename, bool CheckReopened)
        {
            bool opened = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return opened;
            }
            string path = Filename.Trim();
            if (!File.Exists(path))
            {
                return opened;
            }
            try
            {
                if (CheckReopened)
                {
                    foreach (System.Windows.Forms.Form form in this.MainWindow.MdiChildren)
                    {
                        Window window = (Window)form;
                        if ((window is RTFEditor) && (window.Filename.ToLower() == path.ToLower()))
                        {
                            window.Activate();
                            return true;
                        }
                    }
                }
                return this.NewRTFEditor(path);
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        /// <summary>
        /// Shows a web page by URL, or a page built from TextInfo when there is no usable URL.
        /// </summary>
        public bool NewBrowser(string URLInfo, string TextInfo, bool CheckReopened)
        {
            bool opened = false;
            try
            {
                // Reuse is keyed on the trimmed URL, compared ordinally without case. A matching
                // browser is navigated again and retitled with the URL, and true is returned even
                // if the URL is about:blank.
                if (CheckReopened && !string.IsNullOrEmpty(URLInfo))
                {
                    foreach (System.Windows.Forms.Form form in this.MainWindow.MdiChildren)
                    {
                        Window window = (Window)form;
                        if ((window is Browser) && (string.Compare((window as Browser).URL, URLInfo.Trim(), StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            (window as Browser).Navigate(URLInfo.Trim());
                            window.Title = URLInfo.Trim();
                            window.Activate();
                            return true;
                        }
                    }
                }
                // A new browser is made only for a non-blank URL other than about:blank in any
                // case. For example, URLInfo "about:blank" with a non-empty TextInfo falls through
                // to the text branch. If both are empty, no window is made and the result is
                // false.
                if ((URLInfo != null) && ((URLInfo.Trim().Length > 0) && (URLInfo.Trim().ToLower() != "about:blank")))
                {
                    Browser browser = new Browser(this.MainWindow);
                    browser.Navigate(URLInfo.Trim());
                    browser.Show(this.MainWindow.MainPanel);
                    opened = true;
                }
                else if (TextInfo.Length > 0)
                {
                    Browser browser = new Browser(this.MainWindow);
                    browser.NavigateText(TextInfo);
                    browser.Show(this.MainWindow.MainPanel);
                    opened = true;
                }
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        /// <summary>
        /// No file involved: the Photo is shown first and then captures the screen.
        /// </summary>
        public bool NewPhoto()
        {
            bool opened = false;
            try
            {
                Photo photo = new Photo();
                photo.Show(this.MainWindow.MainPanel);
                photo.CaptureScreen();
                opened = true;
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        public bool NewPhoto(string Filename, bool CheckReopened)
        {
            bool opened = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return opened;
            }
            string fileName = Filename.Trim();
            // The length test catches names that were only whitespace and trim to "".
            if ((fileName.Length <= 0) || !File.Exists(fileName))
            {
                return false;
            }
            try
            {
                if (CheckReopened)
                {
                    foreach (System.Windows.Forms.Form form in this.MainWindow.MdiChildren)
                    {
                        Window window = (Window)form;
                        if ((window is Photo) && (window.Filename.ToLower() == fileName.ToLower()))
                        {
                            window.Activate();
                            return true;
                        }
                    }
                }
                Photo photo = new Photo();
                photo.Open(fileName);
                photo.Show(this.MainWindow.MainPanel);
                opened = true;
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        /// <summary>
        /// Only null is rejected; empty names are trimmed and passed on to Open.
        /// </summary>
        public bool NewDifference(string LeftFilename, string RightFilename)
        {
            bool opened = false;
            if ((LeftFilename == null) || (RightFilename == null))
            {
                return opened;
            }
            string leftFilename = LeftFilename.Trim();
            string rightFilename = RightFilename.Trim();
            try
            {
                Difference difference = new Difference();
                // Before Open runs, the comparer receives the non-empty Filename of every open
                // Window child, in MdiChildren order and without removing repeats.
                foreach (System.Windows.Forms.Form form in this.MainWindow.MdiChildren)
                {
                    if (form is Window)
                    {
                        string filename = (form as Window).Filename;
                        if (!string.IsNullOrEmpty(filename))
                        {
                            difference.AllOpenFiles.Add(filename);
                        }
                    }
                }
                difference.Open(leftFilename, rightFilename);
                difference.Show(this.MainWindow.MainPanel);
                opened = true;
            }
            catch (Exception exception)
            {
                iNotepad.Common.LogManager.WriteLog(exception.Message);
            }
            return opened;
        }

        /// <summary>
        /// A null window gives false; otherwise the window's own Save result is returned. SaveAs
        /// and Rename below follow the same pattern.
        /// </summary>
        public bool Save(Window ActiveWindow)
        {
            return ((ActiveWindow != null) && ActiveWindow.Save());
        }

        public bool SaveAs(Window ActiveWindow)
        {
            return ((ActiveWindow != null) && ActiveWindow.SaveAs());
        }

        public bool SaveAs(Editor ActiveEditor, iNotepad.Controls.DocumentType FileType)
        {
            return ((ActiveEditor != null) && ActiveEditor.SaveAs(FileType));
        }

        /// <summary>
        /// Saves in MdiChildren order and stops at the first save that returns false. Windows
        /// before it stay saved and later ones are left untouched. With no children it returns
        /// true.
        /// </summary>
        public bool SaveAll()
        {
            foreach (System.Windows.Forms.Form form in this.MainWindow.MdiChildren)
            {
                Window window = (Window)form;
                if (!window.Save())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Which overload runs is chosen by the argument's static type, Editor or RTFEditor.
        /// </summary>
        public bool SaveSelectedText(Editor ActiveEditor)
        {
            return ((ActiveEditor != null) && ActiveEditor.SaveSeletedText());
        }

        public bool SaveSelectedText(RTFEditor ActiveEditor)
        {
            return ((ActiveEditor != null) && ActiveEditor.SaveSeletedText());
        }

        public bool Rename(Window ActiveWindow, string NewFilename)
        {
            return ((ActiveWindow != null) && ActiveWindow.Rename(NewFilename));
        }

        /// <summary>
        /// A null window is ignored here and in the two print methods below.
        /// </summary>
        public void Print(Window ActiveWindow)
        {
            if (ActiveWindow != null)
            {
                ActiveWindow.Print();
            }
        }

        public void PrintPreview(Window ActiveWindow)
        {
            if (ActiveWindow != null)
            {
                ActiveWindow.PrintPreview();
            }
        }

        public void PrintSetting(Window ActiveWindow)
        {
            if (ActiveWindow != null)
            {
                ActiveWindow.PrintSetting();
            }
        }

        /// <summary>
        /// UnLoad decides whether the window may go. When it returns false, the window stays open
        /// and false is returned.
        /// </summary>
        public bool Close(Window ActiveWindow)
        {
            if (ActiveWindow == null)
            {
                return false;
            }
            bool unloaded = ActiveWindow.UnLoad();
            if (unloaded)
            {
                ActiveWindow.Close();
            }
            return unloaded;
        }

        /// <summary>
        /// The name is not trimmed here, unlike in the New* methods.
        /// </summary>
        public bool Close(string Filename)
        {
            if (string.IsNullOrEmpty(Filename))
            {
                return false;
            }
            Window windowFromFilename = this.GetWindowFromFilename(Filename);
            if (windowFromFilename == null)
            {
                return false;
            }
            // Closed as Close(Window) does, so the tab goes too.
            return this.Close(windowFromFilename);
        }

        /// <summary>
        /// Children that are not Window are skipped. It stops at the first UnLoad that returns
        /// false; windows already closed stay closed and the result is false.
        /// </summary>
        public bool CloseAll()
        {
            foreach (System.Windows.Forms.Form form in this.MainWindow.MdiChildren)
            {
                if (form is Window)
                {
                    if ((form as Window).UnLoad())
                    {
                        form.Close();
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// ActiveWindow is matched with Equals and left open. A null ActiveWindow gives false
        /// before anything closes.
        /// </summary>
        public bool CloseAllButThis(Window ActiveWindow)
        {
            if (ActiveWindow == null)
            {
                return false;
            }
            foreach (System.Windows.Forms.Form form in this.MainWindow.MdiChildren)
            {
                Window window = (Window)form;
                // Each other document is closed as Close(Window) does, so its tab goes. Unlike
                // CloseAll, every child is cast straight to Window without a type check.
                if (!window.Equals(ActiveWindow) && !this.Close(window))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the first case-insensitive match in MdiChildren order, or null when there is
        /// none. Null or empty input gives null, and the name is not trimmed.
        /// </summary>
        public Window GetWindowFromFilename(string Filename)
        {
            if (string.IsNullOrEmpty(Filename))
            {
                return null;
            }
            foreach (System.Windows.Forms.Form form in this.MainWindow.MdiChildren)
            {
                Window window = (Window)form;
                if ((window != null) && (window.Filename.ToLower() == Filename.ToLower()))
                {
                    return window;
                }
            }
            return null;
        }
    }
}
