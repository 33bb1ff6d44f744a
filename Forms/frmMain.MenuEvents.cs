/*
 * Handles the main window's menu commands for files, editing, search, views, favorites, external
 * tools, window navigation and help. Most handlers take the active child (ActiveWindow,
 * ActiveEditor, ActiveRTFEditor or ActiveBrowser) and either call a method on it or pass it to
 * Factory, and do nothing when no suitable child is active. Edit and search commands try the plain
 * Editor first and fall back to the RTF editor. Docked panes such as Project, Explorer, Favorite,
 * SQLServer and Output are single instances on dkpClient, and their events are wired to this
 * form's handlers with a remove-then-add pattern so that each handler is attached once, however
 * often the menu is used. Handlers that work directly on the file behind a window first check
 * File.Exists, so windows without a file on disk are skipped or handled another way.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using iNotepad.Addin;
using iNotepad.Common;
using iNotepad.FindReplace;
using iNotepad.Forms.AddOn;
using iNotepad.Forms.Document;
using iNotepad.Forms.Tools;
using iNotepad.Setting;
using iNotepad.Setting.Tools;
using iNotepad.Command;
using iNotepad.SQLServer;
using Window = iNotepad.Forms.Document.Window;
using SHDocVw;
using WeifenLuo.WinFormsUI.Docking;

namespace iNotepad.Forms
{
    public partial class frmMain : Form
    {
        #region File

        /// <summary>
        /// Creates a plain-text editor through Factory, then reads ActiveEditor and wires its
        /// modified, selection, save, caret and close events to this form. Each -= before += does
        /// nothing when the handler is absent and otherwise stops the same handler being attached
        /// twice, so every event reaches each handler once. If ActiveEditor is null after creation,
        /// nothing is wired.
        /// </summary>
        private void tsmFileNewEditor_Click(object sender, EventArgs e)
        {
            Factory.NewEditor();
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

        /// <summary>
        /// Same pattern as tsmFileNewEditor_Click, but for RTF editors and with the RTF-specific
        /// handlers; no caret event is wired here.
        /// </summary>
        private void tsmFileNewRTFEditor_Click(object sender, EventArgs e)
        {
            Factory.NewRTFEditor();
            RTFEditor editor = ActiveRTFEditor;
            if (editor != null)
            {
                editor.EditorModifiedChanged -= new EventHandler(RTFEditorModifiedChanged);
                editor.EditorModifiedChanged += new EventHandler(RTFEditorModifiedChanged);
                editor.EditorSelectionChanged -= new EventHandler(RTFEditorSelectionChanged);
                editor.EditorSelectionChanged += new EventHandler(RTFEditorSelectionChanged);
                editor.EditorFileSaved -= new EventHandler(RTFEditorFileSaved);
                editor.EditorFileSaved += new EventHandler(RTFEditorFileSaved);
                editor.FormClosed -= new FormClosedEventHandler(WindowFormClosed);
                editor.FormClosed += new FormClosedEventHandler(WindowFormClosed);
            }
        }

        /// <summary>
        /// Opens a browser window with an empty URL and the localized blank-page caption from
        /// resources.
        /// </summary>
        private void tsmFileNewBrowser_Click(object sender, EventArgs e)
        {
            OpenURL(string.Empty, ResourceHelper.GetString("SBlankBrowserText"), false);
        }

        /// <summary>
        /// An empty or null result from the open dialog opens nothing. Any exception from the
        /// dialog or from OpenFile is written to the log and is not shown to the user.
        /// </summary>
        private void tsmFileOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                string s = Functions.GetOpenFilename("All Files (*.*)|*.*|Text Files (*.txt)|*.txt");
                if (!string.IsNullOrEmpty(s))
                {
                    OpenFile(s);
                }
            }
            catch (Exception exp)
            {
                LogManager.WriteLog(exp.Message);
            }
        }

        private void tsmFileOpenProject_Click(object sender, EventArgs e)
        {
            try
            {
                string sProjectFilter = ResourceHelper.GetString("SProjectFilter");

                string s = Functions.GetOpenFilename(sProjectFilter);
                if (!string.IsNullOrEmpty(s))
                {
                    #region OpenProject
                    // The Project pane is created and its double-click event wired only on first
                    // use; later opens reuse the existing pane and its wiring. Project.OpenProject
                    // runs in either case.
                    if (!Project.IsCreated)
                    {
                        Project project = Project.ShowSingleInstance(dkpClient);
                        project.NodeMouseDoubleClick -= new TreeNodeMouseClickEventHandler(Project_NodeMouseDoubleClick);
                        project.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(Project_NodeMouseDoubleClick);
                    }
                    Project.OpenProject(s);
                    #endregion
                }
            }
            catch (Exception exp)
            {
                // Failures while opening a project are only logged, as OpenFile failures are
                // above.
                LogManager.WriteLog(exp.Message);
            }
        }

        private void tsmFileSave_Click(object sender, EventArgs e)
        {
            Factory.Save(ActiveWindow);
        }

        private void tsmFileSaveAs_Click(object sender, EventArgs e)
        {
            Factory.SaveAs(ActiveWindow);
        }

        private void tsmFileSaveAll_Click(object sender, EventArgs e)
        {
            Factory.SaveAll();
        }

        private void tsmFileClose_Click(object sender, EventArgs e)
        {
            Factory.Close(ActiveWindow);
            // SetOpenOrCloseState runs after the close, so it works on the windows that remain.
            SetOpenOrCloseState();
        }

        private void tsmFileCloseAll_Click(object sender, EventArgs e)
        {
            Factory.CloseAll();
            SetOpenOrCloseState();
        }

        private void tsmFileCloseAllButThis_Click(object sender, EventArgs e)
        {
            Factory.CloseAllButThis(ActiveWindow);
        }

        /// <summary>
        /// Handles one entry of the recently closed list, whose Tag holds a path or address. Text
        /// that names an existing file is opened through OpenFile, and any other non-empty text is
        /// handed to OpenURL instead. Senders that are not menu items, or items without a Tag, are
        /// ignored.
        /// </summary>
        private void tsmFileClosedFiles_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmiSender = sender as ToolStripMenuItem;
            if (tsmiSender == null || tsmiSender.Tag == null)
            {
                return;
            }
            // Surrounding spaces are removed before the checks, so a Tag of " C:\a.txt " is tested
            // and opened as "C:\a.txt".
            string ss = tsmiSender.Tag.ToString().Trim();
            if (File.Exists(ss))
            {
                OpenFile(ss);
            }
            else
            {              
                if (!string.IsNullOrEmpty(ss))
                {
                    OpenURL(ss, string.Empty, true); 
                }
            }
        }

        /// <summary>
        /// Replays each tagged entry through tsmFileClosedFiles_Click, passing the entry as sender;
        /// entries with a null Tag are skipped, and the null EventArgs is never read.
        /// </summary>
        private void tsmFileClosedFilesOpenAll_Click(object sender, EventArgs e)
        {
            // Counting down means that entries removed at or after the current index during the
            // loop do not shift the indices still to be visited.
            for (int i = tsmFileClosedFiles.DropDownItems.Count - 1; i >= 0 ; i--)
            {
                if (tsmFileClosedFiles.DropDownItems[i].Tag != null)
                {
                    tsmFileClosedFiles_Click(tsmFileClosedFiles.DropDownItems[i] as ToolStripMenuItem, null);
                }
            }
        }

        private void tsmFileCompareFiles_Click(object sender, EventArgs e)
        {
            Factory.NewDifference(string.Empty, string.Empty);
        }

        private void tsmFileCaptureScreen_Click(object sender, EventArgs e)
        {
            Factory.NewPhoto();
        }

        private void tsmFileActionLocate_Click(object sender, EventArgs e)
        {
            Window window = ActiveMdiChild as Window;
            if (window != null && File.Exists(window.Filename))
            {
                // Explorer's /Select switch opens the containing folder with the file selected;
                // the path is quoted so that spaces in it survive. A window whose Filename is not
                // an existing file does nothing.
                System.Diagnostics.Process.Start(@"Explorer.exe", String.Format("/Select,\"{0}\"", window.Filename));
            }
        }

        private void tsmFileActionToggleReadOnly_Click(object sender, EventArgs e)
        {
            Window window = ActiveMdiChild as Window;
            // Windows whose Filename does not name an existing file, such as documents never
            // saved, are skipped.
            if (window != null && File.Exists(window.Filename))
            {
                FileAttributes attr = File.GetAttributes(window.Filename);
                // Only the read-only bit is flipped; the other attributes are kept.
                if ((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    File.SetAttributes(window.Filename, attr & ~FileAttributes.ReadOnly);
                else
                    File.SetAttributes(window.Filename, attr | FileAttributes.ReadOnly);
            }
        }

        /// <summary>
        /// Rename works on the saved file: the window is saved first, and the dialog opens only if
        /// Save returns true and the file then exists. The dialog gets just the name part, e.g.
        /// "notes.txt" from "C:\Docs\notes.txt", and Factory.Rename receives dlg.NewFilename.
        /// </summary>
        private void tsmFileActionRename_Click(object sender, EventArgs e)
        {
            Window window = ActiveMdiChild as Window;
            if (window != null)
            {
                if (window.Save())
                {
                    string sFilename = window.Filename.Trim();
                    if (File.Exists(sFilename))
                    {
                        using (frmRename dlg = new frmRename())
                        {
                            dlg.OldFilename = Path.GetFileName(sFilename);
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                Factory.Rename(window, dlg.NewFilename);
                            }
                        }

                    }
                }

            }
        }

        private void tsmFileActionDelete_Click(object sender, EventArgs e)
        {
            Window window = ActiveWindow;
            if (window != null)
            {
                if (!String.IsNullOrEmpty(window.Filename))
                {
                    string sFilename = window.Filename.Trim();
                    if (File.Exists(sFilename))
                    {
                        // Anything but OK returns before the window or the file is touched.
                        if (MessageBox.Show(ResourceHelper.GetString("SDeleteFileConfirm"), Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                        {
                            return;
                        }
                        try
                        {
                            // The file is removed only if UnLoad returns true, so a window that
                            // does not unload keeps its file on disk.
                            if (window.UnLoad())
                            {
                                // Resetting the attributes to Normal clears a read-only flag,
                                // which File.Delete would otherwise reject with an exception.
                                File.SetAttributes(sFilename, FileAttributes.Normal);
                                File.Delete(sFilename);
                            }
                        }
                        catch (Exception exp)
                        {
                            // Errors from UnLoad, SetAttributes or Delete are shown in a message
                            // rather than logged.
                            Functions.ShowMessageInfo(exp.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the chosen file's content into the active plain editor; RTF editors are not
        /// handled here. File.Exists is false for an empty or null name, so an empty dialog result
        /// inserts nothing.
        /// </summary>
        private void tsmFileActionInsertAsText_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                string sFilename = Functions.GetOpenFilename();
                if (File.Exists(sFilename))
                {
                    window.InsertFile(sFilename);
                }
            }
        }

        /// <summary>
        /// Builds a mail from the active window. For a file on disk the subject is its name and the
        /// body is its full text, read with Encoding.Default, the system's default code page;
        /// otherwise both subject and body are the Filename string. Windows with an empty Filename
        /// send nothing.
        /// </summary>
        private void tsmFileActionSendMail_Click(object sender, EventArgs e)
        {
            Window window = ActiveWindow;
            if (window != null)
            {
                if (window.Filename.Length > 0)
                {
                    MapiUI mail = new MapiUI();
                    if (File.Exists(window.Filename))
                    {
                        mail.Subject = Path.GetFileName(window.Filename);
                        mail.Body = File.ReadAllText(window.Filename, System.Text.Encoding.Default);
                    }
                    else
                    {
                        mail.Subject = window.Filename;
                        mail.Body = window.Filename;
                    }
                    try
                    {
                        // Mail errors are shown to the user, as delete errors are.
                        mail.uploadDocumentAsy();
                    }
                    catch (Exception exp)
                    {
                        Functions.ShowMessageInfo(exp.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the file as a compressed attachment when it exists on disk, falling back to the
        /// uncompressed file when zipping does not produce the archive.
        /// </summary>
        private void tsmFileActionSendMailAsAttachment_Click(object sender, EventArgs e)
        {
            Window window = ActiveWindow;
            if (window != null)
            {
                if (window.Filename.Length > 0)
                {
                    MapiUI mail = new MapiUI();
                    if (File.Exists(window.Filename))
                    {
                        // The archive goes into the temp folder under the source's own name plus
                        // ".zip", e.g. notes.txt becomes notes.txt.zip.
                        string sAttachment = Path.GetTempPath() + "\\" + Path.GetFileName(window.Filename)+ ".zip";
                        try
                        {
                            System.Collections.ArrayList fnames = new System.Collections.ArrayList();

                            fnames.Add(window.Filename);
                            Zipper zipper = new Zipper();
                            zipper.FileNamesToZIP = fnames;
                            zipper.FileNameZipped = sAttachment;
                            zipper.ZipFiles();
                        }
                        catch
                        {
                            // A zip failure empties sAttachment, so the File.Exists check below is
                            // false and the original file is attached instead.
                            sAttachment = string.Empty;
                        }
                        if (File.Exists(sAttachment))
                        {
                            mail.Subject = Path.GetFileName(window.Filename);
                            mail.Attachment = sAttachment;
                        }
                        else
                        {
                            mail.Subject = Path.GetFileName(window.Filename);
                            mail.Attachment = window.Filename;                        
                        }
                    }
                    else
                    {
                        // Without a file on disk there is no attachment; the subject and body
                        // carry the Filename string, as in the plain Send Mail command.
                        mail.Subject = window.Filename;
                        mail.Body = window.Filename;
                    }
                    try
                    {
                        mail.uploadDocumentAsy();
                    }
                    catch (Exception exp)
                    {
                        Functions.ShowMessageInfo(exp.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Move To and Copy To act only on a plain Editor whose Filename names an existing file; a
        /// blank or all-space Filename is rejected by the trimmed length check first.
        /// </summary>
        private void tsmFileActionMoveTo_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                if (window.Filename.Trim().Length > 0)
                {
                    string sFilename = window.Filename;
                    if (File.Exists(sFilename))
                    {
                        // The folder is asked for first, so a cancelled picker leaves the editor
                        // open. The editor is unloaded before the copy so the file is closed. If
                        // UnLoad returns false, nothing is moved.
                        string sFilePath = Functions.GetFilePath();
                        // The target is the chosen folder, a separator and the source's file name,
                        // e.g. D:\Backup with notes.txt gives D:\Backup\notes.txt.
                        if (Directory.Exists(sFilePath))
                        {
                            if (window.UnLoad())
                            {
                                try
                                {
                                    // File.Copy without overwrite throws if the target folder already
                                    // holds a file of that name. In that case the delete below is
                                    // never reached, so the source survives and the error is shown.
                                    File.Copy(sFilename, sFilePath + Path.DirectorySeparatorChar + Path.GetFileName(sFilename));
                                    File.Delete(sFilename);
                                }
                                catch (Exception exp)
                                {
                                    Functions.ShowMessageInfo(exp.Message);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void tsmFileActionCopyTo_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                if (window.Filename.Trim().Length > 0)
                {
                    string sFilename = window.Filename;
                    if (File.Exists(sFilename))
                    {
                        // The document is saved first, so that the copy matches the editor, and
                        // stays open since this is only a copy.
                        if (window.Save())
                        {
                            string sFilePath = Functions.GetFilePath();
                            // Directory.Exists is false for an empty path, so an empty result from
                            // the folder picker copies nothing.
                            if (Directory.Exists(sFilePath))
                            {
                                try
                                {
                                    // As in Move To, a file of that name in the target folder is
                                    // kept and the error is shown.
                                    File.Copy(sFilename, sFilePath + Path.DirectorySeparatorChar + Path.GetFileName(sFilename));
                                }
                                catch (Exception exp)
                                {
                                    Functions.ShowMessageInfo(exp.Message);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void tsmFilePrintPreview_Click(object sender, EventArgs e)
        {
            // Print preview, print and print setup all forward to the active window, so each
            // window type supplies its own behavior; with no active window they do nothing.
            Window window = ActiveWindow;
            if (window != null)
            {
                window.PrintPreview();
            }
        }

        private void tsmFilePrint_Click(object sender, EventArgs e)
        {
            Window window = ActiveWindow;
            if (window != null)
            {
                window.Print();
            }
        }

        private void tsmFilePrintSetting_Click(object sender, EventArgs e)
        {
            Window window = ActiveWindow;
            if (window != null)
            {
                window.PrintSetting();
            }
        }

        private void tsmFileExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion        

        #region Edit

        private void tsmEditUndo_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                // Undo and Redo fall back to the RTF editor when no plain editor is active, as do
                // the other edit and search commands below.
                window.Undo();
            }
            else
            {
                RTFEditor rtfwindow = ActiveRTFEditor;
                if (rtfwindow != null)
                {
                    rtfwindow.Undo();
                }
            }
        }

        private void tsmEditRedo_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                window.Redo();
            }
            else
            {
                RTFEditor rtfwindow = ActiveRTFEditor;
                if (rtfwindow != null)
                {
                    rtfwindow.Redo();
                }
            }
        }

        private void tsmEditCut_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                window.Cut();
            }
            else if (ActiveRTFEditor != null)
            {
                ActiveRTFEditor.Cut();
            }
        }

        private void tsmEditCopy_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                window.Copy();
            }
            else if (ActiveRTFEditor != null)
            {
                ActiveRTFEditor.Copy();
            }
        }

        private void tsmEditPaste_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                window.Paste();
            }
            else if (ActiveRTFEditor != null)
            {
                ActiveRTFEditor.Paste();
            }
        }

        private void tsmEditCustomCopyDateTime_Click(object sender, EventArgs e)
        {
            // Copies the current date and time as plain text: the long date in the current
            // culture, a space, then the 24-hour time and the full weekday name, e.g. "14:05:09
            // Monday" after the date.
            Clipboard.SetText(string.Format("{0} {1}", DateTime.Now.ToLongDateString(), DateTime.Now.ToString("HH:mm:ss dddd")), TextDataFormat.Text);
        }

        private void tsmEditCustomCopyFilePath_Click(object sender, EventArgs e)
        {
            Window window = ActiveWindow;
            if (window != null)
            {
                if (!string.IsNullOrEmpty(window.Filename))
                {
                    // Only the folder part goes to the clipboard, e.g. C:\Docs\notes.txt gives
                    // C:\Docs.
                    string FilePath = Path.GetDirectoryName(window.Filename);
                    Clipboard.SetText(FilePath, TextDataFormat.Text);
                }
            }
        }

        /// <summary>
        /// Copies the full path exactly as stored in Filename, without trimming.
        /// </summary>
        private void tsmEditCustomCopyFilename_Click(object sender, EventArgs e)
        {
            Window window = ActiveWindow;
            if (window != null)
            {
                if (!string.IsNullOrEmpty(window.Filename))
                {
                    Clipboard.SetText(window.Filename, TextDataFormat.Text);
                }
            }
        }

        /// <summary>
        /// Puts the file itself on the clipboard as a file drop list, so pasting into a shell
        /// folder copies the file rather than its path as text; windows not backed by an existing
        /// file do nothing.
        /// </summary>
        private void tsmEditCustomCopyFile_Click(object sender, EventArgs e)
        {
            Window window = ActiveWindow;
            if (window != null)
            {
                if (File.Exists(window.Filename))
                {
                    StringCollection strCol = new StringCollection();
                    strCol.Add(window.Filename);
                    Clipboard.SetFileDropList(strCol);
                }
            }
        }

        private void tsmEditDelete_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                window.Delete();
            }
            else if (ActiveRTFEditor != null)
            {
                ActiveRTFEditor.Delete();
            }
        }

        private void tsmEditClearAll_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                window.Clear();
            }
            else if (ActiveRTFEditor != null)
            {
                ActiveRTFEditor.Clear();
            }
        }

        private void tsmEditSelectAll_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                window.SelectAll();
            }
            else if (ActiveRTFEditor != null)
            {
                ActiveRTFEditor.SelectAll();
            }
        }

        #endregion

        #region Search

        private void tsmSearchFind_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                window.ShowFind();
            }
            else if (ActiveRTFEditor != null)
            {
                ActiveRTFEditor.ShowFind();
            }
        }

        private void tsmSearchFindNext_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null )
            {
                window.FindNext();
            }
            else if (ActiveRTFEditor != null)
            {
                ActiveRTFEditor.FindNext();
            }
        }

        private void tsmSearchFindPrevious_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                window.FindPrevious();
            }
            else if (ActiveRTFEditor != null)
            {
                ActiveRTFEditor.FindPrevious();
            }
        }

        private void tsmSearchReplace_Click(object sender, EventArgs e)
        {
            Editor window = ActiveEditor;
            if (window != null)
            {
                window.ShowReplace();
                // SetModifyState is called right after ShowReplace returns, for both editor kinds,
                // so the form's state is refreshed once that call is done.
                SetModifyState();
            }
            else if (ActiveRTFEditor != null)
            {
                ActiveRTFEditor.ShowReplace();
                SetModifyState();
            }
        }

        /// <summary>
        /// Find in Files is a single-instance window owned by this form. Its start, found and
        /// finished events are attached only when the window is first created; later clicks just
        /// show it again, so the handlers are never attached twice. If ShowSingleInstance returns
        /// null, nothing is wired.
        /// </summary>
        private void tsmSearchFindInFiles_Click(object sender, EventArgs e)
        {
            if (!FindInFiles.IsCreated)
            {
                FindInFiles find = FindInFiles.ShowSingleInstance(this);
                if (find != null)
                {
                    find.FindStart += new InfoEventHandler(FindReplaceStart);
                    find.TextFound += new InfoEventHandler(TextFound);
                    find.FindFinished += new InfoEventHandler(FindReplaceFinished);
                }
            }
            else
            {
                FindInFiles.ShowSingleInstance(this);
            }      
        }

        /// <summary>
        /// Same pattern as Find in Files, with TextReplaced in place of TextFound and the same
        /// start and finish handlers shared between the two windows.
        /// </summary>
        private void tsmSearchReplaceInFiles_Click(object sender, EventArgs e)
        {
            if (!ReplaceInFiles.IsCreated)
            {
                ReplaceInFiles replace = ReplaceInFiles.ShowSingleInstance(this);
                if (replace != null)
                {
                    replace.ReplaceStart += new InfoEventHandler(FindReplaceStart);
                    replace.TextReplaced += new InfoEventHandler(TextReplaced);
                    replace.ReplaceFinished += new InfoEventHandler(FindReplaceFinished);
                }
            }
            else
            {
                ReplaceInFiles.ShowSingleInstance(this);
            }        
        }

        #endregion

        #region View

        /// <summary>
        /// Visibility copies the menu item's Checked value as it stands when this handler runs.
        /// </summary>
        private void tsmViewToolbars_Click(object sender, EventArgs e)
        {
            tsTools.Visible = tsmViewToolbar.Checked;
        }

        private void tsmViewStatusBar_Click(object sender, EventArgs e)
        {
            ssStatus.Visible = tsmViewStatusBar.Checked;
        }

        /// <summary>
        /// Shows the single Explorer pane on dkpClient and wires its OpenInEditor event once,
        /// whether the pane is new or already open.
        /// </summary>
        private void tsmViewWindowsExplorer_Click(object sender, EventArgs e)
        {
            Explorer explorer = Explorer.ShowSingleInstance(dkpClient);
            if (explorer != null)
            {
                explorer.OpenInEditor -= new InfoEventHandler(Explorer_OpenInEditor);
                explorer.OpenInEditor += new InfoEventHandler(Explorer_OpenInEditor);
            }
        }

        private void tsmViewWindowsFavorite_Click(object sender, EventArgs e)
        {
            Favorite favorite = Favorite.ShowSingleInstance(dkpClient);
            if (favorite != null)
            {
                favorite.NodeMouseDoubleClick -= new TreeNodeMouseClickEventHandler(FavoriteView_NodeMouseDoubleClick);
                favorite.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(FavoriteView_NodeMouseDoubleClick);
            }
        }

        private void tsmViewWindowsProject_Click(object sender, EventArgs e)
        {
            Project project = Project.ShowSingleInstance(dkpClient);
            if (project != null)
            {
                project.NodeMouseDoubleClick -= new TreeNodeMouseClickEventHandler(Project_NodeMouseDoubleClick);
                project.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(Project_NodeMouseDoubleClick);
            }
        }

        /// <summary>
        /// Opening the SQL Server pane also opens the DataView pane; the pane's execute and
        /// script-export events are wired once each.
        /// </summary>
        private void tsmViewWindowsSQLServer_Click(object sender, EventArgs e)
        {            
            iNotepad.Forms.AddOn.SQLServer sqlserver = iNotepad.Forms.AddOn.SQLServer.ShowSingleInstance(dkpClient);
            if (sqlserver != null)
            {
                sqlserver.ExecuteSQLClick -= new EventHandler(SQLServer_ExecuteSQLClick);
                sqlserver.ExecuteSQLClick += new EventHandler(SQLServer_ExecuteSQLClick);
                sqlserver.ScriptExported -= new ScriptExportedEventHandler(SQLServer_ScriptExported);
                sqlserver.ScriptExported += new ScriptExportedEventHandler(SQLServer_ScriptExported); 
            }
            iNotepad.Forms.AddOn.DataView.ShowSingleInstance(dkpClient);
        }

        private void tsmViewWindowsCommand_Click(object sender, EventArgs e)
        {
            iNotepad.Forms.AddOn.Command.ShowSingleInstance(dkpClient);
        }

        private void tsmViewWindowsOutput_Click(object sender, EventArgs e)
        {
            iNotepad.Forms.AddOn.Output.ShowSingleInstance(dkpClient);
        }

        /// <summary>
        /// Changes the active window's font. Only a plain Editor saves its font name and size to
        /// Config under EditorFontName and EditorFontSize, so other window kinds change only that
        /// window.
        /// </summary>
        private void tsmViewFont_Click(object sender, EventArgs e)
        {
            Window window = ActiveWindow;
            if (window != null)
            {
                window.SetViewFont();
                if (window is Editor)
                {
                    Config.SetValue("EditorFontName", window.FontName);
                    // ToString uses the current culture, so a fractional size is written with that
                    // culture's decimal separator.
                    Config.SetValue("EditorFontSize", window.FontSize.ToString());
                }
            }
        }

        /// <summary>
        /// The new size is saved for plain editors only, under the same EditorFontSize key that the
        /// Font command writes.
        /// </summary>
        private void tsmViewIncreaseFontSize_Click(object sender, EventArgs e)
        {
            Window window = ActiveWindow;
            if (window != null)
            {
                window.IncreaseFontSize();
                if (window is Editor)
                {
                    Config.SetValue("EditorFontSize", window.FontSize.ToString());
                }
            }
        }

        /// <summary>
        /// Mirror of Increase Font Size, with the same rule for saving the size.
        /// </summary>
        private void tsmViewDecreaseFontSize_Click(object sender, EventArgs e)
        {
            Window window = ActiveWindow;
            if (window != null)
            {
                window.DecreaseFontSize();
                if (window is Editor)
                {
                    Config.SetValue("EditorFontSize", window.FontSize.ToString());
                }
            }
        }

        private void tsmViewAlwaysOnTop_Click(object sender, EventArgs e)
        {
            TopMost = tsmViewAlwaysOnTop.Checked;
        }

        #endregion

        #region Favorite

        /// <summary>
        /// Adds the active browser's page to the shell Favorites through ShellUIHelper.AddFavorite,
        /// titled with its tab text, then rebuilds the Favorites menu so the new entry appears.
        /// Windows that are not browsers are ignored.
        /// </summary>
        private void tsmAddToFavorite_Click(object sender, EventArgs e)
        {
            Browser window = ActiveBrowser;
            if (window == null)
            {
                return;
            }            
            ShellUIHelper oShellUIHelper = new ShellUIHelperClass();
            oShellUIHelper.AddFavorite(window.URL, window.TabText);
            LoadFavoriteMenu();
        }

        /// <summary>
        /// Passes this form's handle and the user's Favorites folder to Win32.DoOrganizeFavDlg,
        /// then rebuilds the Favorites menu so it matches the folder afterwards.
        /// </summary>
        private void tsmOrganizeFavorite_Click(object sender, EventArgs e)
        {
            Win32.DoOrganizeFavDlg(this.Handle, Environment.GetFolderPath(Environment.SpecialFolder.Favorites));
            LoadFavoriteMenu();
        }

        /// <summary>
        /// Favorite menu items carry their URL in Tag; items without a Tag, or senders that are not
        /// menu items, are ignored.
        /// </summary>
        private void tsmFavoriteItem_Click(object sender, EventArgs e)
        {
            if (sender == null || !(sender is ToolStripMenuItem) || (sender as ToolStripMenuItem).Tag == null)
            {
                return;
            }
            OpenURL((sender as ToolStripMenuItem).Tag.ToString(), string.Empty, true);
        }

        #endregion

        #region AdvancedTools

        /// <summary>
        /// LoadTools rebuilds the tools menu after the settings dialog closes, whatever the dialog
        /// result, and before the dialog is disposed.
        /// </summary>
        private void tsmAdvancedToolsSetting_Click(object sender, EventArgs e)
        {
            using (ToolsSetting settings = new ToolsSetting())
            {
                settings.ShowDialog();
                LoadTools();
            }
        }
        #endregion

        #region Tools

        private void tsmToolsSetting_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the external tool stored in the clicked item's Tag, and only when its IsOK is true.
        /// Handlers use remove-then-add because the Tag keeps the same Tool object across clicks,
        /// so a plain += would add one more handler on every run.
        /// </summary>
        private void tsmTool_Click(object sender, EventArgs e)
        {
            if (sender == null || !(sender is ToolStripMenuItem))
            {
                return;
            }
            ToolStripMenuItem tsmiSender = sender as ToolStripMenuItem;
            if (tsmiSender != null && tsmiSender.Tag != null)
            {
                Tool tool = new Tool();
                tool = tsmiSender.Tag as Tool;
                if (tool != null && tool.IsOK)
                {
                    tool.BeforeProcessStart -= new CanCanceledEventHandler(tool_BeforeProcessStart);
                    tool.BeforeProcessStart += new CanCanceledEventHandler(tool_BeforeProcessStart);
                    // When the tool captures output, the Output pane is shown before the process
                    // starts, and the tool's output, error and exit events are routed into it.
                    if (tool.CaptureOutput)
                    {
                        Output.ShowSingleInstance(dkpClient);
                        tool.OutputLineReceived -= new LineReceivedEventHandler(tool_OutputLineReceived);
                        tool.OutputLineReceived += new LineReceivedEventHandler(tool_OutputLineReceived);
                        tool.ErrorLineReceived -= new LineReceivedEventHandler(tool_ErrorLineReceived);
                        tool.ErrorLineReceived += new LineReceivedEventHandler(tool_ErrorLineReceived);
                        tool.ProcessExited -= new EventHandler(tool_ProcessExited);
                        tool.ProcessExited += new EventHandler(tool_ProcessExited);
                    }
                    // The tool receives the active window's Filename, or an empty string when no
                    // window is active.
                    if (ActiveWindow != null)
                    {
                        tool.Execute(ActiveWindow.Filename);
                    }
                    else
                    {
                        tool.Execute(string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the Output pane before each run so it shows only the current run; when the pane
        /// is not open there is nothing to clear.
        /// </summary>
        private void tool_BeforeProcessStart(object sender, CanCanceledEventArgs e)
        {
            if (Output.IsCreated)
            {
                Output.ClearOutputText();
            }
        }

        /// <summary>
        /// Each of these handlers reopens the Output pane if it has been closed, so lines arriving
        /// afterwards are still shown; the exit handler appends the localized finished text.
        /// </summary>
        private void tool_ProcessExited(object sender, EventArgs e)
        {
            if (!Output.IsCreated)
            {
                Output.ShowSingleInstance(dkpClient);
            }
            Output.AddText(ResourceHelper.GetString("SFinished"));
        }

        private void tool_ErrorLineReceived(object sender, LineReceivedEventArgs e)
        {
            if (!Output.IsCreated)
            {
                Output.ShowSingleInstance(dkpClient);
            }
            Output.AddText(e.Line);
        }

        private void tool_OutputLineReceived(object sender, LineReceivedEventArgs e)
        {
            if (!Output.IsCreated)
            {
                Output.ShowSingleInstance(dkpClient);
            }
            Output.AddText(e.Line);
        }

        #endregion

        #region Window

        /// <summary>
        /// Same as File &gt; New Editor; the null sender and args are fine because that handler
        /// reads neither.
        /// </summary>
        private void tsmWindowNew_Click(object sender, EventArgs e)
        {
            tsmFileNewEditor_Click(null,null);
        }

        /// <summary>
        /// Steps to the neighbouring child in MdiChildren order without wrapping, using
        /// GetChildFormIndex's result directly as the array index. With three children and the
        /// third active (index 2), Next does nothing and Previous activates index 1; a negative
        /// index leaves both unchanged.
        /// </summary>
        private void tsmWindowPrevious_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild == null)
            {
                return;
            }
            int i = GetChildFormIndex(ActiveMdiChild);
            if (i > 0)
            {
                i--;
                MdiChildren[i].Activate();
            }
        }

        private void tsmWindowNext_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild == null)
            {
                return;
            }
            int i = GetChildFormIndex(ActiveMdiChild);
            if (i >= 0 && i < MdiChildren.Length - 1)
            {
                i++;
                MdiChildren[i].Activate();
            }
        }

        /// <summary>
        /// Moves every pane docked on a side into auto-hide on that same side. Panes already
        /// auto-hidden are shown again in that state, and states not listed, such as floating or
        /// document panes, are left alone.
        /// </summary>
        private void tsmWindowAutoHideAll_Click(object sender, EventArgs e)
        {
            foreach (IDockContent content in dkpClient.Contents)
            {
                DockContent dockContent = (DockContent)content;

                switch (dockContent.DockState)
                {
                    case DockState.DockBottom:
                    case DockState.DockBottomAutoHide:
                        dockContent.Show(dkpClient, DockState.DockBottomAutoHide);
                        break;
                    case DockState.DockLeft:
                    case DockState.DockLeftAutoHide:
                        dockContent.Show(dkpClient, DockState.DockLeftAutoHide);
                        break;
                    case DockState.DockRight:
                    case DockState.DockRightAutoHide:
                        dockContent.Show(dkpClient, DockState.DockRightAutoHide);
                        break;
                    case DockState.DockTop:
                    case DockState.DockTopAutoHide:
                        dockContent.Show(dkpClient, DockState.DockTopAutoHide);
                        break;
                }
            }
        }

        /// <summary>
        /// Window &gt; Save All and Close All reuse the File menu handlers, including the state
        /// update after Close All.
        /// </summary>
        private void tsmWindowSaveAll_Click(object sender, EventArgs e)
        {
            tsmFileSaveAll_Click(null,null);
        }

        private void tsmWindowCloseAll_Click(object sender, EventArgs e)
        {
            tsmFileCloseAll_Click(null,null);
        }

        #endregion

        #region Help

        /// <summary>
        /// Help is the Help.htm file in the application's startup folder, opened through OpenURL;
        /// if it is missing, a localized message is shown instead.
        /// </summary>
        private void tsmHelpHelp_Click(object sender, EventArgs e)
        {
            string sHelpFilename = Path.Combine(Application.StartupPath, "Help.htm");
            if (File.Exists(sHelpFilename))
            {
                OpenURL(sHelpFilename, string.Empty, true);
            }
            else
            {
                string sMessage = ResourceHelper.GetString("SHelpNotExists");
                Functions.ShowMessageInfo(sMessage, ResourceHelper.GetString("AProductName"), 10000);
            }
        }

        /// <summary>
        /// Switching to English first saves UILanguage to Config, and the user is asked to restart
        /// only if that call returns true. On OK, ResourceHelper.Language becomes en-US and the
        /// application restarts only when Factory.CloseAll returns true, so a close that is stopped
        /// leaves the application running with the new setting already saved.
        /// </summary>
        private void tsmHelpLanguagesEnglish_Click(object sender, EventArgs e)
        {
            if (Config.SetValue("UILanguage", "English"))
            {
                string sMessage = string.Format(ResourceHelper.GetString("SNeedRestart"), Application.ProductName);
                if (MessageBox.Show(sMessage, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {

                    ResourceHelper.Language = new CultureInfo("en-US");
                    if (Factory.CloseAll())
                    {
                        Application.Restart();
                    }
                }
            }
        }

        #endregion
    }
}
