/*
 * Sets up the main window of a docking document editor. The constructor creates the controls,
 * turns the dock panel into an MDI host, and creates the parameter list, configuration and window
 * factory. The typed Active... properties read the current MDI child and return it as a Window,
 * Editor, RTFEditor, Browser or Photo, or null, so callers can choose an action by document kind.
 * InitShow and InitIcon fill in captions, images and tooltips from resource keys. Both read and
 * write the designer fields declared here, so they must run after InitializeComponent, and the tab
 * menu copies in InitShow take the main menu text as it stands at that moment.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace iNotepad.Forms
{
    public partial class frmMain : Form
    {

        #region 定义变量
        // 保存执行程序参数
        private List<string> Parameters;
        // 保存程序配置
        private Setting.AppConfig Config;
        // 保存窗口工厂
        private Document.WindowFactory Factory;
        #endregion

        #region 编辑器菜单
        /// <summary>
        /// These are the menu, toolbar, status bar, dock panel and tab menu fields. The constructor
        /// calls InitializeComponent before it touches any of them, and InitShow and InitIcon
        /// assume they are already set, so reading one any earlier gives null.
        /// </summary>
        private ToolStripMenuItem tsmFileExit;
        private ToolStripSeparator tsFileBlank4;
        private ToolStripMenuItem tsmFilePrintSetting;
        private ToolStripMenuItem tsmFilePrint;
        private ToolStripMenuItem tsmFilePrintPreview;
        private ToolStripSeparator tsFileBlank3;
        private ToolStripMenuItem tsmFileAction;
        private ToolStripSeparator tsFileBlank2;
        private ToolStripMenuItem tsmFileCloseAll;
        private ToolStripMenuItem tsmFileClose;
        private ToolStripSeparator tsFileBlank1;
        private ToolStripMenuItem tsmFileSaveAll;
        private ToolStripMenuItem tsmFileSaveAs;
        private ToolStripMenuItem tsmFileSave;
        private ToolStripSeparator tsFileBlank0;
        private StatusStrip ssStatus;
        private ToolStrip tsTools;
        private ToolStripButton tsbNew;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbSaveAll;
        private ToolStripButton tsbClose;
        private ToolStripButton tsbCloseAll;
        private ToolStripSeparator tssBlank0;
        private ToolStripButton tsbPrint;
        private ToolStripButton tsbPreview;
        private ToolStripSeparator tssBlank1;
        private ToolStripStatusLabel tsslTip;
        private ToolStripStatusLabel tsslModified;
        private ToolStripMenuItem tsmFile;
        private ToolStripMenuItem tsmFileNew;
        private ToolStripMenuItem tsmFileOpen;
        private ToolStripMenuItem tsmFileOpenFile;
        private ToolStripMenuItem tsmFileOpenProject;
        private ToolStripMenuItem tsmEdit;
        private ToolStripMenuItem tsmSearch;
        private ToolStripMenuItem tsmView;
        private ToolStripMenuItem tsmAdvanced;
        private ToolStripMenuItem tsmWindow;
        private ToolStripMenuItem tsmHelp;
        /// <summary>
        /// InitShow walks this strip's top-level Items to caption the menus. A new top-level
        /// ToolStripMenuItem added here is picked up by that loop with no other change.
        /// </summary>
        private MenuStrip msMainMenu;
        private ToolStripMenuItem tsmEditUndo;
        private ToolStripMenuItem tsmEditRedo;
        private ToolStripSeparator tsmEditBlank0;
        private ToolStripMenuItem tsmEditCut;
        private ToolStripMenuItem tsmEditCopy;
        private ToolStripMenuItem tsmEditPaste;
        private ToolStripSeparator tsmEditBlank1;
        private ToolStripSeparator tsmEditBlank2;
        private ToolStripMenuItem tsmSearchFind;
        private ToolStripMenuItem tsmSearchFindNext;
        private ToolStripMenuItem tsmSearchFindPrevious;
        private ToolStripSeparator tsmSearchBlank0;
        private ToolStripMenuItem tsmSearchReplace;
        private ToolStripSeparator tsmSearchBlank1;
        private ToolStripMenuItem tsmSearchFindInFiles;
        private ToolStripMenuItem tsmSearchReplaceInFiles;
        private ToolStripMenuItem tsmHelpHelp;
        private ToolStripSeparator tsmHelpBlank0;
        private ToolStripMenuItem tsmHelpVisitHomepage;
        private ToolStripMenuItem tsmHelpContactAuthor;
        private ToolStripMenuItem tsmHelpCheckUpdate;
        private ToolStripMenuItem tsmHelpDonate;
        private ToolStripSeparator tsmHelpBlank1;
        private ToolStripMenuItem tsmHelpAbout;
        private ToolStripSeparator tsmWindowBlank1;
        private ToolStripMenuItem tsmWindowSaveAll;
        private ToolStripMenuItem tsmWindowCloseAll;
        private ToolStripMenuItem tsmViewToolbar;
        private ToolStripMenuItem tsmViewWindow;
        private ToolStripSeparator tsmViewBlank0;
        private ToolStripSeparator tsmViewBlank1;
        private ToolStripMenuItem tsmViewAlwaysOnTop;
        private ToolStripMenuItem tsmViewWindowsExplorer;
        private ToolStripMenuItem tsmViewWindowsProject;
        private ToolStripMenuItem tsmViewWindowsSQLServer;
        private ToolStripMenuItem tsmViewWindowsOutput;
        private ToolStripSeparator tssBlank2;
        /// <summary>
        /// The combo box works beside tsbGo and tsdbCommandType on the toolbar, but InitIcon gives
        /// it no image, text or tooltip; only the button and the drop-down get those.
        /// </summary>
        private ToolStripComboBox tscbCommand;
        private ToolStripButton tsbGo;
        private ToolStripMenuItem tsmViewIncreaseFontSize;
        private ToolStripMenuItem tsmViewDecreaseFontSize;
        private ToolStripMenuItem tsmEditCustomCopy;
        private ToolStripMenuItem tsmEditCustomCopyDateTime;
        private ToolStripMenuItem tsmEditCustomCopyFilename;
        private ToolStripMenuItem tsmEditCustomCopyFile;
        private ToolStripMenuItem tsmAdvancedSetting;
        private ToolStripMenuItem tsmViewFont;
        private ToolStripMenuItem tsmViewWindowsCommand;
        private ToolStripSeparator tssBlank3;
        private ToolStripButton tsbShowInBrowser;
        private ToolStripButton tsbShowTextInBrowser;
        private ToolStripSeparator tsmEditCustomCopyBlank0;
        private ToolStripMenuItem tsmViewWindowsFavorite;
        private ToolStripMenuItem tsmFileActionLocate;
        private ToolStripMenuItem tsmFileActionRename;
        private ToolStripMenuItem tsmFileActionInsertAsText;
        private ToolStripMenuItem tsmFileActionDelete;
        private ToolStripMenuItem tsmFileActionCopyTo;
        private ToolStripMenuItem tsmFileActionMoveTo;
        private ToolStripSeparator tsmFileActionBlank0;
        private ToolStripMenuItem tsmFileActionSendMail;
        private ToolStripMenuItem tsmFileActionSendMailAsAttachment;
        private ToolStripSeparator tsmFileActionBlank1;
        private ToolStripStatusLabel tsslPosition;
        private ToolStripStatusLabel tsslDate;
        /// <summary>
        /// This is the form's one DockPanel. The constructor gives it PlainTheme, the DockingMdi
        /// style and a ContentAdded handler, and MainPanel hands out this same instance.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockPanel dkpClient;
        private ToolStripMenuItem tsmAdvancedToolsSetting;
        private ToolStripMenuItem tsmEditDelete;
        private ToolStripMenuItem tsmEditClearAll;
        private ToolStripMenuItem tsmEditSelectAll;
        private ToolStripSeparator tsmEditBlank3;
        private ToolStripMenuItem tsmEditCustomCopyFilePath;
        private ToolStripMenuItem tsmFileCompareFiles;
        private ToolStripMenuItem tsmFileCloseAllButThis;
        private ToolStripButton tsbDefaultOpen;
        /// <summary>
        /// InitIcon gives this drop-down an image and a tooltip but no Text. The command entries
        /// captioned right after it in InitIcon get their text there.
        /// </summary>
        private ToolStripDropDownButton tsdbCommandType;
        private ToolStripMenuItem tsmQuickFind;
        private ToolStripMenuItem tsmRunCommand;
        private ToolStripMenuItem tsmSearchOnline;
        private ToolStripMenuItem tsmShowDictionary;
        private ToolStripMenuItem tsmFileClosedFiles;
        private ToolStripSeparator tsmFileClosedFilesBlank0;
        private ToolStripMenuItem tsmFileClosedFilesOpenAll;
        /// <summary>
        /// The encoding drop-down and the items from tsmDefault to tsmUTF32 get no text or tooltip
        /// in InitShow or InitIcon.
        /// </summary>
        private ToolStripDropDownButton tsddbEncoding;
        private ToolStripMenuItem tsmDefault;
        private ToolStripMenuItem tsmASCII;
        private ToolStripMenuItem tsmUnicode;
        private ToolStripMenuItem tsmBigEndianUnicode;
        private ToolStripMenuItem tsmUTF7;
        private ToolStripMenuItem tsmUTF8;
        private ToolStripMenuItem tsmUTF16BE;
        private ToolStripMenuItem tsmUTF32;
        private ToolStripMenuItem tsmWindowAutoHideAll;
        /// <summary>
        /// The items of this menu mirror File menu entries. InitShow copies most of their captions
        /// from the matching main menu items, and InitIcon gives them mostly the same image keys,
        /// so a change on a File item reaches the tab menu only through those two methods.
        /// </summary>
        private ContextMenuStrip cmsTabMenu;
        private ToolStripMenuItem tsmNew;
        private ToolStripMenuItem tsmOpen;
        private ToolStripMenuItem tsmSave;
        private ToolStripMenuItem tsmSaveAs;
        private ToolStripMenuItem tsmSaveAll;
        private ToolStripSeparator tsmBlank0;
        private ToolStripMenuItem tsmClose;
        private ToolStripMenuItem tsmCloseAll;
        private ToolStripMenuItem tsmCloseAllButThis;
        private ToolStripSeparator tsmBlank1;
        private ToolStripMenuItem tsmLocate;
        private ToolStripMenuItem tsmDefaultOpen;
        private ToolStripSeparator tsmBlank2;
        private ToolStripMenuItem tsmCopyFilename;
        private ToolStripSeparator tsmBlank3;
        private ToolStripMenuItem tsmRename;
        private ToolStripMenuItem tsmMoveTo;
        private ToolStripMenuItem tsmCopyTo;
        private ToolStripMenuItem tsmDeleteFile;
        private ToolStripMenuItem tsmFileCaptureScreen;
        private ToolStripButton tsbCapture;
        private ToolStripMenuItem tsmWindowNew;
        private ToolStripMenuItem tsmWindowPrevious;
        private ToolStripMenuItem tsmWindowNext;
        private ToolStripSeparator tsmWindowBlank0;
        private ToolStripMenuItem tsmFileActionToggleReadOnly;
        private ToolStripMenuItem tsmToggleReadOnly;
        private ToolStripMenuItem tsmViewStatusBar;
        private ToolStripButton tsbCompareFiles;
        private ToolStripButton tsbExplorer;
        private ToolStripButton tsbFavorite;
        private ToolStripButton tsbSQLServer;
        private ToolStripButton tsbCommandPrompt;
        private ToolStripMenuItem tsmFavorite;
        private ToolStripMenuItem tsmHelpLanguages;
        private ToolStripMenuItem tsmHelpLanguagesEnglish;
        private ToolStripMenuItem tsmHelpLanguagesChinese;
        private ToolStripMenuItem tsmOpenURL;
        private ToolStripProgressBar tspbProcess;
        private ToolStripButton tsbOpenFile;
        private ToolStripButton tsbOpenProject;
        /// <summary>
        /// InitIcon gives tsmFileNewEditor, tsmFileNewRTFEditor and tsmFileNewBrowser no image or
        /// text; only tsmFileNew gets one.
        /// </summary>
        private ToolStripMenuItem tsmFileNewEditor;
        private ToolStripMenuItem tsmFileNewRTFEditor;
        private ToolStripMenuItem tsmFileNewBrowser;
        #endregion

        #region 构造函数
        /// <summary>
        /// InitializeComponent must run before WindowFactory is built, because the factory receives
        /// this form and may reach its designer controls, such as the dock panel.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            // The theme and document style are set before anything is added to the panel.
            // DockingMdi makes documents MDI children of this form, and that is what lets
            // ActiveMdiChild, and so every Active... property below, see the current document.
            this.dkpClient.Theme = new PlainTheme();
            this.dkpClient.DocumentStyle = DocumentStyle.DockingMdi;
            // The handler is subscribed once, here, so it runs for each content added to the panel
            // for as long as the form lives. A second subscription anywhere else would make it run
            // twice per add.
            this.dkpClient.ContentAdded += new EventHandler<DockContentEventArgs>(dkpClient_ContentAdded);
            // The list is created empty. The string[] constructor appends to it afterwards, so
            // with the parameterless constructor it stays empty.
            this.Parameters = new List<string>();
            // One AppConfig is built for each frmMain instance, and what it holds comes from its
            // own constructor.
            this.Config = new Setting.AppConfig();
            // The factory holds a reference to this form, so it should be created only after the
            // form's controls exist.
            this.Factory = new Document.WindowFactory(this);
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so Parameters already exists before the
        /// arguments are appended; without the chain AddRange would run on a null list.
        /// </summary>
        public frmMain(string[] args)
            : this()
        {
            // Arguments are kept in order and not run here. A null args array makes AddRange
            // throw, so callers pass an empty array when there are none.
            this.Parameters.AddRange(args);
        }
        #endregion

        #region 定义属性
        /// <summary>
        /// All five Active... properties read ActiveMdiChild afresh on each get. A value kept in a
        /// local goes stale once another document is activated or the document closes, so read them
        /// at the point of use.
        /// </summary>
        private iNotepad.Forms.Document.Window ActiveWindow
        {
            get
            {
                // Returns null when no MDI child is active or the active child is not a Window, so
                // every caller must null-check before using the document.
                return (this.ActiveMdiChild is iNotepad.Forms.Document.Window) ? (this.ActiveMdiChild as iNotepad.Forms.Document.Window) : null;
            }
        }

        /// <summary>
        /// Example: when the active child is a Window that is also a Browser, ActiveWindow and
        /// ActiveBrowser return it. ActiveEditor, ActiveRTFEditor and ActivePhoto return null
        /// unless that same object also derives from their type.
        /// </summary>
        private iNotepad.Forms.Document.Editor ActiveEditor
        {
            get
            {
                // The type test is against Window, but the cast is to Editor; when the active
                // child is a Window of another kind, "as" yields null, so callers must null-check
                // even when a document is open.
                return (this.ActiveMdiChild is iNotepad.Forms.Document.Window) ? (this.ActiveMdiChild as iNotepad.Forms.Document.Editor) : null;
            }
        }

        /// <summary>
        /// The outer "is Window" test also makes this null for an RTFEditor that is not a Window,
        /// so only objects of both types are ever returned.
        /// </summary>
        private iNotepad.Forms.Document.RTFEditor ActiveRTFEditor
        {
            get
            {
                // Same pattern as ActiveEditor: null unless the active child is itself an
                // RTFEditor, even when another Window kind is active.
                return (this.ActiveMdiChild is iNotepad.Forms.Document.Window) ? (this.ActiveMdiChild as iNotepad.Forms.Document.RTFEditor) : null;
            }
        }

        private iNotepad.Forms.Document.Browser ActiveBrowser
        {
            get
            {
                // Null unless the active child is a Browser; a text editor or picture being active
                // also gives null.
                return (this.ActiveMdiChild is iNotepad.Forms.Document.Window) ? (this.ActiveMdiChild as iNotepad.Forms.Document.Browser) : null;
            }
        }

        private iNotepad.Forms.Document.Photo ActivePhoto
        {
            get
            {
                // Null unless the active child is a Photo.
                return (this.ActiveMdiChild is iNotepad.Forms.Document.Window) ? (this.ActiveMdiChild as iNotepad.Forms.Document.Photo) : null;
            }
        }

        /// <summary>
        /// Exposes the dock panel so that document and pane windows can attach themselves to this
        /// form.
        /// </summary>
        public WeifenLuo.WinFormsUI.Docking.DockPanel MainPanel
        {
            get
            {
                // This returns the field itself, so any setting a caller changes on it applies to
                // the form's own panel.
                return this.dkpClient;
            }
        }
        #endregion

        #region 配置界面
        /// <summary>
        /// Sets the window caption and localized menu captions. It must run before the tab context
        /// menu captions are copied, because those copies read the main menu text as it stands at
        /// that moment.
        /// </summary>
        private void InitShow()
        {
            // The "App" icon resource is also loaded in InitIcon for the About item, so changing
            // that one resource changes both the form icon and that menu image.
            this.Icon = ResourceHelper.LoadIcon("App");
            // The caption comes from the "AAppName" key and replaces whatever text the form had
            // before.
            this.Text = ResourceHelper.GetString("AAppName");

            // Only ToolStripMenuItem entries are passed on; separators and other strip items in
            // the main menu bar are skipped.
            foreach (ToolStripItem item in this.msMainMenu.Items)
            {
                // InitMenu receives only the top-level item. The nested items copied below, such
                // as the Action entries, must already hold their text by the end of this loop,
                // because the copies read them right after it.
                if (item is ToolStripMenuItem)
                {
                    InitMenu(item as ToolStripMenuItem);
                }
            }

            // 标签页右键菜单沿用主菜单的文字
            this.tsmNew.Text = this.tsmFileNew.Text;
            // The copies are taken once. If the language is switched later, InitShow has to run
            // again, or the tab menu keeps the old wording.
            this.tsmOpen.Text = this.tsmFileOpen.Text;
            this.tsmSave.Text = this.tsmFileSave.Text;
            this.tsmSaveAs.Text = this.tsmFileSaveAs.Text;
            this.tsmSaveAll.Text = this.tsmFileSaveAll.Text;
            this.tsmClose.Text = this.tsmFileClose.Text;
            this.tsmCloseAll.Text = this.tsmFileCloseAll.Text;
            this.tsmCloseAllButThis.Text = this.tsmFileCloseAllButThis.Text;
            // Locate and ToggleReadOnly copy from items inside the File Action group rather than
            // from top-level File items. Whatever text those nested items hold at this moment is
            // what the tab menu shows.
            this.tsmLocate.Text = this.tsmFileActionLocate.Text;
            this.tsmToggleReadOnly.Text = this.tsmFileActionToggleReadOnly.Text;
            // These two entries have no main menu twin, so their text comes straight from the
            // resources.
            this.tsmDefaultOpen.Text = ResourceHelper.GetString("FDefaultOpen");
            this.tsmCopyFilename.Text = ResourceHelper.GetString("FCopyFilename");
            // Rename, Move To, Copy To and Delete also come from the Action group, so they match
            // those entries only as of this copy.
            this.tsmRename.Text = this.tsmFileActionRename.Text;
            this.tsmMoveTo.Text = this.tsmFileActionMoveTo.Text;
            this.tsmCopyTo.Text = this.tsmFileActionCopyTo.Text;
            // The text comes from tsmFileActionDelete, the file action, not from tsmEditDelete,
            // which InitIcon gives the separate "Delete" image.
            this.tsmDeleteFile.Text = this.tsmFileActionDelete.Text;
        }

        /// <summary>
        /// Loads images, toolbar captions and tooltips by resource key. Several keys are shared
        /// across menu, toolbar and tab menu items, so renaming one resource changes all of its
        /// uses.
        /// </summary>
        private void InitIcon()
        {
            // 文件菜单
            this.tsmFileNew.Image = ResourceHelper.LoadBitmap("New");
            this.tsmFileOpen.Image = ResourceHelper.LoadBitmap("Open");
            this.tsmFileOpenFile.Image = ResourceHelper.LoadBitmap("OpenFile");
            this.tsmFileOpenProject.Image = ResourceHelper.LoadBitmap("OpenProject");
            this.tsmFileSave.Image = ResourceHelper.LoadBitmap("Save");
            this.tsmFileSaveAs.Image = ResourceHelper.LoadBitmap("SaveAs");
            this.tsmFileSaveAll.Image = ResourceHelper.LoadBitmap("SaveAll");
            this.tsmFileClose.Image = ResourceHelper.LoadBitmap("Close");
            this.tsmFileCloseAll.Image = ResourceHelper.LoadBitmap("CloseAll");
            this.tsmFileCompareFiles.Image = ResourceHelper.LoadBitmap("Compare");
            // "Capture" also goes on tsbCapture, just as "Compare" above also goes on
            // tsbCompareFiles, so these toolbar buttons look like their File menu twins.
            this.tsmFileCaptureScreen.Image = ResourceHelper.LoadBitmap("Capture");
            this.tsmFileActionLocate.Image = ResourceHelper.LoadBitmap("Locate");
            // "ReadOnly" is shared with the tab menu's tsmToggleReadOnly.
            this.tsmFileActionToggleReadOnly.Image = ResourceHelper.LoadBitmap("ReadOnly");
            this.tsmFileActionRename.Image = ResourceHelper.LoadBitmap("Rename");
            // The file action uses "DeleteFile" while tsmEditDelete below uses "Delete", so the
            // two delete commands show different images. The tab menu's tsmDeleteFile reuses
            // "DeleteFile".
            this.tsmFileActionDelete.Image = ResourceHelper.LoadBitmap("DeleteFile");
            this.tsmFileActionInsertAsText.Image = ResourceHelper.LoadBitmap("InsertFile");
            this.tsmFileActionSendMail.Image = ResourceHelper.LoadBitmap("Email");
            // The "SendMail" image goes on the attachment item, while the plain send-mail item
            // uses "Email", which is also the image for contacting the author.
            this.tsmFileActionSendMailAsAttachment.Image = ResourceHelper.LoadBitmap("SendMail");
            this.tsmFileActionMoveTo.Image = ResourceHelper.LoadBitmap("MoveFile");
            // "CopyFile" is also used by tsmEditCustomCopyFile and by the tab menu's tsmCopyTo, so
            // three items show this image.
            this.tsmFileActionCopyTo.Image = ResourceHelper.LoadBitmap("CopyFile");
            this.tsmFilePrint.Image = ResourceHelper.LoadBitmap("Print");
            this.tsmFilePrintPreview.Image = ResourceHelper.LoadBitmap("Preview");
            this.tsmFilePrintSetting.Image = ResourceHelper.LoadBitmap("PrintSetting");
            this.tsmFileExit.Image = ResourceHelper.LoadBitmap("Exit");

            // 编辑菜单
            this.tsmEditUndo.Image = ResourceHelper.LoadBitmap("Undo");
            this.tsmEditRedo.Image = ResourceHelper.LoadBitmap("Redo");
            this.tsmEditCut.Image = ResourceHelper.LoadBitmap("Cut");
            this.tsmEditCopy.Image = ResourceHelper.LoadBitmap("Copy");
            this.tsmEditPaste.Image = ResourceHelper.LoadBitmap("Paste");
            this.tsmEditDelete.Image = ResourceHelper.LoadBitmap("Delete");
            // The Clear All item uses the "ClearText" key rather than a key named after the item.
            this.tsmEditClearAll.Image = ResourceHelper.LoadBitmap("ClearText");
            this.tsmEditSelectAll.Image = ResourceHelper.LoadBitmap("SelectAll");
            this.tsmEditCustomCopyDateTime.Image = ResourceHelper.LoadBitmap("DateTime");
            // "CopyFilename" is shared with the tab menu's tsmCopyFilename.
            this.tsmEditCustomCopyFilename.Image = ResourceHelper.LoadBitmap("CopyFilename");
            this.tsmEditCustomCopyFile.Image = ResourceHelper.LoadBitmap("CopyFile");

            // 搜索菜单
            this.tsmSearchFind.Image = ResourceHelper.LoadBitmap("Find");
            this.tsmSearchFindNext.Image = ResourceHelper.LoadBitmap("FindNext");
            this.tsmSearchFindPrevious.Image = ResourceHelper.LoadBitmap("FindPrev");
            this.tsmSearchReplace.Image = ResourceHelper.LoadBitmap("Replace");
            this.tsmSearchFindInFiles.Image = ResourceHelper.LoadBitmap("FindInFiles");
            this.tsmSearchReplaceInFiles.Image = ResourceHelper.LoadBitmap("ReplaceInFiles");

            // 视图菜单
            this.tsmViewToolbar.Image = ResourceHelper.LoadBitmap("Toolbar");
            this.tsmViewWindow.Image = ResourceHelper.LoadBitmap("Window");
            this.tsmViewFont.Image = ResourceHelper.LoadBitmap("Font");
            // "FontA" and "FontV" are the keys for the increase and decrease font size items.
            this.tsmViewIncreaseFontSize.Image = ResourceHelper.LoadBitmap("FontA");
            this.tsmViewDecreaseFontSize.Image = ResourceHelper.LoadBitmap("FontV");
            this.tsmViewAlwaysOnTop.Image = ResourceHelper.LoadBitmap("AlwaysOnTop");

            // 高级菜单
            this.tsmAdvancedToolsSetting.Image = ResourceHelper.LoadBitmap("Tools");
            this.tsmAdvancedSetting.Image = ResourceHelper.LoadBitmap("Setting");

            // 窗口菜单
            this.tsmWindowSaveAll.Image = ResourceHelper.LoadBitmap("SaveAll");
            this.tsmWindowCloseAll.Image = ResourceHelper.LoadBitmap("CloseAll");

            // 帮助菜单
            this.tsmHelpHelp.Image = ResourceHelper.LoadBitmap("Help");
            this.tsmHelpVisitHomepage.Image = ResourceHelper.LoadBitmap("Home");
            this.tsmHelpContactAuthor.Image = ResourceHelper.LoadBitmap("Email");
            this.tsmHelpCheckUpdate.Image = ResourceHelper.LoadBitmap("CheckUpdate");
            this.tsmHelpDonate.Image = ResourceHelper.LoadBitmap("Donate");
            // The About item has no bitmap resource of its own and reuses the application icon,
            // converted to a bitmap.
            this.tsmHelpAbout.Image = ResourceHelper.LoadIcon("App").ToBitmap();

            // 工具栏
            this.tsbNew.Image = ResourceHelper.LoadBitmap("New");
            // The Open File button uses the generic "Open" image, as tsmFileOpen does, not the
            // "OpenFile" image of its submenu entry. tsbOpenProject, by contrast, does match its
            // entry.
            this.tsbOpenFile.Image = ResourceHelper.LoadBitmap("Open");
            this.tsbOpenProject.Image = ResourceHelper.LoadBitmap("OpenProject");
            this.tsbSave.Image = ResourceHelper.LoadBitmap("Save");
            this.tsbSaveAll.Image = ResourceHelper.LoadBitmap("SaveAll");
            this.tsbClose.Image = ResourceHelper.LoadBitmap("Close");
            this.tsbCloseAll.Image = ResourceHelper.LoadBitmap("CloseAll");
            this.tsbPrint.Image = ResourceHelper.LoadBitmap("Print");
            this.tsbPreview.Image = ResourceHelper.LoadBitmap("Preview");
            // The command-type drop-down starts with the quick-find image, matching its first
            // entry.
            this.tsdbCommandType.Image = ResourceHelper.LoadBitmap("Find");
            this.tsmQuickFind.Image = ResourceHelper.LoadBitmap("Find");
            this.tsmRunCommand.Image = ResourceHelper.LoadBitmap("Execute");
            this.tsmSearchOnline.Image = ResourceHelper.LoadBitmap("SearchOnline");
            // The Open URL entry uses the "IE" key.
            this.tsmOpenURL.Image = ResourceHelper.LoadBitmap("IE");
            this.tsmShowDictionary.Image = ResourceHelper.LoadBitmap("ShowDictionary");
            this.tsbGo.Image = ResourceHelper.LoadBitmap("Go");
            this.tsbCompareFiles.Image = ResourceHelper.LoadBitmap("Compare");
            this.tsbCapture.Image = ResourceHelper.LoadBitmap("Capture");
            // "DefaultOpen" is shared with the tab menu's tsmDefaultOpen.
            this.tsbDefaultOpen.Image = ResourceHelper.LoadBitmap("DefaultOpen");
            this.tsbShowInBrowser.Image = ResourceHelper.LoadBitmap("ShowInBrowser");
            this.tsbShowTextInBrowser.Image = ResourceHelper.LoadBitmap("ShowTextInBrowser");
            this.tsbExplorer.Image = ResourceHelper.LoadBitmap("Explorer");
            this.tsbFavorite.Image = ResourceHelper.LoadBitmap("Favorite");
            this.tsbSQLServer.Image = ResourceHelper.LoadBitmap("SQLServer");
            // The command prompt button uses the "AddCommand" key, not a key named after the
            // button.
            this.tsbCommandPrompt.Image = ResourceHelper.LoadBitmap("AddCommand");

            // 工具栏文字
            this.tsbOpenFile.Text = ResourceHelper.GetString("tsmFileOpenFile");
            this.tsbOpenProject.Text = ResourceHelper.GetString("tsmFileOpenProject");
            // The command entries get their text here rather than in InitShow. Of these entries,
            // tsmShowDictionary is the only one given no tooltip below.
            this.tsmQuickFind.Text = ResourceHelper.GetString("FQuickFind");
            this.tsmRunCommand.Text = ResourceHelper.GetString("FRunCommand");
            this.tsmSearchOnline.Text = ResourceHelper.GetString("FSearchOnline");
            this.tsmOpenURL.Text = ResourceHelper.GetString("FOpenURL");
            this.tsmShowDictionary.Text = ResourceHelper.GetString("FShowDictionary");

            // 工具栏提示
            this.tsbNew.ToolTipText = ResourceHelper.GetString("FNewTooltip");
            this.tsbOpenFile.ToolTipText = ResourceHelper.GetString("FOpenFileTooltip");
            this.tsbOpenProject.ToolTipText = ResourceHelper.GetString("FOpenProjectTooltip");
            this.tsbSave.ToolTipText = ResourceHelper.GetString("FSaveTooltip");
            this.tsbSaveAll.ToolTipText = ResourceHelper.GetString("FSaveAllTooltip");
            this.tsbClose.ToolTipText = ResourceHelper.GetString("FCloseTooltip");
            this.tsbCloseAll.ToolTipText = ResourceHelper.GetString("FCloseAllTooltip");
            this.tsbPrint.ToolTipText = ResourceHelper.GetString("FPrintTooltip");
            this.tsbPreview.ToolTipText = ResourceHelper.GetString("FPreviewTooltip");
            this.tsdbCommandType.ToolTipText = ResourceHelper.GetString("FCommandTypeTooltip");
            this.tsmQuickFind.ToolTipText = ResourceHelper.GetString("FQuickFindTooltip");
            this.tsmRunCommand.ToolTipText = ResourceHelper.GetString("FRunCommandTooltip");
            this.tsmSearchOnline.ToolTipText = ResourceHelper.GetString("FSearchOnlineTooltip");
            this.tsmOpenURL.ToolTipText = ResourceHelper.GetString("FOpenURLTooltip");
            this.tsbGo.ToolTipText = ResourceHelper.GetString("FGoTooltip");
            // The compare button's tooltip comes from the "FCompareTextTooltip" key, not a key
            // named after the button.
            this.tsbCompareFiles.ToolTipText = ResourceHelper.GetString("FCompareTextTooltip");
            this.tsbCapture.ToolTipText = ResourceHelper.GetString("FCaptureTooltip");
            this.tsbDefaultOpen.ToolTipText = ResourceHelper.GetString("FDefaultOpenTooltip");
            this.tsbShowInBrowser.ToolTipText = ResourceHelper.GetString("FShowInBrowserTooltip");
            this.tsbShowTextInBrowser.ToolTipText = ResourceHelper.GetString("FShowTextInBrowserTooltip");
            this.tsbExplorer.ToolTipText = ResourceHelper.GetString("FExplorerTooltip");
            this.tsbFavorite.ToolTipText = ResourceHelper.GetString("FFavoriteTooltip");
            this.tsbSQLServer.ToolTipText = ResourceHelper.GetString("FSQLServerTooltip");
            this.tsbCommandPrompt.ToolTipText = ResourceHelper.GetString("FCommandPromptTooltip");

            // 标签页右键菜单
            this.tsmNew.Image = ResourceHelper.LoadBitmap("New");
            this.tsmOpen.Image = ResourceHelper.LoadBitmap("Open");
            this.tsmSave.Image = ResourceHelper.LoadBitmap("Save");
            this.tsmSaveAs.Image = ResourceHelper.LoadBitmap("SaveAs");
            this.tsmSaveAll.Image = ResourceHelper.LoadBitmap("SaveAll");
            this.tsmClose.Image = ResourceHelper.LoadBitmap("Close");
            this.tsmCloseAll.Image = ResourceHelper.LoadBitmap("CloseAll");
            // The tab menu has its own "CloseAllButThis" image, while the matching File menu item
            // gets none here.
            this.tsmCloseAllButThis.Image = ResourceHelper.LoadBitmap("CloseAllButThis");
            this.tsmLocate.Image = ResourceHelper.LoadBitmap("Locate");
            this.tsmToggleReadOnly.Image = ResourceHelper.LoadBitmap("ReadOnly");
            this.tsmDefaultOpen.Image = ResourceHelper.LoadBitmap("DefaultOpen");
            this.tsmCopyFilename.Image = ResourceHelper.LoadBitmap("CopyFilename");
            this.tsmRename.Image = ResourceHelper.LoadBitmap("Rename");
            this.tsmMoveTo.Image = ResourceHelper.LoadBitmap("MoveFile");
            this.tsmCopyTo.Image = ResourceHelper.LoadBitmap("CopyFile");
            // This is the last item set here. Along with the encoding items, tsmFavorite and the
            // language items get no image in this method.
            this.tsmDeleteFile.Image = ResourceHelper.LoadBitmap("DeleteFile");
        }
        #endregion
    }
}
