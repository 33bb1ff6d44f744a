namespace iNotepad.Forms
{
    partial class frmMain
    {
        System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ssStatus = new System.Windows.Forms.StatusStrip();
            this.tsslTip = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbProcess = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslModified = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslPosition = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsddbEncoding = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmASCII = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUnicode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBigEndianUnicode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUTF7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUTF8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUTF16BE = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUTF32 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsslDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsTools = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpenFile = new System.Windows.Forms.ToolStripButton();
            this.tsbOpenProject = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveAll = new System.Windows.Forms.ToolStripButton();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbCloseAll = new System.Windows.Forms.ToolStripButton();
            this.tssBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbPreview = new System.Windows.Forms.ToolStripButton();
            this.tssBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsdbCommandType = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmQuickFind = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRunCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmShowDictionary = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpenURL = new System.Windows.Forms.ToolStripMenuItem();
            this.tscbCommand = new System.Windows.Forms.ToolStripComboBox();
            this.tsbGo = new System.Windows.Forms.ToolStripButton();
            this.tssBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCompareFiles = new System.Windows.Forms.ToolStripButton();
            this.tsbCapture = new System.Windows.Forms.ToolStripButton();
            this.tsbDefaultOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbShowInBrowser = new System.Windows.Forms.ToolStripButton();
            this.tsbShowTextInBrowser = new System.Windows.Forms.ToolStripButton();
            this.tssBlank3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExplorer = new System.Windows.Forms.ToolStripButton();
            this.tsbFavorite = new System.Windows.Forms.ToolStripButton();
            this.tsbSQLServer = new System.Windows.Forms.ToolStripButton();
            this.tsbCommandPrompt = new System.Windows.Forms.ToolStripButton();
            this.tsmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileNewEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileNewRTFEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileNewBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsFileBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsFileBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileCloseAllButThis = new System.Windows.Forms.ToolStripMenuItem();
            this.tsFileBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileCompareFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileCaptureScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileClosedFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileClosedFilesBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileClosedFilesOpenAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileAction = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionLocate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionToggleReadOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionRename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileActionInsertAsText = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionSendMailAsAttachment = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileActionMoveTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionCopyTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsFileBlank3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFilePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFilePrintSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsFileBlank4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditBlank3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditCustomCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditCustomCopyDateTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditCustomCopyFilePath = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditCustomCopyFilename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditCustomCopyBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditCustomCopyFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchFind = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchFindNext = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchFindPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmSearchReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmSearchFindInFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchReplaceInFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWindowsExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWindowsProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWindowsFavorite = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWindowsSQLServer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWindowsCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWindowsOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmViewFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewIncreaseFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewDecreaseFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmViewAlwaysOnTop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAdvancedToolsSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAdvancedSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowNext = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmWindowAutoHideAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowSaveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpLanguages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpLanguagesEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpLanguagesChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmHelpVisitHomepage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpContactAuthor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpDonate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.msMainMenu = new System.Windows.Forms.MenuStrip();
            this.tsmFavorite = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsTabMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSaveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCloseAllButThis = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmLocate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDefaultOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmCopyFilename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmToggleReadOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmRename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmMoveTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCopyTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeleteFile = new System.Windows.Forms.ToolStripMenuItem();
            this.dkpClient = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.ssStatus.SuspendLayout();
            this.tsTools.SuspendLayout();
            this.msMainMenu.SuspendLayout();
            this.cmsTabMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ssStatus
            // 
            this.ssStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslTip,
            this.tspbProcess,
            this.tsslModified,
            this.tsslPosition,
            this.tsddbEncoding,
            this.tsslDate});
            this.ssStatus.Location = new System.Drawing.Point(0, 386);
            this.ssStatus.Name = "ssStatus";
            this.ssStatus.Size = new System.Drawing.Size(847, 23);
            this.ssStatus.TabIndex = 1;
            // 
            // tsslTip
            // 
            this.tsslTip.AutoSize = false;
            this.tsslTip.Name = "tsslTip";
            this.tsslTip.Size = new System.Drawing.Size(280, 18);
            this.tsslTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tspbProcess
            // 
            this.tspbProcess.Name = "tspbProcess";
            this.tspbProcess.Size = new System.Drawing.Size(100, 17);
            this.tspbProcess.Visible = false;
            // 
            // tsslModified
            // 
            this.tsslModified.AutoSize = false;
            this.tsslModified.DoubleClickEnabled = true;
            this.tsslModified.Name = "tsslModified";
            this.tsslModified.Size = new System.Drawing.Size(56, 18);
            this.tsslModified.DoubleClick += new System.EventHandler(this.tsslModified_DoubleClick);
            // 
            // tsslPosition
            // 
            this.tsslPosition.DoubleClickEnabled = true;
            this.tsslPosition.Name = "tsslPosition";
            this.tsslPosition.Size = new System.Drawing.Size(0, 18);
            this.tsslPosition.DoubleClick += new System.EventHandler(this.tsslPosition_DoubleClick);
            // 
            // tsddbEncoding
            // 
            this.tsddbEncoding.AutoSize = false;
            this.tsddbEncoding.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDefault,
            this.tsmASCII,
            this.tsmUnicode,
            this.tsmBigEndianUnicode,
            this.tsmUTF7,
            this.tsmUTF8,
            this.tsmUTF16BE,
            this.tsmUTF32});
            this.tsddbEncoding.Name = "tsddbEncoding";
            this.tsddbEncoding.Size = new System.Drawing.Size(180, 21);
            // 
            // tsmDefault
            // 
            this.tsmDefault.Name = "tsmDefault";
            this.tsmDefault.Size = new System.Drawing.Size(186, 22);
            this.tsmDefault.Tag = "Default";
            this.tsmDefault.Text = "&Default";
            this.tsmDefault.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmASCII
            // 
            this.tsmASCII.Name = "tsmASCII";
            this.tsmASCII.Size = new System.Drawing.Size(186, 22);
            this.tsmASCII.Tag = "ASCII";
            this.tsmASCII.Text = "&ASCII";
            this.tsmASCII.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmUnicode
            // 
            this.tsmUnicode.Name = "tsmUnicode";
            this.tsmUnicode.Size = new System.Drawing.Size(186, 22);
            this.tsmUnicode.Tag = "Unicode";
            this.tsmUnicode.Text = "&Unicode";
            this.tsmUnicode.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmBigEndianUnicode
            // 
            this.tsmBigEndianUnicode.Name = "tsmBigEndianUnicode";
            this.tsmBigEndianUnicode.Size = new System.Drawing.Size(186, 22);
            this.tsmBigEndianUnicode.Tag = "UnicodeFFFE";
            this.tsmBigEndianUnicode.Text = "&BigEndian Unicode";
            this.tsmBigEndianUnicode.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmUTF7
            // 
            this.tsmUTF7.Name = "tsmUTF7";
            this.tsmUTF7.Size = new System.Drawing.Size(186, 22);
            this.tsmUTF7.Tag = "UTF-7";
            this.tsmUTF7.Text = "UTF-&7";
            this.tsmUTF7.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmUTF8
            // 
            this.tsmUTF8.Name = "tsmUTF8";
            this.tsmUTF8.Size = new System.Drawing.Size(186, 22);
            this.tsmUTF8.Tag = "UTF-8";
            this.tsmUTF8.Text = "UTF-&8";
            this.tsmUTF8.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmUTF16BE
            // 
            this.tsmUTF16BE.Name = "tsmUTF16BE";
            this.tsmUTF16BE.Size = new System.Drawing.Size(186, 22);
            this.tsmUTF16BE.Tag = "UTF-16BE";
            this.tsmUTF16BE.Text = "UTF-&16 BigEndian";
            this.tsmUTF16BE.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmUTF32
            // 
            this.tsmUTF32.Name = "tsmUTF32";
            this.tsmUTF32.Size = new System.Drawing.Size(186, 22);
            this.tsmUTF32.Tag = "UTF-32";
            this.tsmUTF32.Text = "UTF-&32";
            this.tsmUTF32.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsslDate
            // 
            this.tsslDate.DoubleClickEnabled = true;
            this.tsslDate.Name = "tsslDate";
            this.tsslDate.Size = new System.Drawing.Size(0, 18);
            this.tsslDate.DoubleClick += new System.EventHandler(this.tsslDate_DoubleClick);
            // 
            // tsTools
            // 
            this.tsTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpenFile,
            this.tsbOpenProject,
            this.tsbSave,
            this.tsbSaveAll,
            this.tsbClose,
            this.tsbCloseAll,
            this.tssBlank0,
            this.tsbPrint,
            this.tsbPreview,
            this.tssBlank1,
            this.tsdbCommandType,
            this.tscbCommand,
            this.tsbGo,
            this.tssBlank2,
            this.tsbCompareFiles,
            this.tsbCapture,
            this.tsbDefaultOpen,
            this.tsbShowInBrowser,
            this.tsbShowTextInBrowser,
            this.tssBlank3,
            this.tsbExplorer,
            this.tsbFavorite,
            this.tsbSQLServer,
            this.tsbCommandPrompt});
            this.tsTools.Location = new System.Drawing.Point(0, 25);
            this.tsTools.Name = "tsTools";
            this.tsTools.Size = new System.Drawing.Size(847, 25);
            this.tsTools.TabIndex = 2;
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(23, 22);
            this.tsbNew.Text = "New";
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbOpenFile
            // 
            this.tsbOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpenFile.Name = "tsbOpenFile";
            this.tsbOpenFile.Size = new System.Drawing.Size(23, 22);
            this.tsbOpenFile.Text = "&Open File";
            this.tsbOpenFile.Click += new System.EventHandler(this.tsbOpenFile_Click);
            // 
            // tsbOpenProject
            // 
            this.tsbOpenProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpenProject.Name = "tsbOpenProject";
            this.tsbOpenProject.Size = new System.Drawing.Size(23, 22);
            this.tsbOpenProject.Text = "Open &Project";
            this.tsbOpenProject.Click += new System.EventHandler(this.tsbOpenProject_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            this.tsbSave.Text = "Save";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbSaveAll
            // 
            this.tsbSaveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSaveAll.Name = "tsbSaveAll";
            this.tsbSaveAll.Size = new System.Drawing.Size(23, 22);
            this.tsbSaveAll.Text = "Save all";
            this.tsbSaveAll.Click += new System.EventHandler(this.tsbSaveAll_Click);
            // 
            // tsbClose
            // 
            this.tsbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Size = new System.Drawing.Size(23, 22);
            this.tsbClose.Text = "Close";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // tsbCloseAll
            // 
            this.tsbCloseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCloseAll.Name = "tsbCloseAll";
            this.tsbCloseAll.Size = new System.Drawing.Size(23, 22);
            this.tsbCloseAll.Text = "Close all";
            this.tsbCloseAll.Click += new System.EventHandler(this.tsbCloseAll_Click);
            // 
            // tssBlank0
            // 
            this.tssBlank0.Name = "tssBlank0";
            this.tssBlank0.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(23, 22);
            this.tsbPrint.Text = "Print";
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // tsbPreview
            // 
            this.tsbPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPreview.Name = "tsbPreview";
            this.tsbPreview.Size = new System.Drawing.Size(23, 22);
            this.tsbPreview.Text = "Print Preview";
            this.tsbPreview.Click += new System.EventHandler(this.tsbPreview_Click);
            // 
            // tssBlank1
            // 
            this.tssBlank1.Name = "tssBlank1";
            this.tssBlank1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsdbCommandType
            // 
            this.tsdbCommandType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsdbCommandType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmQuickFind,
            this.tsmRunCommand,
            this.tsmSearchOnline,
            this.tsmOpenURL,
            this.tsmShowDictionary});
            this.tsdbCommandType.Name = "tsdbCommandType";
            this.tsdbCommandType.Size = new System.Drawing.Size(13, 22);
            // 
            // tsmQuickFind
            // 
            this.tsmQuickFind.Name = "tsmQuickFind";
            this.tsmQuickFind.Size = new System.Drawing.Size(162, 22);
            this.tsmQuickFind.Text = "Quick &Find";
            this.tsmQuickFind.Click += new System.EventHandler(this.tsmQuickFind_Click);
            // 
            // tsmRunCommand
            // 
            this.tsmRunCommand.Name = "tsmRunCommand";
            this.tsmRunCommand.Size = new System.Drawing.Size(162, 22);
            this.tsmRunCommand.Text = "&Run Command";
            this.tsmRunCommand.Click += new System.EventHandler(this.tsmRunCommand_Click);
            // 
            // tsmSearchOnline
            // 
            this.tsmSearchOnline.Name = "tsmSearchOnline";
            this.tsmSearchOnline.Size = new System.Drawing.Size(162, 22);
            this.tsmSearchOnline.Text = "&Search Online";
            this.tsmSearchOnline.Click += new System.EventHandler(this.tsmSearchOnline_Click);
            // 
            // tsmOpenURL
            // 
            this.tsmOpenURL.Name = "tsmOpenURL";
            this.tsmOpenURL.Size = new System.Drawing.Size(162, 22);
            this.tsmOpenURL.Text = "Open &URL";
            this.tsmOpenURL.Click += new System.EventHandler(this.tsmOpenURL_Click);
            // 
            // tsmShowDictionary
            // 
            this.tsmShowDictionary.Name = "tsmShowDictionary";
            this.tsmShowDictionary.Size = new System.Drawing.Size(162, 22);
            this.tsmShowDictionary.Text = "Show &Dictionary";
            this.tsmShowDictionary.Click += new System.EventHandler(this.tsmShowDictionary_Click);
            // 
            // tscbCommand
            // 
            this.tscbCommand.Name = "tscbCommand";
            this.tscbCommand.Size = new System.Drawing.Size(200, 25);
            this.tscbCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tscbCommand_KeyDown);
            // 
            // tsbGo
            // 
            this.tsbGo.Name = "tsbGo";
            this.tsbGo.Size = new System.Drawing.Size(29, 22);
            this.tsbGo.Text = "Go";
            this.tsbGo.Click += new System.EventHandler(this.tsbtnGo_Click);
            // 
            // tssBlank2
            // 
            this.tssBlank2.Name = "tssBlank2";
            this.tssBlank2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCompareFiles
            // 
            this.tsbCompareFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCompareFiles.Name = "tsbCompareFiles";
            this.tsbCompareFiles.Size = new System.Drawing.Size(23, 22);
            this.tsbCompareFiles.Click += new System.EventHandler(this.tsbCompareFiles_Click);
            // 
            // tsbCapture
            // 
            this.tsbCapture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCapture.Name = "tsbCapture";
            this.tsbCapture.Size = new System.Drawing.Size(23, 22);
            this.tsbCapture.Click += new System.EventHandler(this.tsbCapture_Click);
            // 
            // tsbDefaultOpen
            // 
            this.tsbDefaultOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDefaultOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDefaultOpen.Name = "tsbDefaultOpen";
            this.tsbDefaultOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbDefaultOpen.Text = "Open by Default Application";
            this.tsbDefaultOpen.Click += new System.EventHandler(this.tsbDefaultOpen_Click);
            // 
            // tsbShowInBrowser
            // 
            this.tsbShowInBrowser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowInBrowser.Name = "tsbShowInBrowser";
            this.tsbShowInBrowser.Size = new System.Drawing.Size(23, 22);
            this.tsbShowInBrowser.Text = "Show In Browser";
            this.tsbShowInBrowser.Click += new System.EventHandler(this.tsbtnShowInBrowser_Click);
            // 
            // tsbShowTextInBrowser
            // 
            this.tsbShowTextInBrowser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowTextInBrowser.Name = "tsbShowTextInBrowser";
            this.tsbShowTextInBrowser.Size = new System.Drawing.Size(23, 22);
            this.tsbShowTextInBrowser.Text = "Show Text In Browser";
            this.tsbShowTextInBrowser.Click += new System.EventHandler(this.tsbtnShowTextInBrowser_Click);
            // 
            // tssBlank3
            // 
            this.tssBlank3.Name = "tssBlank3";
            this.tssBlank3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbExplorer
            // 
            this.tsbExplorer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExplorer.Name = "tsbExplorer";
            this.tsbExplorer.Size = new System.Drawing.Size(23, 22);
            this.tsbExplorer.Click += new System.EventHandler(this.tsbExplorer_Click);
            // 
            // tsbFavorite
            // 
            this.tsbFavorite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFavorite.Name = "tsbFavorite";
            this.tsbFavorite.Size = new System.Drawing.Size(23, 22);
            this.tsbFavorite.Click += new System.EventHandler(this.tsbFavorite_Click);
            // 
            // tsbSQLServer
            // 
            this.tsbSQLServer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSQLServer.Name = "tsbSQLServer";
            this.tsbSQLServer.Size = new System.Drawing.Size(23, 22);
            this.tsbSQLServer.Click += new System.EventHandler(this.tsbSQLServer_Click);
            // 
            // tsbCommandPrompt
            // 
            this.tsbCommandPrompt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCommandPrompt.Name = "tsbCommandPrompt";
            this.tsbCommandPrompt.Size = new System.Drawing.Size(23, 22);
            this.tsbCommandPrompt.Click += new System.EventHandler(this.tsbCommandPrompt_Click);
            // 
            // tsmFile
            // 
            this.tsmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileNew,
            this.tsmFileOpen,
            this.tsFileBlank0,
            this.tsmFileSave,
            this.tsmFileSaveAs,
            this.tsmFileSaveAll,
            this.tsFileBlank1,
            this.tsmFileClose,
            this.tsmFileCloseAll,
            this.tsmFileCloseAllButThis,
            this.tsFileBlank2,
            this.tsmFileCompareFiles,
            this.tsmFileCaptureScreen,
            this.tsmFileClosedFiles,
            this.tsmFileAction,
            this.tsFileBlank3,
            this.tsmFilePrintPreview,
            this.tsmFilePrint,
            this.tsmFilePrintSetting,
            this.tsFileBlank4,
            this.tsmFileExit});
            this.tsmFile.Name = "tsmFile";
            this.tsmFile.Size = new System.Drawing.Size(39, 21);
            this.tsmFile.Text = "&File";
            // 
            // tsmFileNew
            // 
            this.tsmFileNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileNewEditor,
            this.tsmFileNewRTFEditor,
            this.tsmFileNewBrowser});
            this.tsmFileNew.Name = "tsmFileNew";
            this.tsmFileNew.Size = new System.Drawing.Size(175, 22);
            this.tsmFileNew.Text = "&New";
            // 
            // tsmFileNewEditor
            // 
            this.tsmFileNewEditor.Name = "tsmFileNewEditor";
            this.tsmFileNewEditor.ShortcutKeyDisplayString = "Ctrl+N";
            this.tsmFileNewEditor.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.tsmFileNewEditor.Size = new System.Drawing.Size(217, 22);
            this.tsmFileNewEditor.Text = "Text Editor";
            this.tsmFileNewEditor.Click += new System.EventHandler(this.tsmFileNewEditor_Click);
            // 
            // tsmFileNewRTFEditor
            // 
            this.tsmFileNewRTFEditor.Name = "tsmFileNewRTFEditor";
            this.tsmFileNewRTFEditor.ShortcutKeyDisplayString = "Ctrl+Shift+N";
            this.tsmFileNewRTFEditor.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)
            | System.Windows.Forms.Keys.N)));
            this.tsmFileNewRTFEditor.Size = new System.Drawing.Size(217, 22);
            this.tsmFileNewRTFEditor.Text = "RTF Editor";
            this.tsmFileNewRTFEditor.Click += new System.EventHandler(this.tsmFileNewRTFEditor_Click);
            // 
            // tsmFileNewBrowser
            // 
            this.tsmFileNewBrowser.Name = "tsmFileNewBrowser";
            this.tsmFileNewBrowser.ShortcutKeyDisplayString = "Ctrl+Shift+U";
            this.tsmFileNewBrowser.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)
            | System.Windows.Forms.Keys.U)));
            this.tsmFileNewBrowser.Size = new System.Drawing.Size(217, 22);
            this.tsmFileNewBrowser.Text = "Browser";
            this.tsmFileNewBrowser.Click += new System.EventHandler(this.tsmFileNewBrowser_Click);
            // 
            // tsmFileOpen
            // 
            this.tsmFileOpen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileOpenFile,
            this.tsmFileOpenProject});
            this.tsmFileOpen.Name = "tsmFileOpen";
            this.tsmFileOpen.Size = new System.Drawing.Size(175, 22);
            this.tsmFileOpen.Text = "&Open";
            // 
            // tsmFileOpenFile
            // 
            this.tsmFileOpenFile.Name = "tsmFileOpenFile";
            this.tsmFileOpenFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.tsmFileOpenFile.Size = new System.Drawing.Size(197, 22);
            this.tsmFileOpenFile.Text = "&File";
            this.tsmFileOpenFile.Click += new System.EventHandler(this.tsmFileOpenFile_Click);
            // 
            // tsmFileOpenProject
            // 
            this.tsmFileOpenProject.Name = "tsmFileOpenProject";
            this.tsmFileOpenProject.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)
            | System.Windows.Forms.Keys.O)));
            this.tsmFileOpenProject.Size = new System.Drawing.Size(197, 22);
            this.tsmFileOpenProject.Text = "&Project";
            this.tsmFileOpenProject.Click += new System.EventHandler(this.tsmFileOpenProject_Click);
            // 
            // tsFileBlank0
            // 
            this.tsFileBlank0.Name = "tsFileBlank0";
            this.tsFileBlank0.Size = new System.Drawing.Size(172, 6);
            // 
            // tsmFileSave
            // 
            this.tsmFileSave.Name = "tsmFileSave";
            this.tsmFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.tsmFileSave.Size = new System.Drawing.Size(175, 22);
            this.tsmFileSave.Text = "&Save";
            this.tsmFileSave.Click += new System.EventHandler(this.tsmFileSave_Click);
            // 
            // tsmFileSaveAs
            // 
            this.tsmFileSaveAs.Name = "tsmFileSaveAs";
            this.tsmFileSaveAs.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.tsmFileSaveAs.Size = new System.Drawing.Size(175, 22);
            this.tsmFileSaveAs.Text = "Save &as";
            this.tsmFileSaveAs.Click += new System.EventHandler(this.tsmFileSaveAs_Click);
            // 
            // tsmFileSaveAll
            // 
            this.tsmFileSaveAll.Name = "tsmFileSaveAll";
            this.tsmFileSaveAll.Size = new System.Drawing.Size(175, 22);
            this.tsmFileSaveAll.Text = "Save all";
            this.tsmFileSaveAll.Click += new System.EventHandler(this.tsmFileSaveAll_Click);
            // 
            // tsFileBlank1
            // 
            this.tsFileBlank1.Name = "tsFileBlank1";
            this.tsFileBlank1.Size = new System.Drawing.Size(172, 6);
            // 
            // tsmFileClose
            // 
            this.tsmFileClose.Name = "tsmFileClose";
            this.tsmFileClose.Size = new System.Drawing.Size(175, 22);
            this.tsmFileClose.Text = "&Close";
            this.tsmFileClose.Click += new System.EventHandler(this.tsmFileClose_Click);
            // 
            // tsmFileCloseAll
            // 
            this.tsmFileCloseAll.Name = "tsmFileCloseAll";
            this.tsmFileCloseAll.Size = new System.Drawing.Size(175, 22);
            this.tsmFileCloseAll.Text = "Close a&ll";
            this.tsmFileCloseAll.Click += new System.EventHandler(this.tsmFileCloseAll_Click);
            // 
            // tsmFileCloseAllButThis
            // 
            this.tsmFileCloseAllButThis.Name = "tsmFileCloseAllButThis";
            this.tsmFileCloseAllButThis.Size = new System.Drawing.Size(175, 22);
            this.tsmFileCloseAllButThis.Text = "Close all But &This";
            this.tsmFileCloseAllButThis.Click += new System.EventHandler(this.tsmFileCloseAllButThis_Click);
            // 
            // tsFileBlank2
            // 
            this.tsFileBlank2.Name = "tsFileBlank2";
            this.tsFileBlank2.Size = new System.Drawing.Size(172, 6);
            // 
            // tsmFileCompareFiles
            // 
            this.tsmFileCompareFiles.Name = "tsmFileCompareFiles";
            this.tsmFileCompareFiles.Size = new System.Drawing.Size(175, 22);
            this.tsmFileCompareFiles.Text = "Compa&re Files";
            this.tsmFileCompareFiles.Click += new System.EventHandler(this.tsmFileCompareFiles_Click);
            // 
            // tsmFileCaptureScreen
            // 
            this.tsmFileCaptureScreen.Name = "tsmFileCaptureScreen";
            this.tsmFileCaptureScreen.Size = new System.Drawing.Size(175, 22);
            this.tsmFileCaptureScreen.Text = "Capture Sc&reen";
            this.tsmFileCaptureScreen.Click += new System.EventHandler(this.tsmFileCaptureScreen_Click);
            // 
            // tsmFileClosedFiles
            // 
            this.tsmFileClosedFiles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileClosedFilesBlank0,
            this.tsmFileClosedFilesOpenAll});
            this.tsmFileClosedFiles.Name = "tsmFileClosedFiles";
            this.tsmFileClosedFiles.Size = new System.Drawing.Size(175, 22);
            this.tsmFileClosedFiles.Text = "Closed Files";
            // 
            // tsmFileClosedFilesBlank0
            // 
            this.tsmFileClosedFilesBlank0.Name = "tsmFileClosedFilesBlank0";
            this.tsmFileClosedFilesBlank0.Size = new System.Drawing.Size(123, 6);
            // 
            // tsmFileClosedFilesOpenAll
            // 
            this.tsmFileClosedFilesOpenAll.Name = "tsmFileClosedFilesOpenAll";
            this.tsmFileClosedFilesOpenAll.Size = new System.Drawing.Size(126, 22);
            this.tsmFileClosedFilesOpenAll.Text = "&Open All";
            this.tsmFileClosedFilesOpenAll.Click += new System.EventHandler(this.tsmFileClosedFilesOpenAll_Click);
            // 
            // tsmFileAction
            // 
            this.tsmFileAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileActionLocate,
            this.tsmFileActionToggleReadOnly,
            this.tsmFileActionRename,
            this.tsmFileActionDelete,
            this.tsmFileActionBlank0,
            this.tsmFileActionInsertAsText,
            this.tsmFileActionSendMail,
            this.tsmFileActionSendMailAsAttachment,
            this.tsmFileActionBlank1,
            this.tsmFileActionMoveTo,
            this.tsmFileActionCopyTo});
            this.tsmFileAction.Name = "tsmFileAction";
            this.tsmFileAction.Size = new System.Drawing.Size(175, 22);
            this.tsmFileAction.Text = "Special Actio&n";
            // 
            // tsmFileActionLocate
            // 
            this.tsmFileActionLocate.Name = "tsmFileActionLocate";
            this.tsmFileActionLocate.Size = new System.Drawing.Size(220, 22);
            this.tsmFileActionLocate.Text = "&Locate";
            this.tsmFileActionLocate.Click += new System.EventHandler(this.tsmFileActionLocate_Click);
            // 
            // tsmFileActionToggleReadOnly
            // 
            this.tsmFileActionToggleReadOnly.Name = "tsmFileActionToggleReadOnly";
            this.tsmFileActionToggleReadOnly.Size = new System.Drawing.Size(220, 22);
            this.tsmFileActionToggleReadOnly.Text = "Toggle Read&Only";
            this.tsmFileActionToggleReadOnly.Click += new System.EventHandler(this.tsmFileActionToggleReadOnly_Click);
            // 
            // tsmFileActionRename
            // 
            this.tsmFileActionRename.Name = "tsmFileActionRename";
            this.tsmFileActionRename.Size = new System.Drawing.Size(220, 22);
            this.tsmFileActionRename.Text = "&Rename";
            this.tsmFileActionRename.Click += new System.EventHandler(this.tsmFileActionRename_Click);
            // 
            // tsmFileActionDelete
            // 
            this.tsmFileActionDelete.Name = "tsmFileActionDelete";
            this.tsmFileActionDelete.Size = new System.Drawing.Size(220, 22);
            this.tsmFileActionDelete.Text = "&Delete File";
            this.tsmFileActionDelete.Click += new System.EventHandler(this.tsmFileActionDelete_Click);
            // 
            // tsmFileActionBlank0
            // 
            this.tsmFileActionBlank0.Name = "tsmFileActionBlank0";
            this.tsmFileActionBlank0.Size = new System.Drawing.Size(217, 6);
            // 
            // tsmFileActionInsertAsText
            // 
            this.tsmFileActionInsertAsText.Name = "tsmFileActionInsertAsText";
            this.tsmFileActionInsertAsText.Size = new System.Drawing.Size(220, 22);
            this.tsmFileActionInsertAsText.Text = "&Insert File as Text";
            this.tsmFileActionInsertAsText.Click += new System.EventHandler(this.tsmFileActionInsertAsText_Click);
            // 
            // tsmFileActionSendMail
            // 
            this.tsmFileActionSendMail.Name = "tsmFileActionSendMail";
            this.tsmFileActionSendMail.Size = new System.Drawing.Size(220, 22);
            this.tsmFileActionSendMail.Text = "Send Mail";
            this.tsmFileActionSendMail.Click += new System.EventHandler(this.tsmFileActionSendMail_Click);
            // 
            // tsmFileActionSendMailAsAttachment
            // 
            this.tsmFileActionSendMailAsAttachment.Name = "tsmFileActionSendMailAsAttachment";
            this.tsmFileActionSendMailAsAttachment.Size = new System.Drawing.Size(220, 22);
            this.tsmFileActionSendMailAsAttachment.Text = "Send Mail as Attachment";
            this.tsmFileActionSendMailAsAttachment.Click += new System.EventHandler(this.tsmFileActionSendMailAsAttachment_Click);
            // 
            // tsmFileActionBlank1
            // 
            this.tsmFileActionBlank1.Name = "tsmFileActionBlank1";
            this.tsmFileActionBlank1.Size = new System.Drawing.Size(217, 6);
            // 
            // tsmFileActionMoveTo
            // 
            this.tsmFileActionMoveTo.Name = "tsmFileActionMoveTo";
            this.tsmFileActionMoveTo.Size = new System.Drawing.Size(220, 22);
            this.tsmFileActionMoveTo.Text = "&Move File To";
            this.tsmFileActionMoveTo.Click += new System.EventHandler(this.tsmFileActionMoveTo_Click);
            // 
            // tsmFileActionCopyTo
            // 
            this.tsmFileActionCopyTo.Name = "tsmFileActionCopyTo";
            this.tsmFileActionCopyTo.Size = new System.Drawing.Size(220, 22);
            this.tsmFileActionCopyTo.Text = "&Copy File To";
            this.tsmFileActionCopyTo.Click += new System.EventHandler(this.tsmFileActionCopyTo_Click);
            // 
            // tsFileBlank3
            // 
            this.tsFileBlank3.Name = "tsFileBlank3";
            this.tsFileBlank3.Size = new System.Drawing.Size(172, 6);
            // 
            // tsmFilePrintPreview
            // 
            this.tsmFilePrintPreview.Name = "tsmFilePrintPreview";
            this.tsmFilePrintPreview.Size = new System.Drawing.Size(175, 22);
            this.tsmFilePrintPreview.Text = "Print Pre&view";
            this.tsmFilePrintPreview.Click += new System.EventHandler(this.tsmFilePrintPreview_Click);
            // 
            // tsmFilePrint
            // 
            this.tsmFilePrint.Name = "tsmFilePrint";
            this.tsmFilePrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.tsmFilePrint.Size = new System.Drawing.Size(175, 22);
            this.tsmFilePrint.Text = "&Print";
            this.tsmFilePrint.Click += new System.EventHandler(this.tsmFilePrint_Click);
            // 
            // tsmFilePrintSetting
            // 
            this.tsmFilePrintSetting.Name = "tsmFilePrintSetting";
            this.tsmFilePrintSetting.Size = new System.Drawing.Size(175, 22);
            this.tsmFilePrintSetting.Text = "Print Se&tting";
            this.tsmFilePrintSetting.Click += new System.EventHandler(this.tsmFilePrintSetting_Click);
            // 
            // tsFileBlank4
            // 
            this.tsFileBlank4.Name = "tsFileBlank4";
            this.tsFileBlank4.Size = new System.Drawing.Size(172, 6);
            // 
            // tsmFileExit
            // 
            this.tsmFileExit.Name = "tsmFileExit";
            this.tsmFileExit.Size = new System.Drawing.Size(175, 22);
            this.tsmFileExit.Text = "E&xit";
            this.tsmFileExit.Click += new System.EventHandler(this.tsmFileExit_Click);
            // 
            // tsmEdit
            // 
            this.tsmEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEditUndo,
            this.tsmEditRedo,
            this.tsmEditBlank0,
            this.tsmEditCut,
            this.tsmEditCopy,
            this.tsmEditPaste,
            this.tsmEditBlank1,
            this.tsmEditDelete,
            this.tsmEditClearAll,
            this.tsmEditBlank2,
            this.tsmEditSelectAll,
            this.tsmEditBlank3,
            this.tsmEditCustomCopy});
            this.tsmEdit.Name = "tsmEdit";
            this.tsmEdit.Size = new System.Drawing.Size(42, 21);
            this.tsmEdit.Text = "&Edit";
            // 
            // tsmEditUndo
            // 
            this.tsmEditUndo.Name = "tsmEditUndo";
            this.tsmEditUndo.Size = new System.Drawing.Size(128, 22);
            this.tsmEditUndo.Text = "&Undo";
            this.tsmEditUndo.Click += new System.EventHandler(this.tsmEditUndo_Click);
            // 
            // tsmEditRedo
            // 
            this.tsmEditRedo.Name = "tsmEditRedo";
            this.tsmEditRedo.Size = new System.Drawing.Size(128, 22);
            this.tsmEditRedo.Text = "&Redo";
            this.tsmEditRedo.Click += new System.EventHandler(this.tsmEditRedo_Click);
            // 
            // tsmEditBlank0
            // 
            this.tsmEditBlank0.Name = "tsmEditBlank0";
            this.tsmEditBlank0.Size = new System.Drawing.Size(125, 6);
            // 
            // tsmEditCut
            // 
            this.tsmEditCut.Name = "tsmEditCut";
            this.tsmEditCut.Size = new System.Drawing.Size(128, 22);
            this.tsmEditCut.Text = "Cu&t";
            this.tsmEditCut.Click += new System.EventHandler(this.tsmEditCut_Click);
            // 
            // tsmEditCopy
            // 
            this.tsmEditCopy.Name = "tsmEditCopy";
            this.tsmEditCopy.Size = new System.Drawing.Size(128, 22);
            this.tsmEditCopy.Text = "&Copy";
            this.tsmEditCopy.Click += new System.EventHandler(this.tsmEditCopy_Click);
            // 
            // tsmEditPaste
            // 
            this.tsmEditPaste.Name = "tsmEditPaste";
            this.tsmEditPaste.Size = new System.Drawing.Size(128, 22);
            this.tsmEditPaste.Text = "&Paste";
            this.tsmEditPaste.Click += new System.EventHandler(this.tsmEditPaste_Click);
            // 
            // tsmEditBlank1
            // 
            this.tsmEditBlank1.Name = "tsmEditBlank1";
            this.tsmEditBlank1.Size = new System.Drawing.Size(125, 6);
            // 
            // tsmEditDelete
            // 
            this.tsmEditDelete.Name = "tsmEditDelete";
            this.tsmEditDelete.Size = new System.Drawing.Size(128, 22);
            this.tsmEditDelete.Text = "&Delete";
            this.tsmEditDelete.Click += new System.EventHandler(this.tsmEditDelete_Click);
            // 
            // tsmEditClearAll
            // 
            this.tsmEditClearAll.Name = "tsmEditClearAll";
            this.tsmEditClearAll.Size = new System.Drawing.Size(128, 22);
            this.tsmEditClearAll.Text = "C&lear All";
            this.tsmEditClearAll.Click += new System.EventHandler(this.tsmEditClearAll_Click);
            // 
            // tsmEditBlank2
            // 
            this.tsmEditBlank2.Name = "tsmEditBlank2";
            this.tsmEditBlank2.Size = new System.Drawing.Size(125, 6);
            // 
            // tsmEditSelectAll
            // 
            this.tsmEditSelectAll.Name = "tsmEditSelectAll";
            this.tsmEditSelectAll.Size = new System.Drawing.Size(128, 22);
            this.tsmEditSelectAll.Text = "Select &All";
            this.tsmEditSelectAll.Click += new System.EventHandler(this.tsmEditSelectAll_Click);
            // 
            // tsmEditBlank3
            // 
            this.tsmEditBlank3.Name = "tsmEditBlank3";
            this.tsmEditBlank3.Size = new System.Drawing.Size(125, 6);
            // 
            // tsmEditCustomCopy
            // 
            this.tsmEditCustomCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEditCustomCopyDateTime,
            this.tsmEditCustomCopyFilePath,
            this.tsmEditCustomCopyFilename,
            this.tsmEditCustomCopyBlank0,
            this.tsmEditCustomCopyFile});
            this.tsmEditCustomCopy.Name = "tsmEditCustomCopy";
            this.tsmEditCustomCopy.Size = new System.Drawing.Size(128, 22);
            this.tsmEditCustomCopy.Text = "C&opy";
            // 
            // tsmEditCustomCopyDateTime
            // 
            this.tsmEditCustomCopyDateTime.Name = "tsmEditCustomCopyDateTime";
            this.tsmEditCustomCopyDateTime.Size = new System.Drawing.Size(131, 22);
            this.tsmEditCustomCopyDateTime.Text = "&DateTime";
            this.tsmEditCustomCopyDateTime.Click += new System.EventHandler(this.tsmEditCustomCopyDateTime_Click);
            // 
            // tsmEditCustomCopyFilePath
            // 
            this.tsmEditCustomCopyFilePath.Name = "tsmEditCustomCopyFilePath";
            this.tsmEditCustomCopyFilePath.Size = new System.Drawing.Size(131, 22);
            this.tsmEditCustomCopyFilePath.Text = "FilePath";
            this.tsmEditCustomCopyFilePath.Click += new System.EventHandler(this.tsmEditCustomCopyFilePath_Click);
            // 
            // tsmEditCustomCopyFilename
            // 
            this.tsmEditCustomCopyFilename.Name = "tsmEditCustomCopyFilename";
            this.tsmEditCustomCopyFilename.Size = new System.Drawing.Size(131, 22);
            this.tsmEditCustomCopyFilename.Text = "File&name";
            this.tsmEditCustomCopyFilename.Click += new System.EventHandler(this.tsmEditCustomCopyFilename_Click);
            // 
            // tsmEditCustomCopyBlank0
            // 
            this.tsmEditCustomCopyBlank0.Name = "tsmEditCustomCopyBlank0";
            this.tsmEditCustomCopyBlank0.Size = new System.Drawing.Size(128, 6);
            // 
            // tsmEditCustomCopyFile
            // 
            this.tsmEditCustomCopyFile.Name = "tsmEditCustomCopyFile";
            this.tsmEditCustomCopyFile.Size = new System.Drawing.Size(131, 22);
            this.tsmEditCustomCopyFile.Text = "&File";
            this.tsmEditCustomCopyFile.Click += new System.EventHandler(this.tsmEditCustomCopyFile_Click);
            // 
            // tsmSearch
            // 
            this.tsmSearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSearchFind,
            this.tsmSearchFindNext,
            this.tsmSearchFindPrevious,
            this.tsmSearchBlank0,
            this.tsmSearchReplace,
            this.tsmSearchBlank1,
            this.tsmSearchFindInFiles,
            this.tsmSearchReplaceInFiles});
            this.tsmSearch.Name = "tsmSearch";
            this.tsmSearch.Size = new System.Drawing.Size(59, 21);
            this.tsmSearch.Text = "&Search";
            // 
            // tsmSearchFind
            // 
            this.tsmSearchFind.Name = "tsmSearchFind";
            this.tsmSearchFind.Size = new System.Drawing.Size(254, 22);
            this.tsmSearchFind.Text = "&Find...";
            this.tsmSearchFind.Click += new System.EventHandler(this.tsmSearchFind_Click);
            // 
            // tsmSearchFindNext
            // 
            this.tsmSearchFindNext.Name = "tsmSearchFindNext";
            this.tsmSearchFindNext.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.tsmSearchFindNext.Size = new System.Drawing.Size(254, 22);
            this.tsmSearchFindNext.Text = "&Next";
            this.tsmSearchFindNext.Click += new System.EventHandler(this.tsmSearchFindNext_Click);
            // 
            // tsmSearchFindPrevious
            // 
            this.tsmSearchFindPrevious.Name = "tsmSearchFindPrevious";
            this.tsmSearchFindPrevious.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F3)));
            this.tsmSearchFindPrevious.Size = new System.Drawing.Size(254, 22);
            this.tsmSearchFindPrevious.Text = "&Previous";
            this.tsmSearchFindPrevious.Click += new System.EventHandler(this.tsmSearchFindPrevious_Click);
            // 
            // tsmSearchBlank0
            // 
            this.tsmSearchBlank0.Name = "tsmSearchBlank0";
            this.tsmSearchBlank0.Size = new System.Drawing.Size(251, 6);
            // 
            // tsmSearchReplace
            // 
            this.tsmSearchReplace.Name = "tsmSearchReplace";
            this.tsmSearchReplace.Size = new System.Drawing.Size(254, 22);
            this.tsmSearchReplace.Text = "&Replace...";
            this.tsmSearchReplace.Click += new System.EventHandler(this.tsmSearchReplace_Click);
            // 
            // tsmSearchBlank1
            // 
            this.tsmSearchBlank1.Name = "tsmSearchBlank1";
            this.tsmSearchBlank1.Size = new System.Drawing.Size(251, 6);
            // 
            // tsmSearchFindInFiles
            // 
            this.tsmSearchFindInFiles.Name = "tsmSearchFindInFiles";
            this.tsmSearchFindInFiles.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)
            | System.Windows.Forms.Keys.F)));
            this.tsmSearchFindInFiles.Size = new System.Drawing.Size(254, 22);
            this.tsmSearchFindInFiles.Text = "Find &in Files...";
            this.tsmSearchFindInFiles.Click += new System.EventHandler(this.tsmSearchFindInFiles_Click);
            // 
            // tsmSearchReplaceInFiles
            // 
            this.tsmSearchReplaceInFiles.Name = "tsmSearchReplaceInFiles";
            this.tsmSearchReplaceInFiles.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)
            | System.Windows.Forms.Keys.H)));
            this.tsmSearchReplaceInFiles.Size = new System.Drawing.Size(254, 22);
            this.tsmSearchReplaceInFiles.Text = "Rep&lace in Files...";
            this.tsmSearchReplaceInFiles.Click += new System.EventHandler(this.tsmSearchReplaceInFiles_Click);
            // 
            // tsmView
            // 
            this.tsmView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmViewToolbar,
            this.tsmViewWindow,
            this.tsmViewStatusBar,
            this.tsmViewBlank0,
            this.tsmViewFont,
            this.tsmViewIncreaseFontSize,
            this.tsmViewDecreaseFontSize,
            this.tsmViewBlank1,
            this.tsmViewAlwaysOnTop});
            this.tsmView.Name = "tsmView";
            this.tsmView.Size = new System.Drawing.Size(47, 21);
            this.tsmView.Text = "&View";
            // 
            // tsmViewToolbar
            // 
            this.tsmViewToolbar.Checked = true;
            this.tsmViewToolbar.CheckOnClick = true;
            this.tsmViewToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmViewToolbar.Name = "tsmViewToolbar";
            this.tsmViewToolbar.Size = new System.Drawing.Size(271, 22);
            this.tsmViewToolbar.Text = "&Toolbars";
            this.tsmViewToolbar.Click += new System.EventHandler(this.tsmViewToolbars_Click);
            // 
            // tsmViewWindow
            // 
            this.tsmViewWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmViewWindowsExplorer,
            this.tsmViewWindowsProject,
            this.tsmViewWindowsFavorite,
            this.tsmViewWindowsSQLServer,
            this.tsmViewWindowsCommand,
            this.tsmViewWindowsOutput});
            this.tsmViewWindow.Name = "tsmViewWindow";
            this.tsmViewWindow.Size = new System.Drawing.Size(271, 22);
            this.tsmViewWindow.Text = "&Windows";
            // 
            // tsmViewWindowsExplorer
            // 
            this.tsmViewWindowsExplorer.Name = "tsmViewWindowsExplorer";
            this.tsmViewWindowsExplorer.Size = new System.Drawing.Size(136, 22);
            this.tsmViewWindowsExplorer.Text = "Explorer";
            this.tsmViewWindowsExplorer.Click += new System.EventHandler(this.tsmViewWindowsExplorer_Click);
            // 
            // tsmViewWindowsProject
            // 
            this.tsmViewWindowsProject.Name = "tsmViewWindowsProject";
            this.tsmViewWindowsProject.Size = new System.Drawing.Size(136, 22);
            this.tsmViewWindowsProject.Text = "Project";
            this.tsmViewWindowsProject.Click += new System.EventHandler(this.tsmViewWindowsProject_Click);
            // 
            // tsmViewWindowsFavorite
            // 
            this.tsmViewWindowsFavorite.Name = "tsmViewWindowsFavorite";
            this.tsmViewWindowsFavorite.Size = new System.Drawing.Size(136, 22);
            this.tsmViewWindowsFavorite.Text = "&Favorite";
            this.tsmViewWindowsFavorite.Click += new System.EventHandler(this.tsmViewWindowsFavorite_Click);
            // 
            // tsmViewWindowsSQLServer
            // 
            this.tsmViewWindowsSQLServer.Name = "tsmViewWindowsSQLServer";
            this.tsmViewWindowsSQLServer.Size = new System.Drawing.Size(136, 22);
            this.tsmViewWindowsSQLServer.Text = "SQLServer";
            this.tsmViewWindowsSQLServer.Click += new System.EventHandler(this.tsmViewWindowsSQLServer_Click);
            // 
            // tsmViewWindowsCommand
            // 
            this.tsmViewWindowsCommand.Name = "tsmViewWindowsCommand";
            this.tsmViewWindowsCommand.Size = new System.Drawing.Size(136, 22);
            this.tsmViewWindowsCommand.Text = "Command";
            this.tsmViewWindowsCommand.Click += new System.EventHandler(this.tsmViewWindowsCommand_Click);
            // 
            // tsmViewWindowsOutput
            // 
            this.tsmViewWindowsOutput.Name = "tsmViewWindowsOutput";
            this.tsmViewWindowsOutput.Size = new System.Drawing.Size(136, 22);
            this.tsmViewWindowsOutput.Text = "Output";
            this.tsmViewWindowsOutput.Click += new System.EventHandler(this.tsmViewWindowsOutput_Click);
            // 
            // tsmViewStatusBar
            // 
            this.tsmViewStatusBar.Checked = true;
            this.tsmViewStatusBar.CheckOnClick = true;
            this.tsmViewStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmViewStatusBar.Name = "tsmViewStatusBar";
            this.tsmViewStatusBar.Size = new System.Drawing.Size(271, 22);
            this.tsmViewStatusBar.Text = "&StatusBar";
            this.tsmViewStatusBar.Click += new System.EventHandler(this.tsmViewStatusBar_Click);
            // 
            // tsmViewBlank0
            // 
            this.tsmViewBlank0.Name = "tsmViewBlank0";
            this.tsmViewBlank0.Size = new System.Drawing.Size(268, 6);
            // 
            // tsmViewFont
            // 
            this.tsmViewFont.Name = "tsmViewFont";
            this.tsmViewFont.Size = new System.Drawing.Size(271, 22);
            this.tsmViewFont.Text = "&Font";
            this.tsmViewFont.Click += new System.EventHandler(this.tsmViewFont_Click);
            // 
            // tsmViewIncreaseFontSize
            // 
            this.tsmViewIncreaseFontSize.Name = "tsmViewIncreaseFontSize";
            this.tsmViewIncreaseFontSize.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Add)));
            this.tsmViewIncreaseFontSize.Size = new System.Drawing.Size(271, 22);
            this.tsmViewIncreaseFontSize.Text = "Increase Font Size";
            this.tsmViewIncreaseFontSize.Click += new System.EventHandler(this.tsmViewIncreaseFontSize_Click);
            // 
            // tsmViewDecreaseFontSize
            // 
            this.tsmViewDecreaseFontSize.Name = "tsmViewDecreaseFontSize";
            this.tsmViewDecreaseFontSize.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Subtract)));
            this.tsmViewDecreaseFontSize.Size = new System.Drawing.Size(271, 22);
            this.tsmViewDecreaseFontSize.Text = "Decrease Font Size";
            this.tsmViewDecreaseFontSize.Click += new System.EventHandler(this.tsmViewDecreaseFontSize_Click);
            // 
            // tsmViewBlank1
            // 
            this.tsmViewBlank1.Name = "tsmViewBlank1";
            this.tsmViewBlank1.Size = new System.Drawing.Size(268, 6);
            // 
            // tsmViewAlwaysOnTop
            // 
            this.tsmViewAlwaysOnTop.CheckOnClick = true;
            this.tsmViewAlwaysOnTop.Name = "tsmViewAlwaysOnTop";
            this.tsmViewAlwaysOnTop.Size = new System.Drawing.Size(271, 22);
            this.tsmViewAlwaysOnTop.Text = "Always On Top";
            this.tsmViewAlwaysOnTop.Click += new System.EventHandler(this.tsmViewAlwaysOnTop_Click);
            // 
            // tsmAdvanced
            // 
            this.tsmAdvanced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAdvancedToolsSetting,
            this.tsmAdvancedSetting});
            this.tsmAdvanced.Name = "tsmAdvanced";
            this.tsmAdvanced.Size = new System.Drawing.Size(77, 21);
            this.tsmAdvanced.Text = "&Advanced";
            // 
            // tsmAdvancedToolsSetting
            // 
            this.tsmAdvancedToolsSetting.Name = "tsmAdvancedToolsSetting";
            this.tsmAdvancedToolsSetting.Size = new System.Drawing.Size(167, 22);
            this.tsmAdvancedToolsSetting.Text = "&External Tools...";
            this.tsmAdvancedToolsSetting.Click += new System.EventHandler(this.tsmAdvancedToolsSetting_Click);
            // 
            // tsmAdvancedSetting
            // 
            this.tsmAdvancedSetting.Name = "tsmAdvancedSetting";
            this.tsmAdvancedSetting.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.tsmAdvancedSetting.Size = new System.Drawing.Size(167, 22);
            this.tsmAdvancedSetting.Text = "&Setting...";
            this.tsmAdvancedSetting.Visible = false;
            this.tsmAdvancedSetting.Click += new System.EventHandler(this.tsmToolsSetting_Click);
            // 
            // tsmWindow
            // 
            this.tsmWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmWindowNew,
            this.tsmWindowPrevious,
            this.tsmWindowNext,
            this.tsmWindowBlank0,
            this.tsmWindowAutoHideAll,
            this.tsmWindowSaveAll,
            this.tsmWindowCloseAll,
            this.tsmWindowBlank1});
            this.tsmWindow.Name = "tsmWindow";
            this.tsmWindow.Size = new System.Drawing.Size(67, 21);
            this.tsmWindow.Text = "&Window";
            // 
            // tsmWindowNew
            // 
            this.tsmWindowNew.Name = "tsmWindowNew";
            this.tsmWindowNew.Size = new System.Drawing.Size(151, 22);
            this.tsmWindowNew.Text = "&New";
            this.tsmWindowNew.Click += new System.EventHandler(this.tsmWindowNew_Click);
            // 
            // tsmWindowPrevious
            // 
            this.tsmWindowPrevious.Name = "tsmWindowPrevious";
            this.tsmWindowPrevious.Size = new System.Drawing.Size(151, 22);
            this.tsmWindowPrevious.Text = "&Previous";
            this.tsmWindowPrevious.Click += new System.EventHandler(this.tsmWindowPrevious_Click);
            // 
            // tsmWindowNext
            // 
            this.tsmWindowNext.Name = "tsmWindowNext";
            this.tsmWindowNext.Size = new System.Drawing.Size(151, 22);
            this.tsmWindowNext.Text = "&Next";
            this.tsmWindowNext.Click += new System.EventHandler(this.tsmWindowNext_Click);
            // 
            // tsmWindowBlank0
            // 
            this.tsmWindowBlank0.Name = "tsmWindowBlank0";
            this.tsmWindowBlank0.Size = new System.Drawing.Size(148, 6);
            // 
            // tsmWindowAutoHideAll
            // 
            this.tsmWindowAutoHideAll.Name = "tsmWindowAutoHideAll";
            this.tsmWindowAutoHideAll.Size = new System.Drawing.Size(151, 22);
            this.tsmWindowAutoHideAll.Text = "&Auto Hide all";
            this.tsmWindowAutoHideAll.Click += new System.EventHandler(this.tsmWindowAutoHideAll_Click);
            // 
            // tsmWindowSaveAll
            // 
            this.tsmWindowSaveAll.Name = "tsmWindowSaveAll";
            this.tsmWindowSaveAll.Size = new System.Drawing.Size(151, 22);
            this.tsmWindowSaveAll.Text = "&Save all";
            this.tsmWindowSaveAll.Click += new System.EventHandler(this.tsmWindowSaveAll_Click);
            // 
            // tsmWindowCloseAll
            // 
            this.tsmWindowCloseAll.Name = "tsmWindowCloseAll";
            this.tsmWindowCloseAll.Size = new System.Drawing.Size(151, 22);
            this.tsmWindowCloseAll.Text = "&Close all";
            this.tsmWindowCloseAll.Click += new System.EventHandler(this.tsmWindowCloseAll_Click);
            // 
            // tsmWindowBlank1
            // 
            this.tsmWindowBlank1.Name = "tsmWindowBlank1";
            this.tsmWindowBlank1.Size = new System.Drawing.Size(148, 6);
            // 
            // tsmHelp
            // 
            this.tsmHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmHelpHelp,
            this.tsmHelpLanguages,
            this.tsmHelpBlank0,
            this.tsmHelpVisitHomepage,
            this.tsmHelpContactAuthor,
            this.tsmHelpCheckUpdate,
            this.tsmHelpDonate,
            this.tsmHelpBlank1,
            this.tsmHelpAbout});
            this.tsmHelp.Name = "tsmHelp";
            this.tsmHelp.Size = new System.Drawing.Size(47, 21);
            this.tsmHelp.Text = "&Help";
            // 
            // tsmHelpHelp
            // 
            this.tsmHelpHelp.Name = "tsmHelpHelp";
            this.tsmHelpHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.tsmHelpHelp.Size = new System.Drawing.Size(169, 22);
            this.tsmHelpHelp.Text = "&Help";
            this.tsmHelpHelp.Click += new System.EventHandler(this.tsmHelpHelp_Click);
            // 
            // tsmHelpLanguages
            // 
            this.tsmHelpLanguages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmHelpLanguagesEnglish,
            this.tsmHelpLanguagesChinese});
            this.tsmHelpLanguages.Name = "tsmHelpLanguages";
            this.tsmHelpLanguages.Size = new System.Drawing.Size(169, 22);
            this.tsmHelpLanguages.Text = "&Languages";
            // 
            // tsmHelpLanguagesEnglish
            // 
            this.tsmHelpLanguagesEnglish.Name = "tsmHelpLanguagesEnglish";
            this.tsmHelpLanguagesEnglish.Size = new System.Drawing.Size(121, 22);
            this.tsmHelpLanguagesEnglish.Text = "&English";
            this.tsmHelpLanguagesEnglish.Click += new System.EventHandler(this.tsmHelpLanguagesEnglish_Click);
            // 
            // tsmHelpLanguagesChinese
            // 
            this.tsmHelpLanguagesChinese.Name = "tsmHelpLanguagesChinese";
            this.tsmHelpLanguagesChinese.Size = new System.Drawing.Size(121, 22);
            this.tsmHelpLanguagesChinese.Text = "&Chinese";
            this.tsmHelpLanguagesChinese.Click += new System.EventHandler(this.tsmHelpLanguagesChinese_Click);
            // 
            // tsmHelpBlank0
            // 
            this.tsmHelpBlank0.Name = "tsmHelpBlank0";
            this.tsmHelpBlank0.Size = new System.Drawing.Size(166, 6);
            // 
            // tsmHelpVisitHomepage
            // 
            this.tsmHelpVisitHomepage.Name = "tsmHelpVisitHomepage";
            this.tsmHelpVisitHomepage.Size = new System.Drawing.Size(169, 22);
            this.tsmHelpVisitHomepage.Text = "&Visit Homepage";
            this.tsmHelpVisitHomepage.Click += new System.EventHandler(this.tsmHelpVisitHomepage_Click);
            // 
            // tsmHelpContactAuthor
            // 
            this.tsmHelpContactAuthor.Name = "tsmHelpContactAuthor";
            this.tsmHelpContactAuthor.Size = new System.Drawing.Size(169, 22);
            this.tsmHelpContactAuthor.Text = "&Contact Author";
            this.tsmHelpContactAuthor.Click += new System.EventHandler(this.tsmHelpContactAuthor_Click);
            // 
            // tsmHelpCheckUpdate
            // 
            this.tsmHelpCheckUpdate.Name = "tsmHelpCheckUpdate";
            this.tsmHelpCheckUpdate.Size = new System.Drawing.Size(169, 22);
            this.tsmHelpCheckUpdate.Text = "Check &Update";
            this.tsmHelpCheckUpdate.Click += new System.EventHandler(this.tsmHelpCheckUpdate_Click);
            // 
            // tsmHelpDonate
            // 
            this.tsmHelpDonate.Name = "tsmHelpDonate";
            this.tsmHelpDonate.Size = new System.Drawing.Size(169, 22);
            this.tsmHelpDonate.Text = "&Donate";
            this.tsmHelpDonate.Click += new System.EventHandler(this.tsmHelpDonate_Click);
            // 
            // tsmHelpBlank1
            // 
            this.tsmHelpBlank1.Name = "tsmHelpBlank1";
            this.tsmHelpBlank1.Size = new System.Drawing.Size(166, 6);
            // 
            // tsmHelpAbout
            // 
            this.tsmHelpAbout.Name = "tsmHelpAbout";
            this.tsmHelpAbout.Size = new System.Drawing.Size(169, 22);
            this.tsmHelpAbout.Text = "&About";
            this.tsmHelpAbout.Click += new System.EventHandler(this.tsmHelpAbout_Click);
            // 
            // msMainMenu
            // 
            this.msMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFile,
            this.tsmEdit,
            this.tsmSearch,
            this.tsmView,
            this.tsmFavorite,
            this.tsmAdvanced,
            this.tsmWindow,
            this.tsmHelp});
            this.msMainMenu.Location = new System.Drawing.Point(0, 0);
            this.msMainMenu.MdiWindowListItem = this.tsmWindow;
            this.msMainMenu.Name = "msMainMenu";
            this.msMainMenu.Size = new System.Drawing.Size(847, 25);
            this.msMainMenu.TabIndex = 0;
            // 
            // tsmFavorite
            // 
            this.tsmFavorite.Name = "tsmFavorite";
            this.tsmFavorite.Size = new System.Drawing.Size(66, 21);
            this.tsmFavorite.Text = "F&avorite";
            // 
            // cmsTabMenu
            // 
            this.cmsTabMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmNew,
            this.tsmOpen,
            this.tsmSave,
            this.tsmSaveAs,
            this.tsmSaveAll,
            this.tsmBlank0,
            this.tsmClose,
            this.tsmCloseAll,
            this.tsmCloseAllButThis,
            this.tsmBlank1,
            this.tsmLocate,
            this.tsmDefaultOpen,
            this.tsmBlank2,
            this.tsmCopyFilename,
            this.tsmToggleReadOnly,
            this.tsmBlank3,
            this.tsmRename,
            this.tsmMoveTo,
            this.tsmCopyTo,
            this.tsmDeleteFile});
            this.cmsTabMenu.Name = "cmsTabMenu";
            this.cmsTabMenu.Size = new System.Drawing.Size(200, 380);
            this.cmsTabMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTabMenu_Opening);
            // 
            // tsmNew
            // 
            this.tsmNew.Name = "tsmNew";
            this.tsmNew.Size = new System.Drawing.Size(199, 22);
            this.tsmNew.Text = "&New";
            this.tsmNew.Click += new System.EventHandler(this.tsmFileNewEditor_Click);
            // 
            // tsmOpen
            // 
            this.tsmOpen.Name = "tsmOpen";
            this.tsmOpen.Size = new System.Drawing.Size(199, 22);
            this.tsmOpen.Text = "&Open";
            this.tsmOpen.Click += new System.EventHandler(this.tsmFileOpenFile_Click);
            // 
            // tsmSave
            // 
            this.tsmSave.Name = "tsmSave";
            this.tsmSave.Size = new System.Drawing.Size(199, 22);
            this.tsmSave.Text = "&Save";
            this.tsmSave.Click += new System.EventHandler(this.tsmFileSave_Click);
            // 
            // tsmSaveAs
            // 
            this.tsmSaveAs.Name = "tsmSaveAs";
            this.tsmSaveAs.Size = new System.Drawing.Size(199, 22);
            this.tsmSaveAs.Text = "&Save as";
            this.tsmSaveAs.Click += new System.EventHandler(this.tsmFileSaveAs_Click);
            // 
            // tsmSaveAll
            // 
            this.tsmSaveAll.Name = "tsmSaveAll";
            this.tsmSaveAll.Size = new System.Drawing.Size(199, 22);
            this.tsmSaveAll.Text = "Save all";
            this.tsmSaveAll.Click += new System.EventHandler(this.tsmFileSaveAll_Click);
            // 
            // tsmBlank0
            // 
            this.tsmBlank0.Name = "tsmBlank0";
            this.tsmBlank0.Size = new System.Drawing.Size(196, 6);
            // 
            // tsmClose
            // 
            this.tsmClose.Name = "tsmClose";
            this.tsmClose.Size = new System.Drawing.Size(199, 22);
            this.tsmClose.Text = "&Close";
            this.tsmClose.Click += new System.EventHandler(this.tsmFileClose_Click);
            // 
            // tsmCloseAll
            // 
            this.tsmCloseAll.Name = "tsmCloseAll";
            this.tsmCloseAll.Size = new System.Drawing.Size(199, 22);
            this.tsmCloseAll.Text = "&Close all";
            this.tsmCloseAll.Click += new System.EventHandler(this.tsmFileCloseAll_Click);
            // 
            // tsmCloseAllButThis
            // 
            this.tsmCloseAllButThis.Name = "tsmCloseAllButThis";
            this.tsmCloseAllButThis.Size = new System.Drawing.Size(199, 22);
            this.tsmCloseAllButThis.Text = "&Close all But This";
            this.tsmCloseAllButThis.Click += new System.EventHandler(this.tsmFileCloseAllButThis_Click);
            // 
            // tsmBlank1
            // 
            this.tsmBlank1.Name = "tsmBlank1";
            this.tsmBlank1.Size = new System.Drawing.Size(196, 6);
            // 
            // tsmLocate
            // 
            this.tsmLocate.Name = "tsmLocate";
            this.tsmLocate.Size = new System.Drawing.Size(199, 22);
            this.tsmLocate.Text = "Locate";
            this.tsmLocate.Click += new System.EventHandler(this.tsmFileActionLocate_Click);
            // 
            // tsmDefaultOpen
            // 
            this.tsmDefaultOpen.Name = "tsmDefaultOpen";
            this.tsmDefaultOpen.Size = new System.Drawing.Size(199, 22);
            this.tsmDefaultOpen.Text = "Open by Default App";
            this.tsmDefaultOpen.Click += new System.EventHandler(this.tsbDefaultOpen_Click);
            // 
            // tsmBlank2
            // 
            this.tsmBlank2.Name = "tsmBlank2";
            this.tsmBlank2.Size = new System.Drawing.Size(196, 6);
            // 
            // tsmCopyFilename
            // 
            this.tsmCopyFilename.Name = "tsmCopyFilename";
            this.tsmCopyFilename.Size = new System.Drawing.Size(199, 22);
            this.tsmCopyFilename.Text = "Copy Filename";
            this.tsmCopyFilename.Click += new System.EventHandler(this.tsmEditCustomCopyFilename_Click);
            // 
            // tsmToggleReadOnly
            // 
            this.tsmToggleReadOnly.Name = "tsmToggleReadOnly";
            this.tsmToggleReadOnly.Size = new System.Drawing.Size(199, 22);
            this.tsmToggleReadOnly.Text = "Toggle ReadOnly";
            this.tsmToggleReadOnly.Click += new System.EventHandler(this.tsmFileActionToggleReadOnly_Click);
            // 
            // tsmBlank3
            // 
            this.tsmBlank3.Name = "tsmBlank3";
            this.tsmBlank3.Size = new System.Drawing.Size(196, 6);
            // 
            // tsmRename
            // 
            this.tsmRename.Name = "tsmRename";
            this.tsmRename.Size = new System.Drawing.Size(199, 22);
            this.tsmRename.Text = "Rename File";
            this.tsmRename.Click += new System.EventHandler(this.tsmFileActionRename_Click);
            // 
            // tsmMoveTo
            // 
            this.tsmMoveTo.Name = "tsmMoveTo";
            this.tsmMoveTo.Size = new System.Drawing.Size(199, 22);
            this.tsmMoveTo.Text = "Move File to";
            this.tsmMoveTo.Click += new System.EventHandler(this.tsmFileActionMoveTo_Click);
            // 
            // tsmCopyTo
            // 
            this.tsmCopyTo.Name = "tsmCopyTo";
            this.tsmCopyTo.Size = new System.Drawing.Size(199, 22);
            this.tsmCopyTo.Text = "Copy File to";
            this.tsmCopyTo.Click += new System.EventHandler(this.tsmFileActionCopyTo_Click);
            // 
            // tsmDeleteFile
            // 
            this.tsmDeleteFile.Name = "tsmDeleteFile";
            this.tsmDeleteFile.Size = new System.Drawing.Size(199, 22);
            this.tsmDeleteFile.Text = "Delete File";
            this.tsmDeleteFile.Click += new System.EventHandler(this.tsmFileActionDelete_Click);
            // 
            // dkpClient
            // 
            this.dkpClient.ActiveAutoHideContent = null;
            this.dkpClient.ContextMenuStrip = this.cmsTabMenu;
            this.dkpClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dkpClient.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dkpClient.Location = new System.Drawing.Point(0, 50);
            this.dkpClient.Name = "dkpClient";
            this.dkpClient.Size = new System.Drawing.Size(847, 336);
            this.dkpClient.TabIndex = 5;
            // 
            // frmMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(847, 409);
            this.Controls.Add(this.dkpClient);
            this.Controls.Add(this.tsTools);
            this.Controls.Add(this.ssStatus);
            this.Controls.Add(this.msMainMenu);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.msMainMenu;
            this.Name = "frmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmMain_DragDrop);
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.MdiChildActivate += new System.EventHandler(this.frmMain_MdiChildActivate);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmMain_DragEnter);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ssStatus.ResumeLayout(false);
            this.ssStatus.PerformLayout();
            this.tsTools.ResumeLayout(false);
            this.tsTools.PerformLayout();
            this.msMainMenu.ResumeLayout(false);
            this.msMainMenu.PerformLayout();
            this.cmsTabMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            try { this.PerformLayout(); } catch { }
        }
    }
}
