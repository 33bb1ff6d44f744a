/*
 * Builds and refreshes the main window's menus, toolbar and status bar, and opens files and web
 * pages as child windows. At load, frmMain_Load runs InitIcon and InitShow, builds the favorites
 * menu from the user's Favorites folder, builds the tool entries from ToolsManager and creates the
 * three search add-ins. It then opens the command-line files or a new editor. OpenFile and OpenURL
 * let Factory create a window and then attach this form's handlers to whichever Editor, RTFEditor,
 * Browser or Window is active afterwards. The Set...State methods recompute Enabled flags and
 * status-bar text from those Active* properties: SetOpenOrCloseState redoes everything when a
 * child is activated, and the narrower methods refresh only the items that modification,
 * selection, read-only or caret changes touch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using iNotepad.Addin;
using iNotepad.Common;
using iNotepad.FindReplace;
using iNotepad.Forms.Document;
using iNotepad.Setting.Tools;
using iNotepad.Resource;
using Office2007Renderer;
using Fireball.CodeEditor;

namespace iNotepad.Forms
{
    public partial class frmMain : Form
    {
        #region 成员方法
        /// <summary>
        /// 初始化菜单资源
        /// </summary>
        /// <param name="ToolMenu"></param>
        private void InitMenu(ToolStripMenuItem ToolMenu)
        {
            // A null menu returns at once, so the recursive call below can pass any child without
            // checking it first.
            if (ToolMenu == null)
            {
                return;
            }

            // Display text is looked up by the item's Name, so a menu item renamed in the designer
            // needs a matching resource entry.
            ToolMenu.Text = ResourceHelper.GetString(ToolMenu.Name);

            foreach (ToolStripItem tsiChild in ToolMenu.DropDownItems)
            {
                // Only ToolStripMenuItem children are relabeled; separators and other item kinds
                // keep their text. A child with its own drop-down is handled depth first, so every
                // nested level gets its text before the next sibling at this level.
                if (tsiChild is ToolStripMenuItem)
                {
                    tsiChild.Text = ResourceHelper.GetString(tsiChild.Name);

                    if ((tsiChild as ToolStripMenuItem).HasDropDownItems)
                    {
                        InitMenu(tsiChild as ToolStripMenuItem);
                    }
                }
            }
        }
        /// <summary>
        /// 加载高级工具
        /// </summary>
        private void LoadTools()
        {
            int i = 0;
            ToolStripItem tsiRemove = null;

            // 移除高级工具菜单下的工具菜单
            for (i = tsmAdvanced.DropDownItems.Count - 1; i >= 0; i--)
            {
                tsiRemove = tsmAdvanced.DropDownItems[i];

                if (tsiRemove is ToolStripMenuItem && tsiRemove.Tag != null && tsiRemove.Tag is Tool)
                {
                    tsmAdvanced.DropDownItems.Remove(tsiRemove);
                    // The removed entry and the icon read from its file are released, so the icon
                    // file is not kept locked.
                    if (tsiRemove.Image != null)
                    {
                        tsiRemove.Image.Dispose();
                    }
                    tsiRemove.Dispose();
                }
            }

            // A new manager is loaded on each call. If Load returns false, the old tool entries
            // have already been removed and none are added, so the Advanced menu keeps only its
            // fixed items.
            ToolsManager tmManager = new ToolsManager();

            if (tmManager.Load())
            {
                ToolStripMenuItem tsmiTool = null;

                foreach (Tool toolInfo in tmManager.Tools)
                {
                    tsmiTool = new ToolStripMenuItem();
                    tsmiTool.Text = toolInfo.Title;
                    tsmiTool.Tag = toolInfo;
                    // An entry whose Tool has IsOK false is still shown, but it gets no Click
                    // handler and does nothing when picked.
                    if (toolInfo.IsOK)
                    {
                        tsmiTool.Click += new EventHandler(tsmTool_Click);
                    }

                    // The icon is set only when the file exists. A missing or empty IconPath
                    // leaves the entry without an image.
                    if (File.Exists(toolInfo.IconPath))
                    {
                        tsmiTool.Image = Image.FromFile(toolInfo.IconPath);
                    }

                    // Each tool is inserted at the settings item's current index, which pushes the
                    // settings item down. With settings at index 0, the first tool goes in at 0
                    // and settings moves to 1, then the second tool goes in at 1. The result is
                    // tool1, tool2, settings, so load order is kept above the settings entry.
                    tsmAdvanced.DropDownItems.Insert(tsmAdvanced.DropDownItems.IndexOf(tsmAdvancedToolsSetting), tsmiTool);

                    // Nested tools are attached under this entry only after the entry is placed in
                    // the menu.
                    LoadTool(tsmiTool, toolInfo);
                }
            }
        }
        /// <summary>
        /// 加载指定菜单下的工具子菜单
        /// </summary>
        /// <param name="ParentMenu">指定菜单项</param>
        /// <param name="ToolInfo">工具信息</param>
        private void LoadTool(ToolStripMenuItem ParentMenu, Tool ToolInfo)
        {
            // A null Tool adds nothing. Tags set in LoadTools and here are never null, so this
            // guard serves other callers.
            if (ToolInfo == null)
            {
                return;
            }

            ToolStripMenuItem tsmiTool = null;

            // Children are appended with Add in list order, unlike the top level, which inserts
            // before the settings item. Each child recurses with itself as parent, so the submenu
            // tree mirrors the Tool tree to any depth, with the same IsOK and icon rules as the
            // top level.
            foreach (Tool toolChild in ToolInfo.Tools)
            {
                tsmiTool = new ToolStripMenuItem();
                tsmiTool.Text = toolChild.Title;
                tsmiTool.Tag = toolChild;
                if (toolChild.IsOK)
                {
                    tsmiTool.Click += new EventHandler(tsmTool_Click);
                }

                if (File.Exists(toolChild.IconPath))
                {
                    tsmiTool.Image = Image.FromFile(toolChild.IconPath);
                }

                ParentMenu.DropDownItems.Add(tsmiTool);

                LoadTool(tsmiTool, toolChild);
            }
        }
        /// <summary>
        /// 加载插件
        /// </summary>
        private void LoadAddin()
        {
            // Each search window is created once, guarded by its IsCreated flag. Calling LoadAddin
            // again therefore neither builds a second instance nor subscribes the handlers twice.
            if (!FindInTree.IsCreated)
            {
                FindInTree fitInstance = FindInTree.CreateSingleInstance(this);

                if (fitInstance != null)
                {
                    // All three windows report start and finish through the same FindReplaceStart
                    // and FindReplaceFinished handlers. Only the per-match events differ:
                    // TextFound for the two find windows and TextReplaced for the replace window.
                    fitInstance.FindStart += new InfoEventHandler(FindReplaceStart);
                    fitInstance.TextFound += new InfoEventHandler(TextFound);
                    fitInstance.FindFinished += new InfoEventHandler(FindReplaceFinished);
                    // The window is created and wired up but hidden until a command shows it.
                    fitInstance.Hide();
                }
            }
            if (!FindInFiles.IsCreated)
            {
                FindInFiles fifInstance = FindInFiles.CreateSingleInstance(this);

                if (fifInstance != null)
                {
                    fifInstance.FindStart += new InfoEventHandler(FindReplaceStart);
                    fifInstance.TextFound += new InfoEventHandler(TextFound);
                    fifInstance.FindFinished += new InfoEventHandler(FindReplaceFinished);
                    fifInstance.Hide();
                }
            }
            if (!ReplaceInFiles.IsCreated)
            {
                ReplaceInFiles rifInstance = ReplaceInFiles.CreateSingleInstance(this);

                if (rifInstance != null)
                {
                    rifInstance.ReplaceStart += new InfoEventHandler(FindReplaceStart);
                    rifInstance.TextReplaced += new InfoEventHandler(TextReplaced);
                    rifInstance.ReplaceFinished += new InfoEventHandler(FindReplaceFinished);
                    rifInstance.Hide();
                }
            }
        }
        /// <summary>
        /// 加载收藏夹菜单
        /// </summary>
        private void LoadFavoriteMenu()
        {
            // The whole drop-down is cleared and rebuilt, so calling this again refreshes the
            // favorites instead of appending to them.
            tsmFavorite.DropDownItems.Clear();

            // The add-to-favorites entry must stay first: SetOpenOrCloseState enables
            // DropDownItems[0] only when a browser with a URL is active.
            ToolStripMenuItem tsmiAdd = new ToolStripMenuItem();
            tsmiAdd.Text = ResourceHelper.GetString("tsmAddToFavorite");
            tsmiAdd.Image = ResourceHelper.LoadBitmap("AddFavorite");
            tsmiAdd.Click += new EventHandler(tsmAddToFavorite_Click);
            tsmFavorite.DropDownItems.Add(tsmiAdd);

            ToolStripMenuItem tsmiOrganize = new ToolStripMenuItem();
            tsmiOrganize.Text = ResourceHelper.GetString("tsmOrganizeFavorite");
            tsmiOrganize.Image = ResourceHelper.LoadBitmap("Favorite");
            tsmiOrganize.Click += new EventHandler(tsmOrganizeFavorite_Click);
            tsmFavorite.DropDownItems.Add(tsmiOrganize);

            // The separator divides the two fixed commands from the entries read from disk.
            ToolStripSeparator tssSeparator = new ToolStripSeparator();
            tsmFavorite.DropDownItems.Add(tssSeparator);

            // The system Favorites folder is the root of the tree. If it is empty or missing,
            // LoadFavoriteList adds nothing and only the fixed items and separator remain.
            string strFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);

            LoadFavoriteList(strFilePath, tsmFavorite);
        }
        /// <summary>
        /// 加载指定菜单下的收藏子菜单
        /// </summary>
        /// <param name="FilePath">指定路径</param>
        /// <param name="ParentMenu">指定菜单项</param>
        private void LoadFavoriteList(string FilePath, ToolStripMenuItem ParentMenu)
        {
            // Recursion stops at a bad path or missing parent. An empty subfolder still gets its
            // submenu entry, which is added before this check runs for it.
            if (string.IsNullOrEmpty(FilePath) || !Directory.Exists(FilePath) || ParentMenu == null)
            {
                return;
            }

            // Subfolders are listed before files at each level. Each subfolder becomes a submenu
            // named after the folder and is filled recursively before the next subfolder is
            // handled.
            string[] filesDir = Directory.GetDirectories(FilePath);
            ToolStripMenuItem tsmiSubMenu = null;
            foreach (string strDir in filesDir)
            {
                tsmiSubMenu = new ToolStripMenuItem();
                tsmiSubMenu.Text = Path.GetFileName(strDir);
                ParentMenu.DropDownItems.Add(tsmiSubMenu);

                LoadFavoriteList(strDir, tsmiSubMenu);
            }

            // Every file at this level is tried. Only files from which GetUrlFromFile returns a
            // non-empty address become entries, so other files in the folder are skipped.
            string[] filesFile = Directory.GetFiles(FilePath);
            string strUrlInfo = null;
            ToolStripMenuItem tsmiLeafMenu = null;
            foreach (string strFile in filesFile)
            {
                strUrlInfo = GetUrlFromFile(strFile);

                if (!string.IsNullOrEmpty(strUrlInfo))
                {
                    tsmiLeafMenu = new ToolStripMenuItem();
                    // The entry shows the file name without its extension, and its Tag holds the
                    // address that tsmFavoriteItem_Click reads.
                    tsmiLeafMenu.Text = Path.GetFileNameWithoutExtension(strFile);
                    tsmiLeafMenu.Tag = strUrlInfo;
                    tsmiLeafMenu.Click += new EventHandler(tsmFavoriteItem_Click);
                    ParentMenu.DropDownItems.Add(tsmiLeafMenu);
                }
            }
        }
        /// <summary>
        /// 设置打开或者关闭状态
        /// </summary>
        private void SetOpenOrCloseState()
        {
            // Each Active* property is read once, and the rest of the method works from these
            // locals. An instance that is null here simply fails every condition it takes part in.
            Window windowInstance = ActiveWindow;
            Browser browserInstance = ActiveBrowser;
            Editor editorInstance = ActiveEditor;
            Photo photoInstance = ActivePhoto;
            RTFEditor rtfEditorInstance = ActiveRTFEditor;
            // Save needs an editor or RTF editor that is modified and not read-only, or a browser
            // with a non-empty URL. A browser page can be saved without being modified.
            tsmFileSave.Enabled = (editorInstance != null && editorInstance.Modified && !editorInstance.Readonly)
                || ((browserInstance != null) && (!string.IsNullOrEmpty(browserInstance.URL)) && (browserInstance.URL.Length > 0))
                || (rtfEditorInstance != null && rtfEditorInstance.Modified && !rtfEditorInstance.Readonly);
            tsmFileSaveAs.Enabled = (editorInstance != null)
                || (browserInstance != null)
                || (photoInstance != null)
                || (rtfEditorInstance != null);
            // Save All, Close All and the window-menu equivalents depend only on whether any MDI
            // child exists. Close All But This needs an active window and at least two children.
            tsmFileSaveAll.Enabled = MdiChildren.Length > 0;
            tsmFileClose.Enabled = (windowInstance != null);
            tsmFileCloseAll.Enabled = MdiChildren.Length > 0;
            tsmFileCloseAllButThis.Enabled = (windowInstance != null) && (MdiChildren.Length > 1);
            // The closed-files menu and its Open All entry are enabled only when the drop-down
            // holds more than two entries.
            tsmFileClosedFiles.Enabled = tsmFileClosedFiles.DropDownItems.Count > 2;
            tsmFilePrint.Enabled = (editorInstance != null)
                || (browserInstance != null)
                || (photoInstance != null)
                || (rtfEditorInstance != null);
            // Preview and print settings copy tsmFilePrint.Enabled, so they must be set after it.
            tsmFilePrintPreview.Enabled = tsmFilePrint.Enabled;
            tsmFilePrintSetting.Enabled = tsmFilePrint.Enabled;
            tsmFileClosedFilesOpenAll.Enabled = tsmFileClosedFiles.DropDownItems.Count > 2;
            // Locate requires a file name that exists on disk. Read-only toggle, rename, delete,
            // move, copy and send-as-attachment all copy this flag. Plain send mail (next lines)
            // needs only a non-empty file name.
            tsmFileActionLocate.Enabled = (windowInstance != null)
                && !string.IsNullOrEmpty(windowInstance.Filename)
                && File.Exists(windowInstance.Filename);
            tsmFileActionToggleReadOnly.Enabled = tsmFileActionLocate.Enabled;
            tsmFileActionRename.Enabled = tsmFileActionLocate.Enabled;
            tsmFileActionDelete.Enabled = tsmFileActionLocate.Enabled;
            tsmFileActionInsertAsText.Enabled = (editorInstance != null) && !editorInstance.Readonly;
            tsmFileActionSendMail.Enabled = (windowInstance != null) && !string.IsNullOrEmpty(windowInstance.Filename);
            tsmFileActionSendMailAsAttachment.Enabled = tsmFileActionLocate.Enabled;
            tsmFileActionMoveTo.Enabled = tsmFileActionLocate.Enabled;
            tsmFileActionCopyTo.Enabled = tsmFileActionLocate.Enabled;
            // Each edit command is enabled if either the plain editor or the RTF editor reports it
            // can perform it. At most one of them is meant to be active, but the OR simply takes
            // whichever is non-null.
            tsmEditUndo.Enabled = (editorInstance != null && editorInstance.CanUndo)
                || (rtfEditorInstance != null && rtfEditorInstance.CanUndo);
            tsmEditRedo.Enabled = (editorInstance != null && editorInstance.CanRedo)
                || (rtfEditorInstance != null && rtfEditorInstance.CanRedo);
            tsmEditCut.Enabled = (editorInstance != null && editorInstance.CanCut)
                || (rtfEditorInstance != null && rtfEditorInstance.CanCut);
            tsmEditCopy.Enabled = (editorInstance != null && editorInstance.CanCopy)
                || (rtfEditorInstance != null && rtfEditorInstance.CanCopy);
            tsmEditPaste.Enabled = (editorInstance != null && editorInstance.CanPaste)
                || (rtfEditorInstance != null && rtfEditorInstance.CanPaste);
            tsmEditDelete.Enabled = (editorInstance != null && editorInstance.CanDelete)
                || (rtfEditorInstance != null && rtfEditorInstance.CanDelete);
            tsmEditClearAll.Enabled = (editorInstance != null && editorInstance.CanClear)
                || (rtfEditorInstance != null && rtfEditorInstance.CanClear);
            tsmEditSelectAll.Enabled = (editorInstance != null && editorInstance.CanSelectAll)
                || (rtfEditorInstance != null && rtfEditorInstance.CanSelectAll);
            tsmEditCustomCopyFilePath.Enabled = (windowInstance != null) && !string.IsNullOrEmpty(windowInstance.Filename);
            tsmEditCustomCopyFilename.Enabled = (windowInstance != null) && !string.IsNullOrEmpty(windowInstance.Filename);
            tsmEditCustomCopyFile.Enabled = (windowInstance != null) && !string.IsNullOrEmpty(windowInstance.Filename);
            // Find needs any editor. Find Next and Find Previous also need text, so an empty
            // document disables them.
            tsmSearchFind.Enabled = (editorInstance != null)
                || (rtfEditorInstance != null);
            tsmSearchFindNext.Enabled = (editorInstance != null && editorInstance.TextContent.Length > 0)
                || (rtfEditorInstance != null && rtfEditorInstance.TextContent.Length > 0);
            tsmSearchFindPrevious.Enabled = tsmSearchFindNext.Enabled;
            tsmSearchReplace.Enabled = (editorInstance != null && !editorInstance.Readonly)
                || (rtfEditorInstance != null && !rtfEditorInstance.Readonly);
            tsmViewFont.Enabled = (editorInstance != null)
                || (rtfEditorInstance != null);
            // Font size changes are allowed for all four document kinds, while the font dialog is
            // limited to the two editors.
            tsmViewIncreaseFontSize.Enabled = (editorInstance != null)
                || (browserInstance != null)
                || (photoInstance != null)
                || (rtfEditorInstance != null);
            tsmViewDecreaseFontSize.Enabled = tsmViewIncreaseFontSize.Enabled;
            // The count check avoids an index error if the favorites menu has not been built yet.
            if (tsmFavorite.DropDownItems.Count > 0)
            {
                tsmFavorite.DropDownItems[0].Enabled = (browserInstance != null) && !string.IsNullOrEmpty(browserInstance.URL);
            }
            // Auto-hide-all depends on the dock panel's contents, not on MDI children.
            tsmWindowAutoHideAll.Enabled = dkpClient.Contents.Count > 0;
            tsmWindowSaveAll.Enabled = tsmFileSaveAll.Enabled;
            tsmWindowCloseAll.Enabled = tsmFileCloseAll.Enabled;
            tsmWindowBlank1.Visible = MdiChildren.Length > 0;
            // Toolbar buttons and context-menu items copy flags computed above, so this block has
            // to stay after those assignments. tsmNew and tsmOpen copy tsmFileNew and tsmFileOpen,
            // which this method does not set.
            tsbSave.Enabled = tsmFileSave.Enabled;
            tsbSaveAll.Enabled = tsmFileSaveAll.Enabled;
            tsbClose.Enabled = tsmFileClose.Enabled;
            tsbCloseAll.Enabled = tsmFileCloseAll.Enabled;
            tsbPrint.Enabled = tsmFilePrint.Enabled;
            tsbPreview.Enabled = tsmFilePrintPreview.Enabled;
            tsbDefaultOpen.Enabled = (windowInstance != null) && !string.IsNullOrEmpty(windowInstance.Filename);
            tsbShowInBrowser.Enabled = (windowInstance != null) && File.Exists(windowInstance.Filename);
            tsbShowTextInBrowser.Enabled = (editorInstance != null) && editorInstance.TextContent.Length > 0;
            tsmNew.Enabled = tsmFileNew.Enabled;
            tsmOpen.Enabled = tsmFileOpen.Enabled;
            tsmSave.Enabled = tsmFileSave.Enabled;
            tsmSaveAs.Enabled = tsmFileSaveAs.Enabled;
            tsmSaveAll.Enabled = tsmFileSaveAll.Enabled;
            tsmClose.Enabled = tsmFileClose.Enabled;
            tsmCloseAll.Enabled = tsmFileCloseAll.Enabled;
            tsmCloseAllButThis.Enabled = tsmFileCloseAllButThis.Enabled;
            tsmLocate.Enabled = tsmFileActionLocate.Enabled;
            tsmToggleReadOnly.Enabled = tsmFileActionToggleReadOnly.Enabled;
            tsmDefaultOpen.Enabled = (windowInstance != null) && (windowInstance.Filename != null)
                && File.Exists(windowInstance.Filename);
            tsmCopyFilename.Enabled = tsmEditCustomCopyFilename.Enabled;
            tsmRename.Enabled = tsmFileActionRename.Enabled;
            tsmMoveTo.Enabled = tsmFileActionMoveTo.Enabled;
            tsmCopyTo.Enabled = tsmFileActionCopyTo.Enabled;
            tsmDeleteFile.Enabled = tsmFileActionDelete.Enabled;

            // With no documents left, the title returns to the bare application name.
            if (dkpClient.DocumentsCount <= 0)
            {
                this.Text = ResourceHelper.GetString("AAppName");
            }
            // Browser progress and status tips are cleared only when no browser is active.
            // Otherwise they keep whatever the browser event handlers last wrote.
            if (browserInstance == null)
            {
                tsslTip.Text = string.Empty;
                tspbProcess.Visible = false;
            }
            // Only the plain editor drives the modified, position, date and encoding fields here.
            // With an RTF editor active, these fields are cleared and the encoding button is
            // disabled.
            if (editorInstance == null)
            {
                tsslModified.Text = string.Empty;
                tsslPosition.Text = string.Empty;
                tsslDate.Text = string.Empty;
                tsddbEncoding.Text = string.Empty;
                tsddbEncoding.Enabled = false;
            }
            else
            {
                if (editorInstance.Modified)
                {
                    tsslModified.Text = ResourceHelper.GetString("SModified");
                    tsslModified.ForeColor = Color.Black;
                }
                else
                {
                    tsslModified.Text = string.Empty;
                }
                // The read-only check comes after the modified check, so for a read-only file the
                // red read-only label overwrites the modified label.
                if (editorInstance.Readonly)
                {
                    tsslModified.Text = ResourceHelper.GetString("SReadOnly");
                    tsslModified.ForeColor = Color.Red;
                }

                tsslPosition.Text = editorInstance.PositionInfo;
                // The date shown is the file's last write time on disk, read on each refresh. An
                // unsaved document with no file name shows nothing.
                if (!string.IsNullOrEmpty(editorInstance.Filename))
                {
                    tsslDate.Text = File.GetLastWriteTime(editorInstance.Filename).ToString();
                }
                else
                {
                    tsslDate.Text = string.Empty;
                }
                tsddbEncoding.Text = ActiveEditor.Encoding.EncodingName;
                tsddbEncoding.Enabled = true;
            }
        }
        /// <summary>
        /// 设置修改状态
        /// </summary>
        private void SetModifyState()
        {
            // This is a narrower refresh than SetOpenOrCloseState. It recomputes save, edit,
            // copy-path, find-next and browser-button flags and the modified label.
            Window windowInstance = ActiveWindow;
            Browser browserInstance = ActiveBrowser;
            Editor editorInstance = ActiveEditor;
            RTFEditor rtfEditorInstance = ActiveRTFEditor;
            tsmFileSave.Enabled = (editorInstance != null && editorInstance.Modified && !editorInstance.Readonly)
                || ((browserInstance != null) && (!string.IsNullOrEmpty(browserInstance.URL)) && (browserInstance.URL.Length > 0))
                || (rtfEditorInstance != null && rtfEditorInstance.Modified && !rtfEditorInstance.Readonly);

            tsmEditUndo.Enabled = (editorInstance != null && editorInstance.CanUndo)
                || (rtfEditorInstance != null && rtfEditorInstance.CanUndo);
            tsmEditRedo.Enabled = (editorInstance != null && editorInstance.CanRedo)
                || (rtfEditorInstance != null && rtfEditorInstance.CanRedo);
            tsmEditCut.Enabled = (editorInstance != null && editorInstance.CanCut)
                || (rtfEditorInstance != null && rtfEditorInstance.CanCut);
            tsmEditCopy.Enabled = (editorInstance != null && editorInstance.CanCopy)
                || (rtfEditorInstance != null && rtfEditorInstance.CanCopy);
            tsmEditPaste.Enabled = (editorInstance != null && editorInstance.CanPaste)
                || (rtfEditorInstance != null && rtfEditorInstance.CanPaste);
            tsmEditDelete.Enabled = (editorInstance != null && editorInstance.CanDelete)
                || (rtfEditorInstance != null && rtfEditorInstance.CanDelete);
            tsmEditClearAll.Enabled = (editorInstance != null && editorInstance.CanClear)
                || (rtfEditorInstance != null && rtfEditorInstance.CanClear);
            tsmEditCustomCopyFilePath.Enabled = (windowInstance != null) && !string.IsNullOrEmpty(windowInstance.Filename);
            tsmEditCustomCopyFilename.Enabled = (windowInstance != null) && !string.IsNullOrEmpty(windowInstance.Filename);
            tsmEditCustomCopyFile.Enabled = (windowInstance != null) && !string.IsNullOrEmpty(windowInstance.Filename);
            tsmSearchFindNext.Enabled = (editorInstance != null && editorInstance.TextContent.Length > 0)
                || (rtfEditorInstance != null && rtfEditorInstance.TextContent.Length > 0);
            tsmSearchFindPrevious.Enabled = tsmSearchFindNext.Enabled;
            tsbSave.Enabled = tsmFileSave.Enabled;
            tsbDefaultOpen.Enabled = (windowInstance != null) && !string.IsNullOrEmpty(windowInstance.Filename);
            tsbShowInBrowser.Enabled = (windowInstance != null) && !string.IsNullOrEmpty(windowInstance.Filename);
            tsbShowTextInBrowser.Enabled = (editorInstance != null && editorInstance.TextContent.Length > 0)
                || (rtfEditorInstance != null && rtfEditorInstance.TextContent.Length > 0);

            // Unlike SetOpenOrCloseState, the modified label here also covers the RTF editor.
            // Readonly is not checked, so a read-only label is replaced by the modified or empty
            // text until SetReadOnlyState or SetOpenOrCloseState runs again.
            if (editorInstance != null)
            {
                if (editorInstance.Modified)
                {
                    tsslModified.Text = ResourceHelper.GetString("SModified");
                    tsslModified.ForeColor = Color.Black;
                }
                else
                {
                    tsslModified.Text = string.Empty;
                }
            }
            else if (rtfEditorInstance != null)
            {
                if (rtfEditorInstance.Modified)
                {
                    tsslModified.Text = ResourceHelper.GetString("SModified");
                    tsslModified.ForeColor = Color.Black;
                }
                else
                {
                    tsslModified.Text = string.Empty;
                }
            }
            else
            {
                tsslModified.Text = string.Empty;
            }
        }
        /// <summary>
        /// 设置选择状态
        /// </summary>
        private void SetSelectionState()
        {
            Window windowInstance = ActiveWindow;
            Browser browserInstance = ActiveBrowser;
            Editor editorInstance = ActiveEditor;
            RTFEditor rtfEditorInstance = ActiveRTFEditor;

            // Only the edit commands and the RTF position are refreshed. The plain editor's
            // position is updated in SetCaretState.
            tsmEditUndo.Enabled = (editorInstance != null && editorInstance.CanUndo)
                || (rtfEditorInstance != null && rtfEditorInstance.CanUndo);
            tsmEditRedo.Enabled = (editorInstance != null && editorInstance.CanRedo)
                || (rtfEditorInstance != null && rtfEditorInstance.CanRedo);
            tsmEditCut.Enabled = (editorInstance != null && editorInstance.CanCut)
                || (rtfEditorInstance != null && rtfEditorInstance.CanCut);
            tsmEditCopy.Enabled = (editorInstance != null && editorInstance.CanCopy)
                || (rtfEditorInstance != null && rtfEditorInstance.CanCopy);
            tsmEditPaste.Enabled = (editorInstance != null && editorInstance.CanPaste)
                || (rtfEditorInstance != null && rtfEditorInstance.CanPaste);
            tsmEditDelete.Enabled = (editorInstance != null && editorInstance.CanDelete)
                || (rtfEditorInstance != null && rtfEditorInstance.CanDelete);
            tsmEditClearAll.Enabled = (editorInstance != null && editorInstance.CanClear)
                || (rtfEditorInstance != null && rtfEditorInstance.CanClear);
            tsmEditSelectAll.Enabled = (editorInstance != null && editorInstance.CanSelectAll)
                || (rtfEditorInstance != null && rtfEditorInstance.CanSelectAll);

            // The position field changes only for an RTF editor. Otherwise it keeps its last text.
            if (rtfEditorInstance != null)
            {
                tsslPosition.Text = rtfEditorInstance.PositionInfo;
            }
        }
        /// <summary>
        /// 设置只读状态
        /// </summary>
        public void SetReadOnlyState()
        {
            Window windowInstance = ActiveWindow;
            Browser browserInstance = ActiveBrowser;
            Editor editorInstance = ActiveEditor;
            RTFEditor rtfEditorInstance = ActiveRTFEditor;

            // This is the public refresh used when read-only status changes. It recomputes save,
            // insert-as-text, edit and replace flags, because each of these depends on Readonly.
            tsmFileSave.Enabled = (editorInstance != null && editorInstance.Modified && !editorInstance.Readonly)
                || ((browserInstance != null) && (!string.IsNullOrEmpty(browserInstance.URL)) && (browserInstance.URL.Length > 0))
                || (rtfEditorInstance != null && rtfEditorInstance.Modified && !rtfEditorInstance.Readonly);
            tsmFileActionInsertAsText.Enabled = (editorInstance != null && !editorInstance.Readonly) ||
                (rtfEditorInstance != null && !rtfEditorInstance.Readonly);
            tsmEditUndo.Enabled = (editorInstance != null && editorInstance.CanUndo)
                || (rtfEditorInstance != null && rtfEditorInstance.CanUndo);
            tsmEditRedo.Enabled = (editorInstance != null && editorInstance.CanRedo)
                || (rtfEditorInstance != null && rtfEditorInstance.CanRedo);
            tsmEditCut.Enabled = (editorInstance != null && editorInstance.CanCut)
                || (rtfEditorInstance != null && rtfEditorInstance.CanCut);
            tsmEditCopy.Enabled = (editorInstance != null && editorInstance.CanCopy)
                || (rtfEditorInstance != null && rtfEditorInstance.CanCopy);
            tsmEditPaste.Enabled = (editorInstance != null && editorInstance.CanPaste)
                || (rtfEditorInstance != null && rtfEditorInstance.CanPaste);
            tsmEditDelete.Enabled = (editorInstance != null && editorInstance.CanDelete)
                || (rtfEditorInstance != null && rtfEditorInstance.CanDelete);
            tsmEditClearAll.Enabled = (editorInstance != null && editorInstance.CanClear)
                || (rtfEditorInstance != null && rtfEditorInstance.CanClear);
            tsmSearchReplace.Enabled = (editorInstance != null && !editorInstance.Readonly)
                || (rtfEditorInstance != null && !rtfEditorInstance.Readonly);
            tsbSave.Enabled = tsmFileSave.Enabled;

            // The label follows a fixed priority: read-only (red), then modified (black), then
            // empty. A file that is both read-only and modified shows read-only.
            if (editorInstance != null)
            {
                if (editorInstance.Readonly)
                {
                    tsslModified.Text = ResourceHelper.GetString("SReadOnly");
                    tsslModified.ForeColor = Color.Red;
                }
                else if (editorInstance.Modified)
                {
                    tsslModified.Text = ResourceHelper.GetString("SModified");
                    tsslModified.ForeColor = Color.Black;
                }
                else
                {
                    tsslModified.Text = string.Empty;
                }
            }
            else if (rtfEditorInstance != null)
            {
                if (rtfEditorInstance.Readonly)
                {
                    tsslModified.Text = ResourceHelper.GetString("SReadOnly");
                    tsslModified.ForeColor = Color.Red;
                }
                else if (rtfEditorInstance.Modified)
                {
                    tsslModified.Text = ResourceHelper.GetString("SModified");
                    tsslModified.ForeColor = Color.Black;
                }
                else
                {
                    tsslModified.Text = string.Empty;
                }
            }
            else
            {
                tsslModified.Text = string.Empty;
            }
        }
        /// <summary>
        /// 设置光标状态
        /// </summary>
        private void SetCaretState()
        {
            // Only the editors are read here: the save flags, undo/redo and the caret position.
            Editor editorInstance = ActiveEditor;
            RTFEditor rtfEditorInstance = ActiveRTFEditor;

            // This save condition has no browser term, so it reflects only the two editors. It
            // also updates the context-menu tsmSave, which the other refreshers leave alone.
            tsmFileSave.Enabled = (editorInstance != null && editorInstance.Modified && !editorInstance.Readonly)
                || (rtfEditorInstance != null && rtfEditorInstance.Modified && !rtfEditorInstance.Readonly);
            tsmEditUndo.Enabled = (editorInstance != null && editorInstance.CanUndo)
                || (rtfEditorInstance != null && rtfEditorInstance.CanUndo);
            tsmEditRedo.Enabled = (editorInstance != null && editorInstance.CanRedo)
                || (rtfEditorInstance != null && rtfEditorInstance.CanRedo);
            tsbSave.Enabled = tsmFileSave.Enabled;
            tsmSave.Enabled = tsmFileSave.Enabled;

            // The plain editor's position is used first, then the RTF editor's; with neither
            // active the field is cleared.
            if (editorInstance != null)
            {
                tsslPosition.Text = editorInstance.PositionInfo;
            }
            else if (rtfEditorInstance != null)
            {
                tsslPosition.Text = rtfEditorInstance.PositionInfo;
            }
            else
            {
                tsslPosition.Text = string.Empty;
            }
        }
        /// <summary>
        /// 处理命令行参数
        /// </summary>
        private void DoWithParameters()
        {
            // With no command-line arguments, a new empty editor is opened only when the
            // StartWithNewEditor setting reads true. The handler is called directly with null
            // sender and args.
            if (Parameters.Count <= 0)
            {
                if (Config.GetValue("StartWithNewEditor", true))
                {
                    tsmFileNewEditor_Click(null, null);
                }
            }
            else
            {
                // Each argument that names an existing file is opened in order, and the rest are
                // skipped without notice. If arguments were given but none exist, no window is
                // opened and no new editor is created either.
                foreach (string fileInfo in Parameters)
                {
                    if (File.Exists(fileInfo))
                    {
                        OpenFile(fileInfo);
                    }
                }
            }
        }
        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="Filename">待打开的文件</param>
        private void OpenFile(string Filename)
        {
            // Null, empty, blank and missing paths all return without a message. The trimmed name
            // is the one used from here on.
            if (string.IsNullOrEmpty(Filename))
            {
                return;
            }
            string strFilename = Filename.Trim();
            if (strFilename.Length <= 0)
            {
                return;
            }
            if (!File.Exists(strFilename))
            {
                return;
            }
            try
            {
                // After NewWindow, the handlers below go to whatever is then active. The wiring
                // depends on the factory leaving the new window active.
                Factory.NewWindow(strFilename);

                Editor editorInstance = ActiveEditor;
                if (editorInstance != null)
                {
                    // Each handler is removed before it is added. A delegate on the same target
                    // and method compares equal, so if the factory returns an already-open editor,
                    // it still ends up with exactly one subscription per event.
                    editorInstance.EditorModifiedChanged -= new EventHandler(EditorModifiedChanged);
                    editorInstance.EditorModifiedChanged += new EventHandler(EditorModifiedChanged);
                    editorInstance.EditorSelectionChanged -= new EventHandler(EditorSelectionChanged);
                    editorInstance.EditorSelectionChanged += new EventHandler(EditorSelectionChanged);
                    editorInstance.EditorFileSaved -= new EventHandler(EditorFileSaved);
                    editorInstance.EditorFileSaved += new EventHandler(EditorFileSaved);
                    editorInstance.EditorCaretChanged -= new EventHandler(EditorCaretChanged);
                    editorInstance.EditorCaretChanged += new EventHandler(EditorCaretChanged);
                }

                // The RTF editor gets the same wiring minus a caret handler; its position is
                // refreshed through RTFEditorSelectionChanged instead.
                RTFEditor rtfEditorInstance = ActiveRTFEditor;
                if (rtfEditorInstance != null)
                {
                    rtfEditorInstance.EditorModifiedChanged -= new EventHandler(RTFEditorModifiedChanged);
                    rtfEditorInstance.EditorModifiedChanged += new EventHandler(RTFEditorModifiedChanged);
                    rtfEditorInstance.EditorSelectionChanged -= new EventHandler(RTFEditorSelectionChanged);
                    rtfEditorInstance.EditorSelectionChanged += new EventHandler(RTFEditorSelectionChanged);
                    rtfEditorInstance.EditorFileSaved -= new EventHandler(RTFEditorFileSaved);
                    rtfEditorInstance.EditorFileSaved += new EventHandler(RTFEditorFileSaved);
                }

                // Every opened window reports closing to WindowFormClosed, whatever its kind.
                Window windowInstance = ActiveWindow;
                if (windowInstance != null)
                {
                    windowInstance.FormClosed -= new FormClosedEventHandler(WindowFormClosed);
                    windowInstance.FormClosed += new FormClosedEventHandler(WindowFormClosed);
                }
            }
            catch (Exception exp)
            {
                // Any failure while creating or wiring the window is only logged by message, and
                // the user sees no dialog.
                LogManager.WriteLog(exp.Message);
            }
        }
        /// <summary>
        /// 打开U　RL
        /// </summary>
        /// <param name="URLInfo">网址信息</param>
        /// <param name="TextInfo">显示信息</param>
        /// <param name="CheckReopened">检查打开</param>
        public void OpenURL(string URLInfo, string TextInfo, bool CheckReopened)
        {
            try
            {
                // CheckReopened is passed through to the factory, and the handlers below are then
                // attached to the active browser, once even when the factory reuses it.
                Factory.NewBrowser(URLInfo, TextInfo, CheckReopened);

                Browser browserInstance = ActiveBrowser;
                if (browserInstance != null)
                {
                    browserInstance.DocumentCompleted -= new EventHandler(BrowserDocumentCompleted);
                    browserInstance.DocumentCompleted += new EventHandler(BrowserDocumentCompleted);
                    browserInstance.ProgressChanged -= new WebBrowserProgressChangedEventHandler(BrowserProgressChanged);
                    browserInstance.ProgressChanged += new WebBrowserProgressChangedEventHandler(BrowserProgressChanged);
                    browserInstance.StatusTextChanged -= new EventHandler(BrowserStatusTextChanged);
                    browserInstance.StatusTextChanged += new EventHandler(BrowserStatusTextChanged);

                    browserInstance.FormClosed -= new FormClosedEventHandler(WindowFormClosed);
                    browserInstance.FormClosed += new FormClosedEventHandler(WindowFormClosed);
                }
            }
            catch (Exception exp)
            {
                // As in OpenFile, a failure is logged by message only and nothing is shown to the
                // user.
                LogManager.WriteLog(exp.Message);
            }
        }
        /// <summary>
        /// 获取窗口序号
        /// </summary>
        /// <param name="ChildForm">指定窗口</param>
        /// <returns>序号</returns>
        private int GetChildFormIndex(Form ChildForm)
        {
            // Linear search by Equals over MdiChildren. For three children with the target second,
            // the loop breaks at 1 and returns 1. If the loop runs to the end, the index equals
            // the length and -1 is returned.
            int intIndex = 0;

            intIndex = 0;
            for (; intIndex < this.MdiChildren.Length; intIndex++)
            {
                if (this.MdiChildren[intIndex].Equals(ChildForm))
                {
                    break;
                }
            }

            if (intIndex >= this.MdiChildren.Length)
            {
                return -1;
            }
            return intIndex;
        }
        /// <summary>
        /// 获取收藏网址
        /// </summary>
        /// <param name="URLFilename">收藏文件</param>
        /// <returns>收藏网址</returns>
        private string GetUrlFromFile(string URLFilename)
        {
            // Null, empty or missing files give an empty string, which LoadFavoriteList treats as
            // not a favorite.
            if (string.IsNullOrEmpty(URLFilename))
            {
                return string.Empty;
            }
            if (!File.Exists(URLFilename))
            {
                return string.Empty;
            }

            string strFullUrl = string.Empty;
            string strBaseUrl = string.Empty;
            // The whole file is read with Encoding.Default, the system's ANSI code page, and lines
            // are checked in order against the two key prefixes with case-sensitive matching and
            // no trimming.
            string[] linesInfo = File.ReadAllLines(URLFilename, Encoding.Default);
            foreach (string lineInfo in linesInfo)
            {
                // A non-empty BASEURL value returns at once, so it wins only if it comes before
                // the first URL line. An empty BASEURL= line is skipped and scanning continues.
                if (lineInfo.StartsWith("BASEURL="))
                {
                    strBaseUrl = lineInfo.Substring("BASEURL=".Length);
                    if (strBaseUrl.Length <= 0)
                    {
                        continue;
                    }
                    else
                    {
                        return strBaseUrl;
                    }
                }
                // The first URL= line returns its value even when that value is empty. In that
                // case the file is skipped, because lines after it are never read.
                if (lineInfo.StartsWith("URL="))
                {
                    strFullUrl = lineInfo.Substring("URL=".Length);
                    return strFullUrl;
                }
            }
            // An empty result means neither key was found, so no menu entry is made.
            return string.Empty;
        }
        #endregion

        #region 事件处理
        /// <summary>
        ///  窗口加载
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Both branches run the same steps in the same order. With the splash screen on, its
            // status text is updated before each step, and the splash is closed before the files
            // are opened: under Mono opening them while the splash thread runs can hang the start.
            bool IsStartWithSplash = Config.GetValue("StartWithSplash", true);
            if (IsStartWithSplash)
            {
                Splasher.Show();
                Splasher.Status = ResourceHelper.GetString("SLoadResource");
                InitIcon();
                InitShow();

                Splasher.Status = ResourceHelper.GetString("SLoadFavorite");
                LoadFavoriteMenu();

                Splasher.Status = ResourceHelper.GetString("SLoadAdvanced");
                LoadTools();

                Splasher.Status = ResourceHelper.GetString("SLoadAddIn");
                LoadAddin();

                Splasher.Status = ResourceHelper.GetString("SLoadForm");

                // ToolStripManager.Renderer is static, so this renderer applies to every tool
                // strip in the process that uses the manager's render mode, not just this form's.
                if (Config.GetValue("UseNewMenuStyle", true))
                {
                    ToolStripManager.Renderer = new Office2007Renderer.Office2007Renderer();
                }

                Splasher.Close();

                DoWithParameters();

                // After the splash closes and files are opened, the main window is activated to
                // bring it forward. The no-splash branch skips this call.
                Activate();
            }
            else
            {
                InitIcon();
                InitShow();

                LoadFavoriteMenu();

                LoadTools();

                LoadAddin();

                if (Config.GetValue("UseNewMenuStyle", true))
                {
                    ToolStripManager.Renderer = new Office2007Renderer.Office2007Renderer();
                }

                DoWithParameters();
            }
        }
        /// <summary>
        /// 窗口拖拽进入
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void frmMain_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag over the form is accepted as a copy, whatever its data. The drop handler
            // is what filters out anything that is not a file list.
            e.Effect = DragDropEffects.Copy;
        }
        /// <summary>
        /// 窗口放下文件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void frmMain_DragDrop(object sender, DragEventArgs e)
        {
            // Only file-list drops are handled; text and other formats are ignored.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] strFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
                for (int i = 0; i < strFiles.Length; i++)
                {
                    // File.Exists is false for folders, so dropped directories are skipped. Each
                    // remaining file goes through OpenFile, which checks the path again and opens
                    // its own window.
                    if (File.Exists(strFiles[i]))
                    {
                        OpenFile(strFiles[i]);
                    }
                }
            }
        }
        /// <summary>
        /// 活动窗口改变
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void frmMain_MdiChildActivate(object sender, EventArgs e)
        {
            // When no Window is active this handler does nothing, so the title and menu states
            // keep their last values until another refresh runs.
            Window windowInstance = ActiveWindow;
            if (windowInstance != null)
            {
                // A saved document shows its full path in the title, and an unsaved one falls back
                // to its tab text.
                string strTitle = windowInstance.Filename != null && windowInstance.Filename.Length > 0 ?
                    windowInstance.Filename : windowInstance.TabText;

                // The title is built from the AAppTitle resource format string, with " - " and the
                // document title passed as its argument.
                this.Text = string.Format(ResourceHelper.GetString("AAppTitle"),
                    " - " + strTitle);

                SetOpenOrCloseState();
            }
        }
        /// <summary>
        /// 窗体被激活
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void frmMain_Activated(object sender, EventArgs e)
        {
            // 验证文件数据
            foreach (Form childForm in MdiChildren)
            {
                // Each time the main window is activated, every open plain editor validates its
                // file. RTF editors, browsers and other child kinds are not checked.
                if (childForm is Editor)
                {
                    (childForm as Editor).ValidateFile();
                }
            }
            // The form is activated again after validation, which brings it back to the front if a
            // validation step took focus away.
            Activate();
        }
        /// <summary>
        /// 有新实例消息
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="message">消息内容</param>
        private void SingleInstanceApplication_NewInstanceMessage(object sender, object message)
        {
            // The message content is ignored; a message from another instance only brings this
            // window to the front.
            Activate();
        }
        #endregion
    }
}
