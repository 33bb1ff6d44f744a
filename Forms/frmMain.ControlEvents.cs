using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Data;
using System.Text;
using iNotepad.Common;
using iNotepad.FindReplace;
using iNotepad.SQLServer;
using iNotepad.Forms.AddOn;
using iNotepad.Forms.Document;
using iNotepad.Forms.Other;
using iNotepad.Update;

namespace iNotepad.Forms
{
    public partial class frmMain : Form
    {
        #region Controls Events

        #region Help

        /// <summary>
        /// frmMain Help Language Chinese Menu Item Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmHelpLanguagesChinese_Click(object sender, EventArgs e)
        {
            // The language setting is saved before the user is asked. If the user cancels, or a
            // document refuses to close, the new language still applies on the next start.
            if(Config.SetValue("UILanguage", "Chinese")==true)
            {
                string msg = string.Format(ResourceHelper.GetString("SNeedRestart"), Application.ProductName);
                if (MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    ResourceHelper.Language = new System.Globalization.CultureInfo("zh-CHS");
                    // The restart runs only after every document has closed successfully.
                    // Restarting with unsaved documents would discard them.
                    if (Factory.CloseAll() == true)
                    {
                        Application.Restart();
                    }
                }
            }
        }
        /// <summary>
        /// frmMain Help Visit Homepage Menu Item Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmHelpVisitHomepage_Click(object sender, EventArgs e)
        {
            OpenURL(ResourceHelper.GetString("AHomePage"), string.Empty, true);
        }
        /// <summary>
        /// frmMain Help Contct Author Menu Item Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmHelpContactAuthor_Click(object sender, EventArgs e)
        {
            // The format receives the author address, product name and version, in that order. The
            // result is handed to the shell to open; without a mail handler the user is told.
            string emailUrl = string.Format(ResourceHelper.GetString("SEmailInfo"), 
                ResourceHelper.GetString("AAuthorEmail"), Application.ProductName, Application.ProductVersion);
            try
            {
                Process.Start(emailUrl);
            }
            catch (Exception exp)
            {
                Functions.ShowMessageInfo(exp.Message);
            }
        }
        /// <summary>
        /// frmMain Help Check Update Menu Item Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmHelpCheckUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                frmAutoUpdate update = new frmAutoUpdate();
                update.ShowDialog();
            }
            catch (Exception ex)
            {
                // Only the message is logged. The stack trace is lost, and the user sees nothing.
                LogManager.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// frmMain Help Donate Menu Item Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmHelpDonate_Click(object sender, EventArgs e)
        {
            OpenURL(ResourceHelper.GetString("ADonateURL"), string.Empty, true);
        }

        /// <summary>
        /// frmMain Help About Menu Item Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmHelpAbout_Click(object sender, EventArgs e)
        {
            // Disposing the dialog after ShowDialog frees its window handle, which a closed modal
            // form keeps.
            using (About dialog = new About(this))
            {
                dialog.ShowDialog();
            }
        }

        #endregion

        #region Edit

        /// <summary>
        /// Edit Quick Find Menu Item Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmQuickFind_Click(object sender, EventArgs e)
        {
            tsdbCommandType.Image = tsmQuickFind.Image;
            // Tag values 0 to 4 select the branch in tsbtnGo_Click: 0 find, 1 run, 2 search
            // online, 3 open URL, 4 dictionary.
            tsdbCommandType.Tag = 0;
            tscbCommand.AutoCompleteMode = AutoCompleteMode.None;
            tscbCommand.AutoCompleteSource = AutoCompleteSource.None;
        }

        /// <summary>
        /// Edit Run Command Menu Item Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmRunCommand_Click(object sender, EventArgs e)
        {
            tsdbCommandType.Image = tsmRunCommand.Image;
            tsdbCommandType.Tag = 1;
            tscbCommand.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            // Run mode suggests only from the combo's own history items.
            tscbCommand.AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        /// <summary>
        /// Edit Search Online Menu Item Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmSearchOnline_Click(object sender, EventArgs e)
        {
            tsdbCommandType.Image = tsmSearchOnline.Image;
            tsdbCommandType.Tag = 2;
            tscbCommand.AutoCompleteMode = AutoCompleteMode.None;
            tscbCommand.AutoCompleteSource = AutoCompleteSource.None;
        }

        /// <summary>
        /// Edit URL Menu Item Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmOpenURL_Click(object sender, EventArgs e)
        {
            tsdbCommandType.Image = tsmOpenURL.Image;
            tsdbCommandType.Tag = 3;
            tscbCommand.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            // URL mode suggests from the file system, URL history and recently used lists.
            tscbCommand.AutoCompleteSource = AutoCompleteSource.AllSystemSources;
        }
        /// <summary>
        /// Edit Show Dictionary Menu Item Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmShowDictionary_Click(object sender, EventArgs e)
        {
            tsdbCommandType.Image = tsmShowDictionary.Image;
            tsdbCommandType.Tag = 4;
            tscbCommand.AutoCompleteMode = AutoCompleteMode.None;
            tscbCommand.AutoCompleteSource = AutoCompleteSource.None;
        }
        #endregion

        #region Control Events

        /// <summary>
        /// frmMain Toolbar Search Combobox Key Down Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tscbCommand_KeyDown(object sender, KeyEventArgs e)
        {
            if (tsdbCommandType.Tag == null)
            {
                tsdbCommandType.Tag = "0";
            }
            // Menu handlers store Tag as an int (3), while the fallback stores the string "0".
            // Comparing Tag.ToString() lets both forms match the same case labels.
            if (tsdbCommandType.Tag.ToString() == "3")
            {
                string mySite = tscbCommand.Text;
                if (e.KeyCode == Keys.Enter)
                {
                    mySite = mySite.Trim();
                    if (e.Control && e.Shift)
                    {
                        mySite = String.Format(@"http://www.{0:s}.com.cn", mySite);
                    }
                    else if (e.Control)
                    {
                        mySite = String.Format(@"http://www.{0:s}.com", mySite);
                    }
                    else if (e.Shift)
                    {
                        mySite = String.Format(@"http://www.{0:s}.net", mySite);
                    }
                    else
                    {
                        if (!mySite.Contains(":"))
                        {
                            mySite = String.Format(@"http://{0:s}", mySite);
                        }
                    }
                    tscbCommand.Text = mySite;
                }
            }
            // Enter runs the command in every mode. For URL mode the rewritten text is already in
            // tscbCommand when tsbtnGo_Click reads it.
            if (e.KeyCode == Keys.Enter)
            {
                tsbtnGo_Click(null, null);
            }
        }

        /// <summary>
        /// frmMain Run Menu Item Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnGo_Click(object sender, EventArgs e)
        {
            if (tsdbCommandType.Tag == null)
            {
                tsdbCommandType.Tag = "0";
            }
            string text = tscbCommand.Text;
            switch (tsdbCommandType.Tag.ToString())
            {
                case "1":
                    {
                        text = text.Trim();
                        if (text.Length <= 0)
                        {
                            return;
                        }
                        // The first space splits program from arguments. "notepad a.txt b.txt"
                        // runs "notepad" with "a.txt b.txt", so a program path that contains a
                        // space is cut at that space.
                        int indexPar = text.IndexOf(" ");
                        try
                        {
                            if (indexPar < 0)
                            {
                                Process.Start(text);
                            }
                            else
                            {
                                Process.Start(text.Substring(0, indexPar).Trim(), text.Substring(indexPar).Trim());
                            }
                        }
                        catch (Exception exp)
                        {
                            // A program that cannot be started, such as a mistyped name, is
                            // reported to the user.
                            Functions.ShowMessageInfo(exp.Message);
                        }
                    }
                    break;
                case "2":
                    {
                        text = text.Trim();
                        if (text.Length > 0)
                        {
                            // Quotes and apostrophes count as separators as well as spaces.
                            // Consecutive separators give empty words, so "a  b" becomes "a++b".
                            // Each word is escaped, so "#", "&" and "+" stay part of the query.
                            string[] words = text.Split(new char[] { ' ', '\'', '\"' });
                            string googleSearch = ResourceHelper.GetString("SGoogleSearch");
                            foreach (string word in words)
                            {
                                googleSearch += Uri.EscapeDataString(word) + "+";
                            }
                            // Every word is followed by "+", so the last character is cut off. For
                            // example prefix + "foo+bar+" becomes prefix + "foo+bar".
                            OpenURL(googleSearch.Substring(0, googleSearch.Length - 1), string.Empty, true);
                        }
                        else
                        {
                            return;
                        }
                    }
                    break;
                case "3":
                    {
                        text = text.Trim();
                        if (text.IndexOf(":") < 0)
                        {
                            text = String.Format(@"http://{0:s}", text);
                        }
                        OpenURL(text, string.Empty, true);
                    }
                    break;
                case "4":
                    {
                        text = text.Trim();
                        if (text.Length > 0)
                        {
                            string dictUrl = string.Format(ResourceHelper.GetString("SShowDictionary"), Uri.EscapeDataString(text));
                            OpenURL(dictUrl, string.Empty, true);
                        }
                        else
                        {
                            return;
                        }
                    }
                    break;
                // Find mode (Tag 0 or any unknown value) searches the active editor with the
                // untrimmed text, so leading and trailing spaces are part of the search.
                default:
                    {
                        Editor active = ActiveEditor;
                        if (active != null)
                        {
                            active.FindNext(text);
                        }
                    }
                    break;
            }
            // History gets the text as it was used: trimmed in modes 1 to 4, raw in find mode.
            // Empty input in modes 1, 2 and 4 returns earlier and is never added. IndexOf matches
            // whole items with case, so "Foo" and "foo" are kept as separate entries.
            if (tscbCommand.Items.IndexOf(text) < 0)
            {
                tscbCommand.Items.Add(text);
            }
        }

        #endregion

        #region ToolBar & StatusBar Events
        /// <summary>
        /// frmMain ToolBar Normal Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbNew_Click(object sender, EventArgs e)
        {
            tsmFileNewEditor_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Open Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbOpenFile_Click(object sender, EventArgs e)
        {
            tsmFileOpenFile_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Open Project Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbOpenProject_Click(object sender, EventArgs e)
        {
            tsmFileOpenProject_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Save Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            tsmFileSave_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Save All Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSaveAll_Click(object sender, EventArgs e)
        {
            tsmFileSaveAll_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Close Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            tsmFileClose_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Close All Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbCloseAll_Click(object sender, EventArgs e)
        {
            tsmFileCloseAll_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Print Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            tsmFilePrint_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Preview Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPreview_Click(object sender, EventArgs e)
        {
            tsmFilePrintPreview_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Capture Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbCapture_Click(object sender, EventArgs e)
        {
            tsmFileCaptureScreen_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Default Open Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDefaultOpen_Click(object sender, EventArgs e)
        {
            Document.Window active = ActiveWindow;
            if (active != null)
            {
                // The file opens in the program the shell associates with its type. An unsaved
                // document has no file name and is skipped.
                if (active.Filename != null && active.Filename.Trim().Length > 0)
                {
                    Process.Start(active.Filename);
                }
            }
        }

        /// <summary>
        /// frmMain ToolBar Show In Browser Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnShowInBrowser_Click(object sender, EventArgs e)
        {
            Editor editor = ActiveEditor;
            if (editor != null)
            {
                if (editor.Filename != null && editor.Filename.Trim().Length > 0)
                {
                    OpenURL(editor.Filename, string.Empty, true);
                }
            }
        }

        /// <summary>
        /// frmMain ToolBar Show Text In Browser Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnShowTextInBrowser_Click(object sender, EventArgs e)
        {
            Editor editor = ActiveEditor;
            if (editor != null)
            {
                // A selection takes priority. Otherwise the whole document text is sent as page
                // content, with no address.
                if (!string.IsNullOrEmpty(editor.SelectedText))
                {
                    OpenURL(string.Empty, editor.SelectedText, true);
                }
                else
                {
                    OpenURL(string.Empty, editor.TextContent, true);
                }
            }
        }

        /// <summary>
        /// frmMain ToolBar Compare Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbCompareFiles_Click(object sender, EventArgs e)
        {
            tsmFileCompareFiles_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Explorer Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbExplorer_Click(object sender, EventArgs e)
        {
            tsmViewWindowsExplorer_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Favorite Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbFavorite_Click(object sender, EventArgs e)
        {
            tsmViewWindowsFavorite_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar SQL Server Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSQLServer_Click(object sender, EventArgs e)
        {
            tsmViewWindowsSQLServer_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Command Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbCommandPrompt_Click(object sender, EventArgs e)
        {
            tsmViewWindowsCommand_Click(null, null);
        }

        /// <summary>
        /// frmMain ToolBar Exit Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbExit_Click(object sender, EventArgs e)
        {
            tsmFileExit_Click(null, null);
        }

        /// <summary>
        /// frmMain StatusBar Modified Label DoubleClick Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsslModified_DoubleClick(object sender, EventArgs e)
        {
            Document.Window wnd = ActiveWindow;
            if (wnd == null || String.IsNullOrEmpty(wnd.Filename))
            {
                return;
            }
            // The shell properties dialog needs a file that exists on disk. Names of deleted or
            // never-saved files are skipped.
            if (File.Exists(wnd.Filename))
            {
                Functions.ShowProperty(Handle, wnd.Filename);
            }
        }

        /// <summary>
        /// frmMain StatusBar Position Label DoubleClick Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsslPosition_DoubleClick(object sender, EventArgs e)
        {
            Editor editor = ActiveEditor;
            if (editor != null)
            {
                editor.Goto();
            }
        }

        /// <summary>
        /// frmMain StatusBar DateTime Label DoubleClick Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsslDate_DoubleClick(object sender, EventArgs e)
        {
            // This opens the Windows Date and Time control panel.
            Process.Start("rundll32.exe", "shell32.dll,Control_RunDLL timedate.cpl");
        }

        /// <summary>
        /// frmMain StatusBar Encoding Menu Item Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmEncoding_Click(object sender, EventArgs e)
        {
            // Each encoding menu item carries the encoding name in its Tag. Items without a Tag
            // are ignored.
            if (sender == null || !(sender is ToolStripMenuItem) || ActiveEditor == null)
            {
                return;
            }
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            if (tsi == null || tsi.Tag == null)
            {
                return;
            }
            try
            {
                // An unknown or unsupported name makes GetEncoding throw. The editor then falls
                // back to Encoding.Default, the system ANSI code page, and the label shows the
                // encoding actually in effect.
                ActiveEditor.Encoding = Encoding.GetEncoding(tsi.Tag.ToString().Trim());
            }
            catch
            {
                ActiveEditor.Encoding = Encoding.Default;
            }
            tsddbEncoding.Text = ActiveEditor.Encoding.EncodingName;
        }

        #endregion

        #region Document Window Events

        /// <summary>
        /// frmMain Window Tab Context DropDown Menu Opening Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void cmsTabMenu_Opening(object sender, CancelEventArgs e)
        {
            // The tab context menu opens only for document windows. Tool panes such as Output or
            // the SQL Server view cancel it.
            e.Cancel = !(dkpClient.ActiveContent is Document.Window);
        }

        #region Code Editor

        /// <summary>
        /// frmMain Text Editor Window Closed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowFormClosed(object sender, FormClosedEventArgs e)
        {
            // Only windows closed by the user go into the closed-files list. Windows closed while
            // the application shuts down are not recorded.
            if (e.CloseReason.Equals(CloseReason.UserClosing))
            {
                if (sender != null && sender is Document.Window)
                {
                    string filename = (sender as Document.Window).Filename;
                    if (!String.IsNullOrEmpty(filename))
                    {
                        string titlePrefix = ResourceHelper.GetString("SDocumentTitle");
                        // Only the first two characters of the untitled-document title are
                        // compared. Any path starting with those two characters is also left out
                        // of the list.
                        if(titlePrefix.Length > 2)
                        {
                            titlePrefix = titlePrefix.Substring(0, 2);
                        }
                        if (!String.IsNullOrEmpty(filename) && !filename.StartsWith(titlePrefix))
                        {
                            bool flagExists = false;
                            foreach (ToolStripItem tsi in tsmFileClosedFiles.DropDownItems)
                            {
                                // Duplicates are found by full path, ignoring case. A file closed
                                // twice keeps its original place instead of moving to the top.
                                if (tsi.Tag != null && String.Compare(tsi.Tag.ToString(), filename, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    flagExists = true;
                                    break;
                                }
                            }
                            if (!flagExists)
                            {
                                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                                tsmi.Text = Path.GetFileName(filename);
                                tsmi.Tag = filename;
                                tsmi.Click += tsmFileClosedFiles_Click;
                                try
                                {
                                    // The newest closed file goes to the top. If the insert fails,
                                    // the menu items stay in their previous enabled state.
                                    tsmFileClosedFiles.DropDownItems.Insert(0, tsmi);
                                    tsmFileClosedFiles.Enabled = true;
                                    tsmFileClosedFilesOpenAll.Enabled = true;
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// frmMain Text Editor ModifiedChanged Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditorModifiedChanged(object sender, EventArgs e)
        {
            SetModifyState();
        }

        /// <summary>
        /// frmMain Text Editor SelectionChanged Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditorSelectionChanged(object sender, EventArgs e)
        {
            SetSelectionState();
        }

        /// <summary>
        /// frmMain Text Editor FileSaved Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditorFileSaved(object sender, EventArgs e)
        {
            SetModifyState();
            Document.Window window = ActiveWindow;
            if (window != null)
            {
                if (!string.IsNullOrEmpty(window.Filename))
                {
                    // After a save, the date label shows the file's last-write time. It does not
                    // show the time of the click.
                    if (File.Exists(window.Filename))
                    {
                        tsslDate.Text = File.GetLastWriteTime(window.Filename).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// frmMain Text Editor CaretChanged Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditorCaretChanged(object sender, EventArgs e)
        {
            SetCaretState();
        }

        #endregion

        #region RTF Editor

        /// <summary>
        /// frmMain Rich Text Format Editor ModifiedChanged Event
        /// </summary>
        /// <param name="sender">-</param>
        /// <param name="e">-</param>
        private void RTFEditorModifiedChanged(object sender, EventArgs e)
        {
            SetModifyState();
        }

        /// <summary>
        /// frmMain Rich Text Format Editor SelectionChanged Event
        /// </summary>
        /// <param name="sender">-</param>
        /// <param name="e">-</param>
        private void RTFEditorSelectionChanged(object sender, EventArgs e)
        {
            SetSelectionState();
        }

        /// <summary>
        /// frmMain Rich Text Format Editor FileSaved Event
        /// </summary>
        /// <param name="sender">-</param>
        /// <param name="e">-</param>
        private void RTFEditorFileSaved(object sender, EventArgs e)
        {
            SetModifyState();
            Document.Window window = ActiveWindow;
            if (window != null)
            {
                if (!string.IsNullOrEmpty(window.Filename))
                {
                    if (File.Exists(window.Filename))
                    {
                        tsslDate.Text = File.GetLastWriteTime(window.Filename).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// frmMain Rich Text Format Editor CaretChanged Event
        /// </summary>
        /// <param name="sender">-</param>
        /// <param name="e">-</param>
        private void RTFEditorCaretChanged(object sender, EventArgs e)
        {
            SetCaretState();
        }

        #endregion

        #region Code Browser
        /// <summary>
        /// frmMain Browser Document Completed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrowserDocumentCompleted(object sender, EventArgs e)
        {
            tspbProcess.Visible = false;
        }

        /// <summary>
        /// frmMain Browser Progress Changed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrowserProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            // The bar hides once progress reaches its maximum. Maximum is set before Value,
            // because Value outside the current range throws; so the -1 a finished load reports,
            // and progress above the maximum, are kept to the range.
            tspbProcess.Visible = e.CurrentProgress < e.MaximumProgress;
            tspbProcess.Maximum = (int)e.MaximumProgress;
            tspbProcess.Value = (int)Math.Min(Math.Max(e.CurrentProgress, 0), e.MaximumProgress);
        }

        /// <summary>
        /// frmMain Browser Status Text Changed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrowserStatusTextChanged(object sender, EventArgs e)
        {
            if (sender == null || !(sender is WebBrowser))
            {
                return;
            }
            tsslTip.Text = (sender as WebBrowser).StatusText;
        }
        #endregion

        #region FileView

        /// <summary>
        /// frmMain Explorer Open In Editor Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Explorer_OpenInEditor(object sender, InfoEventArgs e)
        {
            if (e == null || e.Info == null)
            {
                return;
            }
            string fn = e.Info.ToString();
            if (File.Exists(fn))
            {
                OpenFile(fn);
            }
            else if (Directory.Exists(fn))
            {
                OpenURL("file://" + fn.Replace(@"\", "/"), string.Empty, true);
            }
        }

        /// <summary>
        /// frmMain Project Node MouseDoubleClick Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Project_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node == null || e.Node.Tag == null)
            {
                return;
            }
            string fn = e.Node.Tag.ToString().Trim();
            if (System.IO.File.Exists(fn))
            {
                OpenFile(fn);
            }
        }

        /// <summary>
        /// frmMain Favorite View Node MouseDoubleClick Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FavoriteView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node == null || e.Node.Tag == null)
            {
                return;
            }
            string fn = e.Node.Tag.ToString().Trim();
            if (System.IO.File.Exists(fn))
            {
                OpenFile(fn);
            }
            else
            {
                if (!string.IsNullOrEmpty(fn))
                {
                    // A favourite whose tag starts with "#" holds literal content. The rest of the
                    // tag is shown as text, not loaded as an address.
                    if (fn.StartsWith("#"))
                    {
                        OpenURL(string.Empty, fn.Substring(1), true);
                    }
                    else
                    {
                        // Anything that is not an existing file is treated as an address.
                        OpenURL(fn, string.Empty, true);
                    }
                }
            }
        }

        /// <summary>
        /// frmMain SQL Server Execute Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SQLServer_ExecuteSQLClick(object sender, EventArgs e)
        {
            Document.Window Window = ActiveWindow;
            if (Window == null)
            {
                return;
            }
            string sqlScript = string.Empty;
            // A selection takes priority over the whole text. Window types other than the two
            // editors do nothing.
            if (Window is Editor)
            {
                if ((Window as Editor).SelectedText.Length > 0)
                {
                    sqlScript = (Window as Editor).SelectedText;
                }
                else
                {
                    sqlScript = (Window as Editor).TextContent;
                }
            }
            else if (Window is RTFEditor)
            {
                if ((Window as RTFEditor).SelectedText.Length > 0)
                {
                    sqlScript = (Window as RTFEditor).SelectedText;
                }
                else
                {
                    sqlScript = (Window as RTFEditor).TextContent;
                }
            }
            else
            {
                return;
            }
            DataSet dst = null;
            string returnValue = string.Empty;
            try
            {
                AddOn.SQLServer server = AddOn.SQLServer.ShowSingleInstance(dkpClient);
                if (server != null)
                {
                    server.ExecuteSQL(sqlScript, out dst, out returnValue);
                    // A result with at least one table goes to the data grid docked at the bottom.
                    // Otherwise the returned message goes to the Output pane under the SQL Server
                    // filter.
                    if (dst != null && dst.Tables.Count > 0)
                    {
                        AddOn.DataView view = AddOn.DataView.ShowSingleInstance(dkpClient);
                        if (view != null)
                        {
                            view.ShowDataSet(dst);
                            view.Show(dkpClient, DockState.DockBottom);
                        }
                    }
                    else
                    {
                        iNotepad.Forms.AddOn.Output.ShowSingleInstance(dkpClient);
                        iNotepad.Forms.AddOn.Output.AddText(returnValue, ResourceHelper.GetString("FSQLServer"));
                    }
                }
            }
            catch (Exception Ex)
            {
                // Execution errors are reported in the Output pane, not shown in a dialog.
                iNotepad.Forms.AddOn.Output.ShowSingleInstance(dkpClient);
                iNotepad.Forms.AddOn.Output.AddText(Ex.Message, ResourceHelper.GetString("FSQLServer"));
            }
        }

        /// <summary>
        /// frmMain SQL Server Script Exported Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SQLServer_ScriptExported(object sender, ScriptExportedEventArgs e)
        {
            Editor editor = ActiveEditor;
            // A new editor is created when no editor is active, when the active one has a file
            // name, or when the target is NewWindow. Exported script is therefore only appended to an
            // unnamed editor and never to a file on disk.
            if (editor == null || !String.IsNullOrEmpty(editor.Filename) || e.Target == ExportDataTarget.NewWindow)
            {
                if (!Factory.NewEditor())
                {
                    return;
                }
                editor = ActiveEditor;
                if (editor == null)
                {
                    return;
                }
                // Each handler is removed before it is added, so it stays attached exactly once.
                // Removing a handler that was never attached does nothing. Two delegates built
                // from the same method on the same instance compare equal, so the removal finds
                // the earlier one.
                editor.EditorModifiedChanged -= new EventHandler(EditorModifiedChanged);
                editor.EditorModifiedChanged += new EventHandler(EditorModifiedChanged);
                editor.EditorSelectionChanged -= new EventHandler(EditorSelectionChanged);
                editor.EditorSelectionChanged += new EventHandler(EditorSelectionChanged);
                editor.EditorFileSaved -= new EventHandler(EditorFileSaved);
                editor.EditorFileSaved += new EventHandler(EditorFileSaved);
                editor.EditorCaretChanged -= new EventHandler(EditorCaretChanged);
                editor.EditorCaretChanged += new EventHandler(EditorCaretChanged);
                editor.FormClosed -= new FormClosedEventHandler(WindowFormClosed);
                editor.FormClosed += new FormClosedEventHandler(WindowFormClosed);
            }
            if (e.Script.Length > 0)
            {
                editor.AddText(e.Script);
                // Highlighting switches to SQL only when script text was added. A message-only
                // export leaves the editor's mode as it was.
                editor.SetHighlighting("SQL");
            }
            if (e.Message.Length > 0)
            {
                if (!Forms.AddOn.Output.IsCreated)
                {
                    iNotepad.Forms.AddOn.Output.ShowSingleInstance(dkpClient);
                }
                iNotepad.Forms.AddOn.Output.AddText(e.Message, ResourceHelper.GetString("FSQLServer"));
            }
        }

        #endregion

        #region Output
        /// <summary>
        /// frmMain Dock Panel Content Added Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dkpClient_ContentAdded(object sender, DockContentEventArgs e)
        {
            // Output is hooked here, whichever command creates it, and only once, so a result
            // opens once per double-click.
            if (e.Content is Output)
            {
                (e.Content as Output).OpenInEditor -= new InfoEventHandler(Output_OpenInEditor);
                (e.Content as Output).OpenInEditor += new InfoEventHandler(Output_OpenInEditor);
            }
        }
        /// <summary>
        /// frmMain Output OpenInEditor Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Output_OpenInEditor(object sender, InfoEventArgs e)
        {
            if (e != null && e.Info != null)
            {
                FindTextInfo info = e.Info as FindTextInfo;
                // Info must be a FindTextInfo. The editor opens at its Row and Column with its
                // Keyword, and the result becomes ActiveEditor, which is wired up below.
                Factory.NewEditor(info.Filename, true, info.Row, info.Column, info.Keyword);
                Editor editor = ActiveEditor;
                if (editor != null)
                {
                    editor.EditorModifiedChanged -= new EventHandler(EditorModifiedChanged);
                    editor.EditorModifiedChanged += new EventHandler(EditorModifiedChanged);
                    editor.EditorSelectionChanged -= new EventHandler(EditorSelectionChanged);
                    editor.EditorSelectionChanged += new EventHandler(EditorSelectionChanged);
                    editor.EditorFileSaved -= new EventHandler(EditorFileSaved);
                    editor.EditorFileSaved += new EventHandler(EditorFileSaved);
                    editor.EditorCaretChanged -= new EventHandler(EditorCaretChanged);
                    editor.EditorCaretChanged += new EventHandler(EditorCaretChanged);
                    editor.FormClosed -= new FormClosedEventHandler(WindowFormClosed);
                    editor.FormClosed += new FormClosedEventHandler(WindowFormClosed);
                }
            }
        }

        #endregion

        #region Tools

        /// <summary>
        /// frmMain Video Player Play Finished Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VideoPlayer_PlayFinished(object sender, InfoEventArgs e)
        {

        }

        #endregion

        #region Find & Replace

        /// <summary>
        /// frmMain FindReplace Start Find Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindReplaceStart(object sender, InfoEventArgs e)
        {
            if (e != null && e.Info != null)
            {
                // The Output pane is created on first need; its OpenInEditor is hooked when it is
                // added to the dock panel (dkpClient_ContentAdded).
                if (!Forms.AddOn.Output.IsCreated)
                {
                    Forms.AddOn.Output.ShowSingleInstance(dkpClient);
                }
                string filterName = ResourceHelper.GetString("SFindResults");
                // A new search clears the previous find results first. Later found, replaced and
                // finished events only append.
                Forms.AddOn.Output.ClearText(filterName);
                Forms.AddOn.Output.AddText(e.Info.ToString(), filterName);
            }
        }
        /// <summary>
        /// frmMain FindReplace Found Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextFound(object sender, InfoEventArgs e)
        {
            if (e != null && e.Info != null)
            {
                if (!Forms.AddOn.Output.IsCreated)
                {
                    Forms.AddOn.Output.ShowSingleInstance(dkpClient);
                }
                FindTextInfo info = e.Info as FindTextInfo;
                string filterName = ResourceHelper.GetString("SFindResults");
                // Columns are tab-separated: file, row, column, text. Row is printed one-based, so
                // a stored Row of 0 shows as 1.
                string details = String.Format("{0}\t{1:d}\t{2:d}\t{3}", info.Filename, info.Row + 1, info.Column, info.Text);
                Forms.AddOn.Output.AddText(details, filterName);
                // FindWhat is set from each result's keyword, so it always holds the keyword of
                // the last result added.
                Forms.AddOn.Output.FindWhat = info.Keyword;
            }
        }
        /// <summary>
        /// frmMain FindReplace Replaced Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextReplaced(object sender, InfoEventArgs e)
        {
            if (e != null && e.Info != null)
            {
                if (!Forms.AddOn.Output.IsCreated)
                {
                    Forms.AddOn.Output.ShowSingleInstance(dkpClient);
                }
                FindTextInfo info = e.Info as FindTextInfo;
                string filterName = ResourceHelper.GetString("SFindResults");
                // Row is printed one-based, as for found results.
                string details = String.Format("{0}\t{1:d}\t{2:d}\t{3}", info.Filename, info.Row + 1, info.Column, info.Text);
                Forms.AddOn.Output.AddText(details, filterName);
                Forms.AddOn.Output.FindWhat = info.Keyword;
            }
        }
        /// <summary>
        /// frmMain FindReplace Finished Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindReplaceFinished(object sender, InfoEventArgs e)
        {
            if (e != null && e.Info != null)
            {
                if (!Forms.AddOn.Output.IsCreated)
                {
                    Forms.AddOn.Output.ShowSingleInstance(dkpClient);
                }
                string filterName = ResourceHelper.GetString("SFindResults");
                Forms.AddOn.Output.AddText(e.Info.ToString(), filterName);
            }
        }

        #endregion

        #endregion

        #endregion

        #region 系统功用函数

        /// <summary>
        /// 接收到第二个应用实例发出的以单路径为参数的消息（无窗体情况）
        /// </summary>
        /// <param name="m"></param>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case Win32.WM_COPYDATA:
                    Win32.COPYDATASTRUCT cds = (Win32.COPYDATASTRUCT)m.GetLParam(typeof(Win32.COPYDATASTRUCT));
                    string strArgs = cds.lpData;
                    // The payload is split on double quotes and empty pieces are dropped. So
                    // "\"C:\a.txt\" \"C:\b.txt\"" yields "C:\a.txt", " " and "C:\b.txt". The blank
                    // piece trims to empty and fails File.Exists, so only existing files are
                    // opened. An unquoted list such as C:\a.txt C:\b.txt stays one piece and opens
                    // nothing unless that whole string is a file.
                    string[] filenames = strArgs.Split("\"".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string filename in filenames)
                    {
                        if (File.Exists(filename.Trim()))
                        {
                            OpenFile(filename.Trim());
                        }
                    }
                    // A minimized window is restored to Maximized, not to Normal, before it is
                    // brought to the front.
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        this.WindowState = FormWindowState.Maximized;
                    }
                    this.BringToFront();
                    break;
                // Each handled message is consumed here and never reaches base.DefWndProc. Message
                // 1026 always opens a new editor. 1027 to 1030 act only when the matching File
                // menu item is enabled, so they follow the same rules as the menu.
                case 1026:
                    tsmFileNewEditor_Click(null, null);
                    break;
                case 1027:
                    {
                        if (tsmFileSave.Enabled)
                        {
                            tsmFileSave_Click(null, null);
                        }
                    }
                    break;
                case 1028:
                    if (tsmFileSaveAll.Enabled)
                    {
                        tsmFileSaveAll_Click(null, null);
                    }
                    break;
                case 1029:
                    if (tsmFileClose.Enabled)
                    {
                        tsmFileClose_Click(null, null);
                    }
                    break;
                case 1030:
                    if (tsmFileCloseAll.Enabled)
                    {
                        tsmFileCloseAll_Click(null, null);
                    }
                    break;
                // Every message not listed above must still reach the base class, or default
                // window behaviour is lost.
                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components; disposing it releases them along
            // with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
