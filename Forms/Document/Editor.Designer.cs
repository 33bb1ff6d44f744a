namespace iNotepad.Forms.Document
{
    partial class Editor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsmViewShowWhiteSpace = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewShowEOLMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewShowHignlightingCurrentLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewShow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchGotoBookmark5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchGotoBookmark4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchGotoBookmark7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchGotoBookmark6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchGotoBookmark1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchGotoBookmark10 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchGotoBookmark3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchGotoBookmark2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchGoTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewHighlighting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewPrintFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmViewLineNumber = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewReadOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWordWrap = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewOutLining = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewOutLiningExpand = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewOutLiningExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewOutLiningFoldAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewOutLiningStopCollpase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewOutLiningCollpaseToDefined = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchGotoBookmark8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchGotoBookmark9 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchBlank3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmSearchClearBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFormatDecreaseTab = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFormatIncreaseTab = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFormatComment = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFormatBlank3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFormatLowercase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFormatUppercase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFormatBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFormatTitlecase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowSplitVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowSplitHorizon = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFormatCancelComment = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFormatTrimBOLSpaces = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFormatBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFormatBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFormatTrimEOLSpaces = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFormatTabToSpaces = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFormatSpacesToTab = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchGotoBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditInsertColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditInsertGUID = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditInsertDateTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditInsertFilename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditInsertBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditInsertFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveAsFormatRTF = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveAsFormatPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveAsFormatHTML = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditDeleteList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditDeleteBeginBlankSpaces = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditDeleteEndBlankSpaces = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditDeleteWord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditDeleteLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditDeleteToBeginofLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditDeleteToEndofLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditDeleteToBeginOfFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditDeleteToEndOfFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditDeleteClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditDeleteBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditDeleteFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditSelectWord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditSelectLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditSelectToBeginOfLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditSelectToEndOfLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditSelectToBeginOfFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditSelectToEndOfFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditSelectBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditSelectFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsEditor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditSelectAll1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveAsFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.msMainMenu = new System.Windows.Forms.MenuStrip();
            this.tsmSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmSearchToggleBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchNextBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchPreviousBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchSetBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchSetBookmark1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchSetBookmark2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchSetBookmark3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchSetBookmark4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchSetBookmark5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchSetBookmark6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchSetBookmark7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchSetBookmark8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchSetBookmark9 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchSetBookmark10 = new System.Windows.Forms.ToolStripMenuItem();
            this.teEditor = new iNotepad.Controls.Editor(this.components);
            this.tsmFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmHighlighting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmShowHide = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFolding = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsEditor.SuspendLayout();
            this.msMainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsmViewShowWhiteSpace
            // 
            this.tsmViewShowWhiteSpace.CheckOnClick = true;
            this.tsmViewShowWhiteSpace.Name = "tsmViewShowWhiteSpace";
            this.tsmViewShowWhiteSpace.Size = new System.Drawing.Size(220, 22);
            this.tsmViewShowWhiteSpace.Text = "&White Space";
            this.tsmViewShowWhiteSpace.Click += new System.EventHandler(this.tsmViewShowWhiteSpaces_Click);
            // 
            // tsmViewShowEOLMarker
            // 
            this.tsmViewShowEOLMarker.CheckOnClick = true;
            this.tsmViewShowEOLMarker.Name = "tsmViewShowEOLMarker";
            this.tsmViewShowEOLMarker.Size = new System.Drawing.Size(220, 22);
            this.tsmViewShowEOLMarker.Text = "&Line Break";
            this.tsmViewShowEOLMarker.Click += new System.EventHandler(this.tsmViewShowEOLMarker_Click);
            // 
            // tsmViewShowHignlightingCurrentLine
            // 
            this.tsmViewShowHignlightingCurrentLine.CheckOnClick = true;
            this.tsmViewShowHignlightingCurrentLine.Name = "tsmViewShowHignlightingCurrentLine";
            this.tsmViewShowHignlightingCurrentLine.Size = new System.Drawing.Size(220, 22);
            this.tsmViewShowHignlightingCurrentLine.Text = "Hignlighting &Current Line";
            this.tsmViewShowHignlightingCurrentLine.Click += new System.EventHandler(this.tsmViewShowHignlightingCurrentLine_Click);
            // 
            // tsmViewShow
            // 
            this.tsmViewShow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmViewShowWhiteSpace,
            this.tsmViewShowEOLMarker,
            this.tsmViewShowHignlightingCurrentLine});
            this.tsmViewShow.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmViewShow.MergeIndex = 4;
            this.tsmViewShow.Name = "tsmViewShow";
            this.tsmViewShow.Size = new System.Drawing.Size(194, 22);
            this.tsmViewShow.Text = "Show/Hide";
            // 
            // tsmSearchGotoBookmark5
            // 
            this.tsmSearchGotoBookmark5.Name = "tsmSearchGotoBookmark5";
            this.tsmSearchGotoBookmark5.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D5;
            this.tsmSearchGotoBookmark5.Size = new System.Drawing.Size(199, 22);
            this.tsmSearchGotoBookmark5.Tag = "5";
            this.tsmSearchGotoBookmark5.Text = "Bookmark &5";
            this.tsmSearchGotoBookmark5.Click += new System.EventHandler(this.tsmSearchGotoBookmark_Click);
            // 
            // tsmSearchGotoBookmark4
            // 
            this.tsmSearchGotoBookmark4.Name = "tsmSearchGotoBookmark4";
            this.tsmSearchGotoBookmark4.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D4;
            this.tsmSearchGotoBookmark4.Size = new System.Drawing.Size(199, 22);
            this.tsmSearchGotoBookmark4.Tag = "4";
            this.tsmSearchGotoBookmark4.Text = "Bookmark &4";
            this.tsmSearchGotoBookmark4.Click += new System.EventHandler(this.tsmSearchGotoBookmark_Click);
            // 
            // tsmSearchGotoBookmark7
            // 
            this.tsmSearchGotoBookmark7.Name = "tsmSearchGotoBookmark7";
            this.tsmSearchGotoBookmark7.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D7;
            this.tsmSearchGotoBookmark7.Size = new System.Drawing.Size(199, 22);
            this.tsmSearchGotoBookmark7.Tag = "7";
            this.tsmSearchGotoBookmark7.Text = "Bookmark &7";
            this.tsmSearchGotoBookmark7.Click += new System.EventHandler(this.tsmSearchGotoBookmark_Click);
            // 
            // tsmSearchGotoBookmark6
            // 
            this.tsmSearchGotoBookmark6.Name = "tsmSearchGotoBookmark6";
            this.tsmSearchGotoBookmark6.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D6;
            this.tsmSearchGotoBookmark6.Size = new System.Drawing.Size(199, 22);
            this.tsmSearchGotoBookmark6.Tag = "6";
            this.tsmSearchGotoBookmark6.Text = "Bookmark &6";
            this.tsmSearchGotoBookmark6.Click += new System.EventHandler(this.tsmSearchGotoBookmark_Click);
            // 
            // tsmSearchGotoBookmark1
            // 
            this.tsmSearchGotoBookmark1.Name = "tsmSearchGotoBookmark1";
            this.tsmSearchGotoBookmark1.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D1;
            this.tsmSearchGotoBookmark1.Size = new System.Drawing.Size(199, 22);
            this.tsmSearchGotoBookmark1.Tag = "1";
            this.tsmSearchGotoBookmark1.Text = "Bookmark &1";
            this.tsmSearchGotoBookmark1.Click += new System.EventHandler(this.tsmSearchGotoBookmark_Click);
            // 
            // tsmSearchGotoBookmark10
            // 
            this.tsmSearchGotoBookmark10.Name = "tsmSearchGotoBookmark10";
            this.tsmSearchGotoBookmark10.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D0;
            this.tsmSearchGotoBookmark10.Size = new System.Drawing.Size(199, 22);
            this.tsmSearchGotoBookmark10.Tag = "10";
            this.tsmSearchGotoBookmark10.Text = "Bookmark 1&0";
            this.tsmSearchGotoBookmark10.Click += new System.EventHandler(this.tsmSearchGotoBookmark_Click);
            // 
            // tsmSearchGotoBookmark3
            // 
            this.tsmSearchGotoBookmark3.Name = "tsmSearchGotoBookmark3";
            this.tsmSearchGotoBookmark3.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D3;
            this.tsmSearchGotoBookmark3.Size = new System.Drawing.Size(199, 22);
            this.tsmSearchGotoBookmark3.Tag = "3";
            this.tsmSearchGotoBookmark3.Text = "Bookmark &3";
            this.tsmSearchGotoBookmark3.Click += new System.EventHandler(this.tsmSearchGotoBookmark_Click);
            // 
            // tsmSearchGotoBookmark2
            // 
            this.tsmSearchGotoBookmark2.Name = "tsmSearchGotoBookmark2";
            this.tsmSearchGotoBookmark2.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D2;
            this.tsmSearchGotoBookmark2.Size = new System.Drawing.Size(199, 22);
            this.tsmSearchGotoBookmark2.Tag = "2";
            this.tsmSearchGotoBookmark2.Text = "Bookmark &2";
            this.tsmSearchGotoBookmark2.Click += new System.EventHandler(this.tsmSearchGotoBookmark_Click);
            // 
            // tsmSearchGoTo
            // 
            this.tsmSearchGoTo.Name = "tsmSearchGoTo";
            this.tsmSearchGoTo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G;
            this.tsmSearchGoTo.Size = new System.Drawing.Size(245, 22);
            this.tsmSearchGoTo.Text = "&Go To";
            this.tsmSearchGoTo.Click += new System.EventHandler(this.tsmSearchGoTo_Click);
            // 
            // tsmViewHighlighting
            // 
            this.tsmViewHighlighting.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmViewHighlighting.MergeIndex = 3;
            this.tsmViewHighlighting.Name = "tsmViewHighlighting";
            this.tsmViewHighlighting.Size = new System.Drawing.Size(194, 22);
            this.tsmViewHighlighting.Text = "&Highlighting";
            // 
            // tsmView
            // 
            this.tsmView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmViewHighlighting,
            this.tsmViewShow,
            this.tsmViewPrintFont,
            this.tsmViewBlank0,
            this.tsmViewLineNumber,
            this.tsmViewReadOnly,
            this.tsmViewWordWrap,
            this.tsmViewOutLining});
            this.tsmView.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.tsmView.Name = "tsmView";
            this.tsmView.Size = new System.Drawing.Size(47, 21);
            this.tsmView.Text = "&View";
            // 
            // tsmViewPrintFont
            // 
            this.tsmViewPrintFont.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmViewPrintFont.MergeIndex = 6;
            this.tsmViewPrintFont.Name = "tsmViewPrintFont";
            this.tsmViewPrintFont.Size = new System.Drawing.Size(194, 22);
            this.tsmViewPrintFont.Text = "&Print Font";
            this.tsmViewPrintFont.Click += new System.EventHandler(this.tsmViewPrintFont_Click);
            // 
            // tsmViewBlank0
            // 
            this.tsmViewBlank0.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmViewBlank0.MergeIndex = 10;
            this.tsmViewBlank0.Name = "tsmViewBlank0";
            this.tsmViewBlank0.Size = new System.Drawing.Size(191, 6);
            // 
            // tsmViewLineNumber
            // 
            this.tsmViewLineNumber.Checked = true;
            this.tsmViewLineNumber.CheckOnClick = true;
            this.tsmViewLineNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmViewLineNumber.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmViewLineNumber.MergeIndex = 11;
            this.tsmViewLineNumber.Name = "tsmViewLineNumber";
            this.tsmViewLineNumber.Size = new System.Drawing.Size(194, 22);
            this.tsmViewLineNumber.Text = "&Line Number";
            this.tsmViewLineNumber.Click += new System.EventHandler(this.tsmViewLineNumber_Click);
            // 
            // tsmViewReadOnly
            // 
            this.tsmViewReadOnly.CheckOnClick = true;
            this.tsmViewReadOnly.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmViewReadOnly.MergeIndex = 12;
            this.tsmViewReadOnly.Name = "tsmViewReadOnly";
            this.tsmViewReadOnly.Size = new System.Drawing.Size(194, 22);
            this.tsmViewReadOnly.Text = "Read Only";
            this.tsmViewReadOnly.Click += new System.EventHandler(this.tsmViewReadOnly_Click);
            // 
            // tsmViewWordWrap
            // 
            this.tsmViewWordWrap.CheckOnClick = true;
            this.tsmViewWordWrap.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmViewWordWrap.MergeIndex = 13;
            this.tsmViewWordWrap.Name = "tsmViewWordWrap";
            this.tsmViewWordWrap.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W;
            this.tsmViewWordWrap.Size = new System.Drawing.Size(194, 22);
            this.tsmViewWordWrap.Text = "Word W&rap";
            this.tsmViewWordWrap.Visible = false;
            this.tsmViewWordWrap.Click += new System.EventHandler(this.tsmViewWordWrap_Click);
            // 
            // tsmViewOutLining
            // 
            this.tsmViewOutLining.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmViewOutLiningExpand,
            this.tsmViewOutLiningExpandAll,
            this.tsmViewOutLiningFoldAll,
            this.tsmViewOutLiningStopCollpase,
            this.tsmViewOutLiningCollpaseToDefined});
            this.tsmViewOutLining.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmViewOutLining.MergeIndex = 14;
            this.tsmViewOutLining.Name = "tsmViewOutLining";
            this.tsmViewOutLining.Size = new System.Drawing.Size(194, 22);
            this.tsmViewOutLining.Text = "&Outlining";
            // 
            // tsmViewOutLiningExpand
            // 
            this.tsmViewOutLiningExpand.Name = "tsmViewOutLiningExpand";
            this.tsmViewOutLiningExpand.Size = new System.Drawing.Size(194, 22);
            this.tsmViewOutLiningExpand.Text = "&Expand";
            this.tsmViewOutLiningExpand.Click += new System.EventHandler(this.tsmViewOutLiningExpand_Click);
            // 
            // tsmViewOutLiningExpandAll
            // 
            this.tsmViewOutLiningExpandAll.Name = "tsmViewOutLiningExpandAll";
            this.tsmViewOutLiningExpandAll.Size = new System.Drawing.Size(194, 22);
            this.tsmViewOutLiningExpandAll.Text = "Expand a&ll";
            this.tsmViewOutLiningExpandAll.Click += new System.EventHandler(this.tsmViewOutLiningExpandAll_Click);
            // 
            // tsmViewOutLiningFoldAll
            // 
            this.tsmViewOutLiningFoldAll.Name = "tsmViewOutLiningFoldAll";
            this.tsmViewOutLiningFoldAll.Size = new System.Drawing.Size(194, 22);
            this.tsmViewOutLiningFoldAll.Text = "&Fold all";
            this.tsmViewOutLiningFoldAll.Click += new System.EventHandler(this.tsmViewOutLiningFoldAll_Click);
            // 
            // tsmViewOutLiningStopCollpase
            // 
            this.tsmViewOutLiningStopCollpase.Name = "tsmViewOutLiningStopCollpase";
            this.tsmViewOutLiningStopCollpase.Size = new System.Drawing.Size(194, 22);
            this.tsmViewOutLiningStopCollpase.Text = "&Stop Collpase";
            this.tsmViewOutLiningStopCollpase.Click += new System.EventHandler(this.tsmViewOutLiningStopCollpase_Click);
            // 
            // tsmViewOutLiningCollpaseToDefined
            // 
            this.tsmViewOutLiningCollpaseToDefined.Name = "tsmViewOutLiningCollpaseToDefined";
            this.tsmViewOutLiningCollpaseToDefined.Size = new System.Drawing.Size(194, 22);
            this.tsmViewOutLiningCollpaseToDefined.Text = "Collpase To &Defined";
            this.tsmViewOutLiningCollpaseToDefined.Click += new System.EventHandler(this.tsmViewOutLiningCollpaseToDefined_Click);
            // 
            // tsmSearchGotoBookmark8
            // 
            this.tsmSearchGotoBookmark8.Name = "tsmSearchGotoBookmark8";
            this.tsmSearchGotoBookmark8.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D8;
            this.tsmSearchGotoBookmark8.Size = new System.Drawing.Size(199, 22);
            this.tsmSearchGotoBookmark8.Tag = "8";
            this.tsmSearchGotoBookmark8.Text = "Bookmark &8";
            this.tsmSearchGotoBookmark8.Click += new System.EventHandler(this.tsmSearchGotoBookmark_Click);
            // 
            // tsmSearchGotoBookmark9
            // 
            this.tsmSearchGotoBookmark9.Name = "tsmSearchGotoBookmark9";
            this.tsmSearchGotoBookmark9.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D9;
            this.tsmSearchGotoBookmark9.Size = new System.Drawing.Size(199, 22);
            this.tsmSearchGotoBookmark9.Tag = "9";
            this.tsmSearchGotoBookmark9.Text = "Bookmark &9";
            this.tsmSearchGotoBookmark9.Click += new System.EventHandler(this.tsmSearchGotoBookmark_Click);
            // 
            // tsmSearchBlank3
            // 
            this.tsmSearchBlank3.Name = "tsmSearchBlank3";
            this.tsmSearchBlank3.Size = new System.Drawing.Size(242, 6);
            // 
            // tsmSearchClearBookmark
            // 
            this.tsmSearchClearBookmark.Name = "tsmSearchClearBookmark";
            this.tsmSearchClearBookmark.Size = new System.Drawing.Size(245, 22);
            this.tsmSearchClearBookmark.Text = "&Clear Bookmark";
            this.tsmSearchClearBookmark.Click += new System.EventHandler(this.tsmSearchClearBookmark_Click);
            // 
            // tsmFormatDecreaseTab
            // 
            this.tsmFormatDecreaseTab.Name = "tsmFormatDecreaseTab";
            this.tsmFormatDecreaseTab.Size = new System.Drawing.Size(175, 22);
            this.tsmFormatDecreaseTab.Text = "Decrease Tab";
            this.tsmFormatDecreaseTab.Click += new System.EventHandler(this.tsmFormatDecreaseTab_Click);
            // 
            // tsmFormatIncreaseTab
            // 
            this.tsmFormatIncreaseTab.Name = "tsmFormatIncreaseTab";
            this.tsmFormatIncreaseTab.Size = new System.Drawing.Size(175, 22);
            this.tsmFormatIncreaseTab.Text = "Increase Tab";
            this.tsmFormatIncreaseTab.Click += new System.EventHandler(this.tsmFormatIncreaseTab_Click);
            // 
            // tsmFormatComment
            // 
            this.tsmFormatComment.Name = "tsmFormatComment";
            this.tsmFormatComment.Size = new System.Drawing.Size(175, 22);
            this.tsmFormatComment.Text = "Add Comment";
            this.tsmFormatComment.Click += new System.EventHandler(this.tsmFormatAddComment_Click);
            // 
            // tsmFormatBlank3
            // 
            this.tsmFormatBlank3.Name = "tsmFormatBlank3";
            this.tsmFormatBlank3.Size = new System.Drawing.Size(172, 6);
            // 
            // tsmFormatLowercase
            // 
            this.tsmFormatLowercase.Name = "tsmFormatLowercase";
            this.tsmFormatLowercase.Size = new System.Drawing.Size(175, 22);
            this.tsmFormatLowercase.Text = "To LowerCase";
            this.tsmFormatLowercase.Click += new System.EventHandler(this.tsmFormatLowercase_Click);
            // 
            // tsmFormatUppercase
            // 
            this.tsmFormatUppercase.Name = "tsmFormatUppercase";
            this.tsmFormatUppercase.Size = new System.Drawing.Size(175, 22);
            this.tsmFormatUppercase.Text = "To UpperCase";
            this.tsmFormatUppercase.Click += new System.EventHandler(this.tsmFormatUppercase_Click);
            // 
            // tsmFormatBlank2
            // 
            this.tsmFormatBlank2.Name = "tsmFormatBlank2";
            this.tsmFormatBlank2.Size = new System.Drawing.Size(172, 6);
            // 
            // tsmFormatTitlecase
            // 
            this.tsmFormatTitlecase.Name = "tsmFormatTitlecase";
            this.tsmFormatTitlecase.Size = new System.Drawing.Size(175, 22);
            this.tsmFormatTitlecase.Text = "To TitleCase";
            this.tsmFormatTitlecase.Click += new System.EventHandler(this.tsmFormatTitlecase_Click);
            // 
            // tsmWindowSplitVertical
            // 
            this.tsmWindowSplitVertical.CheckOnClick = true;
            this.tsmWindowSplitVertical.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmWindowSplitVertical.MergeIndex = 0;
            this.tsmWindowSplitVertical.Name = "tsmWindowSplitVertical";
            this.tsmWindowSplitVertical.Size = new System.Drawing.Size(151, 22);
            this.tsmWindowSplitVertical.Text = "Split &Vertical";
            this.tsmWindowSplitVertical.Click += new System.EventHandler(this.tsmWindowSplitVertical_Click);
            // 
            // tsmWindow
            // 
            this.tsmWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmWindowSplitVertical,
            this.tsmWindowSplitHorizon,
            this.tsmWindowBlank0});
            this.tsmWindow.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.tsmWindow.Name = "tsmWindow";
            this.tsmWindow.Size = new System.Drawing.Size(67, 21);
            this.tsmWindow.Text = "&Window";
            // 
            // tsmWindowSplitHorizon
            // 
            this.tsmWindowSplitHorizon.CheckOnClick = true;
            this.tsmWindowSplitHorizon.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmWindowSplitHorizon.MergeIndex = 1;
            this.tsmWindowSplitHorizon.Name = "tsmWindowSplitHorizon";
            this.tsmWindowSplitHorizon.Size = new System.Drawing.Size(151, 22);
            this.tsmWindowSplitHorizon.Text = "Split &Horizon";
            this.tsmWindowSplitHorizon.Click += new System.EventHandler(this.tsmWindowSplitHorizon_Click);
            // 
            // tsmWindowBlank0
            // 
            this.tsmWindowBlank0.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmWindowBlank0.MergeIndex = 2;
            this.tsmWindowBlank0.Name = "tsmWindowBlank0";
            this.tsmWindowBlank0.Size = new System.Drawing.Size(148, 6);
            // 
            // tsmFormatCancelComment
            // 
            this.tsmFormatCancelComment.Name = "tsmFormatCancelComment";
            this.tsmFormatCancelComment.Size = new System.Drawing.Size(175, 22);
            this.tsmFormatCancelComment.Text = "Cancel Comment";
            this.tsmFormatCancelComment.Click += new System.EventHandler(this.tsmFormatCancelComment_Click);
            // 
            // tsmFormatTrimBOLSpaces
            // 
            this.tsmFormatTrimBOLSpaces.Name = "tsmFormatTrimBOLSpaces";
            this.tsmFormatTrimBOLSpaces.Size = new System.Drawing.Size(175, 22);
            this.tsmFormatTrimBOLSpaces.Text = "Trim BOL Spaces";
            this.tsmFormatTrimBOLSpaces.Click += new System.EventHandler(this.tsmFormatTrimBOLSpaces_Click);
            // 
            // tsmFormatBlank0
            // 
            this.tsmFormatBlank0.Name = "tsmFormatBlank0";
            this.tsmFormatBlank0.Size = new System.Drawing.Size(172, 6);
            // 
            // tsmFormatBlank1
            // 
            this.tsmFormatBlank1.Name = "tsmFormatBlank1";
            this.tsmFormatBlank1.Size = new System.Drawing.Size(172, 6);
            // 
            // tsmFormatTrimEOLSpaces
            // 
            this.tsmFormatTrimEOLSpaces.Name = "tsmFormatTrimEOLSpaces";
            this.tsmFormatTrimEOLSpaces.Size = new System.Drawing.Size(175, 22);
            this.tsmFormatTrimEOLSpaces.Text = "Trim EOL Spaces";
            this.tsmFormatTrimEOLSpaces.Click += new System.EventHandler(this.tsmFormatTrimEOLSpaces_Click);
            // 
            // tsmEditAdvanced
            // 
            this.tsmEditAdvanced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFormatTabToSpaces,
            this.tsmFormatSpacesToTab,
            this.tsmFormatBlank0,
            this.tsmFormatTrimBOLSpaces,
            this.tsmFormatTrimEOLSpaces,
            this.tsmFormatBlank1,
            this.tsmFormatUppercase,
            this.tsmFormatLowercase,
            this.tsmFormatTitlecase,
            this.tsmFormatBlank2,
            this.tsmFormatIncreaseTab,
            this.tsmFormatDecreaseTab,
            this.tsmFormatBlank3,
            this.tsmFormatComment,
            this.tsmFormatCancelComment});
            this.tsmEditAdvanced.Name = "tsmEditAdvanced";
            this.tsmEditAdvanced.Size = new System.Drawing.Size(133, 22);
            this.tsmEditAdvanced.Text = "&Advanced";
            // 
            // tsmFormatTabToSpaces
            // 
            this.tsmFormatTabToSpaces.Name = "tsmFormatTabToSpaces";
            this.tsmFormatTabToSpaces.Size = new System.Drawing.Size(175, 22);
            this.tsmFormatTabToSpaces.Text = "Tab To Spaces";
            this.tsmFormatTabToSpaces.Click += new System.EventHandler(this.tsmFormatTabToSpaces_Click);
            // 
            // tsmFormatSpacesToTab
            // 
            this.tsmFormatSpacesToTab.Name = "tsmFormatSpacesToTab";
            this.tsmFormatSpacesToTab.Size = new System.Drawing.Size(175, 22);
            this.tsmFormatSpacesToTab.Text = "Spaces To Tab";
            this.tsmFormatSpacesToTab.Click += new System.EventHandler(this.tsmFormatAllSpacesToTab_Click);
            // 
            // tsmSearchGotoBookmark
            // 
            this.tsmSearchGotoBookmark.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSearchGotoBookmark1,
            this.tsmSearchGotoBookmark2,
            this.tsmSearchGotoBookmark3,
            this.tsmSearchGotoBookmark4,
            this.tsmSearchGotoBookmark5,
            this.tsmSearchGotoBookmark6,
            this.tsmSearchGotoBookmark7,
            this.tsmSearchGotoBookmark8,
            this.tsmSearchGotoBookmark9,
            this.tsmSearchGotoBookmark10});
            this.tsmSearchGotoBookmark.Name = "tsmSearchGotoBookmark";
            this.tsmSearchGotoBookmark.Size = new System.Drawing.Size(245, 22);
            this.tsmSearchGotoBookmark.Text = "Go&to Bookmark";
            // 
            // tsmEditInsertColor
            // 
            this.tsmEditInsertColor.Name = "tsmEditInsertColor";
            this.tsmEditInsertColor.Size = new System.Drawing.Size(140, 22);
            this.tsmEditInsertColor.Text = "&Color...";
            this.tsmEditInsertColor.Click += new System.EventHandler(this.tsmEditInsertColor_Click);
            // 
            // tsmEditInsert
            // 
            this.tsmEditInsert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEditInsertColor,
            this.tsmEditInsertGUID,
            this.tsmEditInsertDateTime,
            this.tsmEditInsertFilename,
            this.tsmEditInsertBlank0,
            this.tsmEditInsertFile});
            this.tsmEditInsert.Name = "tsmEditInsert";
            this.tsmEditInsert.Size = new System.Drawing.Size(133, 22);
            this.tsmEditInsert.Text = "&Insert";
            // 
            // tsmEditInsertGUID
            // 
            this.tsmEditInsertGUID.Name = "tsmEditInsertGUID";
            this.tsmEditInsertGUID.Size = new System.Drawing.Size(140, 22);
            this.tsmEditInsertGUID.Text = "&GUID...";
            this.tsmEditInsertGUID.Click += new System.EventHandler(this.tsmEditInsertGUID_Click);
            // 
            // tsmEditInsertDateTime
            // 
            this.tsmEditInsertDateTime.Name = "tsmEditInsertDateTime";
            this.tsmEditInsertDateTime.Size = new System.Drawing.Size(140, 22);
            this.tsmEditInsertDateTime.Text = "Date&Time";
            this.tsmEditInsertDateTime.Click += new System.EventHandler(this.tsmEditInsertDateTime_Click);
            // 
            // tsmEditInsertFilename
            // 
            this.tsmEditInsertFilename.Name = "tsmEditInsertFilename";
            this.tsmEditInsertFilename.Size = new System.Drawing.Size(140, 22);
            this.tsmEditInsertFilename.Text = "File&name";
            this.tsmEditInsertFilename.Click += new System.EventHandler(this.tsmEditInsertFilename_Click);
            // 
            // tsmEditInsertBlank0
            // 
            this.tsmEditInsertBlank0.Name = "tsmEditInsertBlank0";
            this.tsmEditInsertBlank0.Size = new System.Drawing.Size(137, 6);
            // 
            // tsmEditInsertFile
            // 
            this.tsmEditInsertFile.Name = "tsmEditInsertFile";
            this.tsmEditInsertFile.Size = new System.Drawing.Size(140, 22);
            this.tsmEditInsertFile.Text = "&File as Text";
            this.tsmEditInsertFile.Click += new System.EventHandler(this.tsmEditInsertFile_Click);
            // 
            // tsmFileSaveAsFormatRTF
            // 
            this.tsmFileSaveAsFormatRTF.Name = "tsmFileSaveAsFormatRTF";
            this.tsmFileSaveAsFormatRTF.Size = new System.Drawing.Size(110, 22);
            this.tsmFileSaveAsFormatRTF.Text = "&RTF";
            this.tsmFileSaveAsFormatRTF.Click += new System.EventHandler(this.tsmFileSaveAsFormatRTF_Click);
            // 
            // tsmFileSaveAsFormatPDF
            // 
            this.tsmFileSaveAsFormatPDF.Name = "tsmFileSaveAsFormatPDF";
            this.tsmFileSaveAsFormatPDF.Size = new System.Drawing.Size(110, 22);
            this.tsmFileSaveAsFormatPDF.Text = "&PDF";
            this.tsmFileSaveAsFormatPDF.Click += new System.EventHandler(this.tsmFileSaveAsFormatPDF_Click);
            // 
            // tsmFileSaveAsFormatHTML
            // 
            this.tsmFileSaveAsFormatHTML.Name = "tsmFileSaveAsFormatHTML";
            this.tsmFileSaveAsFormatHTML.Size = new System.Drawing.Size(110, 22);
            this.tsmFileSaveAsFormatHTML.Text = "&HTML";
            this.tsmFileSaveAsFormatHTML.Click += new System.EventHandler(this.tsmFileSaveAsFormatHTML_Click);
            // 
            // tsmEdit
            // 
            this.tsmEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEditInsert,
            this.tsmEditDeleteList,
            this.tsmEditSelect,
            this.tsmEditAdvanced});
            this.tsmEdit.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.tsmEdit.Name = "tsmEdit";
            this.tsmEdit.Size = new System.Drawing.Size(42, 21);
            this.tsmEdit.Text = "&Edit";
            // 
            // tsmEditDeleteList
            // 
            this.tsmEditDeleteList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEditDeleteBeginBlankSpaces,
            this.tsmEditDeleteEndBlankSpaces,
            this.tsmEditDeleteWord,
            this.tsmEditDeleteLine,
            this.tsmEditDeleteToBeginofLine,
            this.tsmEditDeleteToEndofLine,
            this.tsmEditDeleteToBeginOfFile,
            this.tsmEditDeleteToEndOfFile,
            this.tsmEditDeleteClearAll,
            this.tsmEditDeleteBlank0,
            this.tsmEditDeleteFile});
            this.tsmEditDeleteList.Name = "tsmEditDeleteList";
            this.tsmEditDeleteList.Size = new System.Drawing.Size(133, 22);
            this.tsmEditDeleteList.Text = "&Delete";
            // 
            // tsmEditDeleteBeginBlankSpaces
            // 
            this.tsmEditDeleteBeginBlankSpaces.Name = "tsmEditDeleteBeginBlankSpaces";
            this.tsmEditDeleteBeginBlankSpaces.Size = new System.Drawing.Size(231, 22);
            this.tsmEditDeleteBeginBlankSpaces.Text = "Delete Begin Blank Spaces";
            this.tsmEditDeleteBeginBlankSpaces.Click += new System.EventHandler(this.tsmEditDeleteBeginBlankSpaces_Click);
            // 
            // tsmEditDeleteEndBlankSpaces
            // 
            this.tsmEditDeleteEndBlankSpaces.Name = "tsmEditDeleteEndBlankSpaces";
            this.tsmEditDeleteEndBlankSpaces.Size = new System.Drawing.Size(231, 22);
            this.tsmEditDeleteEndBlankSpaces.Text = "Delete End Blank Spaces";
            this.tsmEditDeleteEndBlankSpaces.Click += new System.EventHandler(this.tsmEditDeleteEndBlankSpaces_Click_1);
            // 
            // tsmEditDeleteWord
            // 
            this.tsmEditDeleteWord.Name = "tsmEditDeleteWord";
            this.tsmEditDeleteWord.Size = new System.Drawing.Size(231, 22);
            this.tsmEditDeleteWord.Text = "Delete Word";
            this.tsmEditDeleteWord.Click += new System.EventHandler(this.tsmEditDeleteWord_Click);
            // 
            // tsmEditDeleteLine
            // 
            this.tsmEditDeleteLine.Name = "tsmEditDeleteLine";
            this.tsmEditDeleteLine.Size = new System.Drawing.Size(231, 22);
            this.tsmEditDeleteLine.Text = "Delete Line";
            this.tsmEditDeleteLine.Click += new System.EventHandler(this.tsmEditDeleteLine_Click);
            // 
            // tsmEditDeleteToBeginofLine
            // 
            this.tsmEditDeleteToBeginofLine.Name = "tsmEditDeleteToBeginofLine";
            this.tsmEditDeleteToBeginofLine.Size = new System.Drawing.Size(231, 22);
            this.tsmEditDeleteToBeginofLine.Text = "Delete to Begin of Line";
            this.tsmEditDeleteToBeginofLine.Click += new System.EventHandler(this.tsmEditDeleteToBeginofLine_Click);
            // 
            // tsmEditDeleteToEndofLine
            // 
            this.tsmEditDeleteToEndofLine.Name = "tsmEditDeleteToEndofLine";
            this.tsmEditDeleteToEndofLine.Size = new System.Drawing.Size(231, 22);
            this.tsmEditDeleteToEndofLine.Text = "Delete to End of Line";
            this.tsmEditDeleteToEndofLine.Click += new System.EventHandler(this.tsmEditDeleteToEndofLine_Click);
            // 
            // tsmEditDeleteToBeginOfFile
            // 
            this.tsmEditDeleteToBeginOfFile.Name = "tsmEditDeleteToBeginOfFile";
            this.tsmEditDeleteToBeginOfFile.Size = new System.Drawing.Size(231, 22);
            this.tsmEditDeleteToBeginOfFile.Text = "Delete to Begin of File";
            this.tsmEditDeleteToBeginOfFile.Click += new System.EventHandler(this.tsmDeleteToBeginOfFile_Click);
            // 
            // tsmEditDeleteToEndOfFile
            // 
            this.tsmEditDeleteToEndOfFile.Name = "tsmEditDeleteToEndOfFile";
            this.tsmEditDeleteToEndOfFile.Size = new System.Drawing.Size(231, 22);
            this.tsmEditDeleteToEndOfFile.Text = "Delete to End of File";
            this.tsmEditDeleteToEndOfFile.Click += new System.EventHandler(this.tsmDeleteToEndOfFile_Click);
            // 
            // tsmEditDeleteClearAll
            // 
            this.tsmEditDeleteClearAll.Name = "tsmEditDeleteClearAll";
            this.tsmEditDeleteClearAll.Size = new System.Drawing.Size(231, 22);
            this.tsmEditDeleteClearAll.Text = "Clear all";
            this.tsmEditDeleteClearAll.Click += new System.EventHandler(this.tsmEditClearAll_Click);
            // 
            // tsmEditDeleteBlank0
            // 
            this.tsmEditDeleteBlank0.Name = "tsmEditDeleteBlank0";
            this.tsmEditDeleteBlank0.Size = new System.Drawing.Size(228, 6);
            // 
            // tsmEditDeleteFile
            // 
            this.tsmEditDeleteFile.Name = "tsmEditDeleteFile";
            this.tsmEditDeleteFile.Size = new System.Drawing.Size(231, 22);
            this.tsmEditDeleteFile.Text = "Delete File";
            this.tsmEditDeleteFile.Click += new System.EventHandler(this.tsmEditDeleteFile_Click);
            // 
            // tsmEditSelect
            // 
            this.tsmEditSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEditSelectWord,
            this.tsmEditSelectLine,
            this.tsmEditSelectToBeginOfLine,
            this.tsmEditSelectToEndOfLine,
            this.tsmEditSelectToBeginOfFile,
            this.tsmEditSelectToEndOfFile,
            this.tsmEditSelectAll,
            this.tsmEditSelectBlank0,
            this.tsmEditSelectFile});
            this.tsmEditSelect.Name = "tsmEditSelect";
            this.tsmEditSelect.Size = new System.Drawing.Size(133, 22);
            this.tsmEditSelect.Text = "&Select";
            // 
            // tsmEditSelectWord
            // 
            this.tsmEditSelectWord.Name = "tsmEditSelectWord";
            this.tsmEditSelectWord.Size = new System.Drawing.Size(209, 22);
            this.tsmEditSelectWord.Text = "Select Word";
            this.tsmEditSelectWord.Click += new System.EventHandler(this.tsmEditSelectWord_Click);
            // 
            // tsmEditSelectLine
            // 
            this.tsmEditSelectLine.Name = "tsmEditSelectLine";
            this.tsmEditSelectLine.Size = new System.Drawing.Size(209, 22);
            this.tsmEditSelectLine.Text = "Select Line";
            this.tsmEditSelectLine.Click += new System.EventHandler(this.tsmEditSelectLine_Click);
            // 
            // tsmEditSelectToBeginOfLine
            // 
            this.tsmEditSelectToBeginOfLine.Name = "tsmEditSelectToBeginOfLine";
            this.tsmEditSelectToBeginOfLine.Size = new System.Drawing.Size(209, 22);
            this.tsmEditSelectToBeginOfLine.Text = "Select To Begin of Line";
            this.tsmEditSelectToBeginOfLine.Click += new System.EventHandler(this.tsmEditSelectToBeginOfLine_Click);
            // 
            // tsmEditSelectToEndOfLine
            // 
            this.tsmEditSelectToEndOfLine.Name = "tsmEditSelectToEndOfLine";
            this.tsmEditSelectToEndOfLine.Size = new System.Drawing.Size(209, 22);
            this.tsmEditSelectToEndOfLine.Text = "Select to End of Line";
            this.tsmEditSelectToEndOfLine.Click += new System.EventHandler(this.tsmEditSelectToEndOfLine_Click);
            // 
            // tsmEditSelectToBeginOfFile
            // 
            this.tsmEditSelectToBeginOfFile.Name = "tsmEditSelectToBeginOfFile";
            this.tsmEditSelectToBeginOfFile.Size = new System.Drawing.Size(209, 22);
            this.tsmEditSelectToBeginOfFile.Text = "Select to Begin of File";
            this.tsmEditSelectToBeginOfFile.Click += new System.EventHandler(this.tsmEditSelectToBeginOfFile_Click);
            // 
            // tsmEditSelectToEndOfFile
            // 
            this.tsmEditSelectToEndOfFile.Name = "tsmEditSelectToEndOfFile";
            this.tsmEditSelectToEndOfFile.Size = new System.Drawing.Size(209, 22);
            this.tsmEditSelectToEndOfFile.Text = "Select to End of File";
            this.tsmEditSelectToEndOfFile.Click += new System.EventHandler(this.tsmEditSelectToEndOfFile_Click);
            // 
            // tsmEditSelectAll
            // 
            this.tsmEditSelectAll.Name = "tsmEditSelectAll";
            this.tsmEditSelectAll.Size = new System.Drawing.Size(209, 22);
            this.tsmEditSelectAll.Text = "Select All";
            this.tsmEditSelectAll.Click += new System.EventHandler(this.tsmEditSelectAll_Click);
            // 
            // tsmEditSelectBlank0
            // 
            this.tsmEditSelectBlank0.Name = "tsmEditSelectBlank0";
            this.tsmEditSelectBlank0.Size = new System.Drawing.Size(206, 6);
            // 
            // tsmEditSelectFile
            // 
            this.tsmEditSelectFile.Name = "tsmEditSelectFile";
            this.tsmEditSelectFile.Size = new System.Drawing.Size(209, 22);
            this.tsmEditSelectFile.Text = "Select File";
            this.tsmEditSelectFile.Click += new System.EventHandler(this.tsmEditSelectFile_Click);
            // 
            // tsmEditCut
            // 
            this.tsmEditCut.Name = "tsmEditCut";
            this.tsmEditCut.Size = new System.Drawing.Size(152, 22);
            this.tsmEditCut.Text = "Cu&t";
            this.tsmEditCut.Click += new System.EventHandler(this.tsmEditCut_Click);
            // 
            // tsmBlank0
            // 
            this.tsmBlank0.Name = "tsmBlank0";
            this.tsmBlank0.Size = new System.Drawing.Size(149, 6);
            // 
            // tsmEditPaste
            // 
            this.tsmEditPaste.Name = "tsmEditPaste";
            this.tsmEditPaste.Size = new System.Drawing.Size(152, 22);
            this.tsmEditPaste.Text = "&Paste";
            this.tsmEditPaste.Click += new System.EventHandler(this.tsmEditPaste_Click);
            // 
            // tsmEditCopy
            // 
            this.tsmEditCopy.Name = "tsmEditCopy";
            this.tsmEditCopy.Size = new System.Drawing.Size(152, 22);
            this.tsmEditCopy.Text = "&Copy";
            this.tsmEditCopy.Click += new System.EventHandler(this.tsmEditCopy_Click);
            // 
            // cmsEditor
            // 
            this.cmsEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEditUndo,
            this.tsmEditRedo,
            this.tsmBlank0,
            this.tsmEditCut,
            this.tsmEditCopy,
            this.tsmEditPaste,
            this.tsmEditDelete,
            this.tsmBlank1,
            this.tsmEditClearAll,
            this.tsmEditSelectAll1,
            this.tsmBlank2,
            this.tsmHighlighting,
            this.tsmShowHide,
            this.tsmFolding,
            this.tsmFormat});
            this.cmsEditor.Name = "cmsEditor";
            this.cmsEditor.Size = new System.Drawing.Size(153, 308);
            this.cmsEditor.Opening += new System.ComponentModel.CancelEventHandler(this.cmsEditor_Opening);
            // 
            // tsmEditUndo
            // 
            this.tsmEditUndo.Name = "tsmEditUndo";
            this.tsmEditUndo.Size = new System.Drawing.Size(152, 22);
            this.tsmEditUndo.Text = "&Undo";
            this.tsmEditUndo.Click += new System.EventHandler(this.tsmEditUndo_Click);
            // 
            // tsmEditRedo
            // 
            this.tsmEditRedo.Name = "tsmEditRedo";
            this.tsmEditRedo.Size = new System.Drawing.Size(152, 22);
            this.tsmEditRedo.Text = "&Redo";
            this.tsmEditRedo.Click += new System.EventHandler(this.tsmEditRedo_Click);
            // 
            // tsmEditDelete
            // 
            this.tsmEditDelete.Name = "tsmEditDelete";
            this.tsmEditDelete.Size = new System.Drawing.Size(152, 22);
            this.tsmEditDelete.Text = "&Delete";
            this.tsmEditDelete.Click += new System.EventHandler(this.tsmEditDelete_Click);
            // 
            // tsmBlank1
            // 
            this.tsmBlank1.Name = "tsmBlank1";
            this.tsmBlank1.Size = new System.Drawing.Size(149, 6);
            // 
            // tsmEditClearAll
            // 
            this.tsmEditClearAll.Name = "tsmEditClearAll";
            this.tsmEditClearAll.Size = new System.Drawing.Size(152, 22);
            this.tsmEditClearAll.Text = "Cl&ear All";
            this.tsmEditClearAll.Click += new System.EventHandler(this.tsmEditClearAll_Click);
            // 
            // tsmEditSelectAll1
            // 
            this.tsmEditSelectAll1.Name = "tsmEditSelectAll1";
            this.tsmEditSelectAll1.Size = new System.Drawing.Size(152, 22);
            this.tsmEditSelectAll1.Text = "Select &All";
            this.tsmEditSelectAll1.Click += new System.EventHandler(this.tsmEditSelectAll_Click);
            // 
            // tsmFile
            // 
            this.tsmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileSaveSelected,
            this.tsmFileSaveAsFormat});
            this.tsmFile.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.tsmFile.Name = "tsmFile";
            this.tsmFile.Size = new System.Drawing.Size(39, 21);
            this.tsmFile.Text = "&File";
            // 
            // tsmFileSaveSelected
            // 
            this.tsmFileSaveSelected.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmFileSaveSelected.MergeIndex = 6;
            this.tsmFileSaveSelected.Name = "tsmFileSaveSelected";
            this.tsmFileSaveSelected.Size = new System.Drawing.Size(165, 22);
            this.tsmFileSaveSelected.Text = "Save Selected";
            this.tsmFileSaveSelected.Click += new System.EventHandler(this.tsmFileSaveSelected_Click);
            // 
            // tsmFileSaveAsFormat
            // 
            this.tsmFileSaveAsFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileSaveAsFormatHTML,
            this.tsmFileSaveAsFormatPDF,
            this.tsmFileSaveAsFormatRTF});
            this.tsmFileSaveAsFormat.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmFileSaveAsFormat.MergeIndex = 7;
            this.tsmFileSaveAsFormat.Name = "tsmFileSaveAsFormat";
            this.tsmFileSaveAsFormat.Size = new System.Drawing.Size(165, 22);
            this.tsmFileSaveAsFormat.Text = "Save as Format";
            // 
            // msMainMenu
            // 
            this.msMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFile,
            this.tsmEdit,
            this.tsmSearch,
            this.tsmView,
            this.tsmWindow});
            this.msMainMenu.Location = new System.Drawing.Point(0, 0);
            this.msMainMenu.Name = "msMainMenu";
            this.msMainMenu.Size = new System.Drawing.Size(603, 25);
            this.msMainMenu.TabIndex = 4;
            this.msMainMenu.Visible = false;
            // 
            // tsmSearch
            // 
            this.tsmSearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSearchBlank2,
            this.tsmSearchToggleBookmark,
            this.tsmSearchNextBookmark,
            this.tsmSearchPreviousBookmark,
            this.tsmSearchSetBookmark,
            this.tsmSearchGotoBookmark,
            this.tsmSearchClearBookmark,
            this.tsmSearchBlank3,
            this.tsmSearchGoTo});
            this.tsmSearch.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.tsmSearch.Name = "tsmSearch";
            this.tsmSearch.Size = new System.Drawing.Size(59, 21);
            this.tsmSearch.Text = "&Search";
            // 
            // tsmSearchBlank2
            // 
            this.tsmSearchBlank2.Name = "tsmSearchBlank2";
            this.tsmSearchBlank2.Size = new System.Drawing.Size(242, 6);
            // 
            // tsmSearchToggleBookmark
            // 
            this.tsmSearchToggleBookmark.Name = "tsmSearchToggleBookmark";
            this.tsmSearchToggleBookmark.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B;
            this.tsmSearchToggleBookmark.Size = new System.Drawing.Size(245, 22);
            this.tsmSearchToggleBookmark.Text = "Toggle &Bookmark";
            this.tsmSearchToggleBookmark.Click += new System.EventHandler(this.tsmSearchToggleBookmark_Click);
            // 
            // tsmSearchNextBookmark
            // 
            this.tsmSearchNextBookmark.Name = "tsmSearchNextBookmark";
            this.tsmSearchNextBookmark.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.tsmSearchNextBookmark.Size = new System.Drawing.Size(245, 22);
            this.tsmSearchNextBookmark.Text = "N&ext Bookmark";
            this.tsmSearchNextBookmark.Click += new System.EventHandler(this.tsmSearchNextBookmark_Click);
            // 
            // tsmSearchPreviousBookmark
            // 
            this.tsmSearchPreviousBookmark.Name = "tsmSearchPreviousBookmark";
            this.tsmSearchPreviousBookmark.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F2;
            this.tsmSearchPreviousBookmark.Size = new System.Drawing.Size(245, 22);
            this.tsmSearchPreviousBookmark.Text = "Pre&vious Bookmark";
            this.tsmSearchPreviousBookmark.Click += new System.EventHandler(this.tsmSearchPreviousBookmark_Click);
            // 
            // tsmSearchSetBookmark
            // 
            this.tsmSearchSetBookmark.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSearchSetBookmark1,
            this.tsmSearchSetBookmark2,
            this.tsmSearchSetBookmark3,
            this.tsmSearchSetBookmark4,
            this.tsmSearchSetBookmark5,
            this.tsmSearchSetBookmark6,
            this.tsmSearchSetBookmark7,
            this.tsmSearchSetBookmark8,
            this.tsmSearchSetBookmark9,
            this.tsmSearchSetBookmark10});
            this.tsmSearchSetBookmark.Name = "tsmSearchSetBookmark";
            this.tsmSearchSetBookmark.Size = new System.Drawing.Size(245, 22);
            this.tsmSearchSetBookmark.Text = "&Set Bookmark";
            // 
            // tsmSearchSetBookmark1
            // 
            this.tsmSearchSetBookmark1.Name = "tsmSearchSetBookmark1";
            this.tsmSearchSetBookmark1.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D1;
            this.tsmSearchSetBookmark1.Size = new System.Drawing.Size(233, 22);
            this.tsmSearchSetBookmark1.Tag = "1";
            this.tsmSearchSetBookmark1.Text = "Bookmark &1";
            this.tsmSearchSetBookmark1.Click += new System.EventHandler(this.tsmSearchSetBookmark_Click);
            // 
            // tsmSearchSetBookmark2
            // 
            this.tsmSearchSetBookmark2.Name = "tsmSearchSetBookmark2";
            this.tsmSearchSetBookmark2.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D2;
            this.tsmSearchSetBookmark2.Size = new System.Drawing.Size(233, 22);
            this.tsmSearchSetBookmark2.Tag = "2";
            this.tsmSearchSetBookmark2.Text = "Bookmark &2";
            this.tsmSearchSetBookmark2.Click += new System.EventHandler(this.tsmSearchSetBookmark_Click);
            // 
            // tsmSearchSetBookmark3
            // 
            this.tsmSearchSetBookmark3.Name = "tsmSearchSetBookmark3";
            this.tsmSearchSetBookmark3.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D3;
            this.tsmSearchSetBookmark3.Size = new System.Drawing.Size(233, 22);
            this.tsmSearchSetBookmark3.Tag = "3";
            this.tsmSearchSetBookmark3.Text = "Bookmark &3";
            this.tsmSearchSetBookmark3.Click += new System.EventHandler(this.tsmSearchSetBookmark_Click);
            // 
            // tsmSearchSetBookmark4
            // 
            this.tsmSearchSetBookmark4.Name = "tsmSearchSetBookmark4";
            this.tsmSearchSetBookmark4.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D4;
            this.tsmSearchSetBookmark4.Size = new System.Drawing.Size(233, 22);
            this.tsmSearchSetBookmark4.Tag = "4";
            this.tsmSearchSetBookmark4.Text = "Bookmark &4";
            this.tsmSearchSetBookmark4.Click += new System.EventHandler(this.tsmSearchSetBookmark_Click);
            // 
            // tsmSearchSetBookmark5
            // 
            this.tsmSearchSetBookmark5.Name = "tsmSearchSetBookmark5";
            this.tsmSearchSetBookmark5.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D5;
            this.tsmSearchSetBookmark5.Size = new System.Drawing.Size(233, 22);
            this.tsmSearchSetBookmark5.Tag = "5";
            this.tsmSearchSetBookmark5.Text = "Bookmark &5";
            this.tsmSearchSetBookmark5.Click += new System.EventHandler(this.tsmSearchSetBookmark_Click);
            // 
            // tsmSearchSetBookmark6
            // 
            this.tsmSearchSetBookmark6.Name = "tsmSearchSetBookmark6";
            this.tsmSearchSetBookmark6.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D6;
            this.tsmSearchSetBookmark6.Size = new System.Drawing.Size(233, 22);
            this.tsmSearchSetBookmark6.Tag = "6";
            this.tsmSearchSetBookmark6.Text = "Bookmark &6";
            this.tsmSearchSetBookmark6.Click += new System.EventHandler(this.tsmSearchSetBookmark_Click);
            // 
            // tsmSearchSetBookmark7
            // 
            this.tsmSearchSetBookmark7.Name = "tsmSearchSetBookmark7";
            this.tsmSearchSetBookmark7.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D7;
            this.tsmSearchSetBookmark7.Size = new System.Drawing.Size(233, 22);
            this.tsmSearchSetBookmark7.Tag = "7";
            this.tsmSearchSetBookmark7.Text = "Bookmark &7";
            this.tsmSearchSetBookmark7.Click += new System.EventHandler(this.tsmSearchSetBookmark_Click);
            // 
            // tsmSearchSetBookmark8
            // 
            this.tsmSearchSetBookmark8.Name = "tsmSearchSetBookmark8";
            this.tsmSearchSetBookmark8.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D8;
            this.tsmSearchSetBookmark8.Size = new System.Drawing.Size(233, 22);
            this.tsmSearchSetBookmark8.Tag = "8";
            this.tsmSearchSetBookmark8.Text = "Bookmark &8";
            this.tsmSearchSetBookmark8.Click += new System.EventHandler(this.tsmSearchSetBookmark_Click);
            // 
            // tsmSearchSetBookmark9
            // 
            this.tsmSearchSetBookmark9.Name = "tsmSearchSetBookmark9";
            this.tsmSearchSetBookmark9.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D9;
            this.tsmSearchSetBookmark9.Size = new System.Drawing.Size(233, 22);
            this.tsmSearchSetBookmark9.Tag = "9";
            this.tsmSearchSetBookmark9.Text = "Bookmark &9";
            this.tsmSearchSetBookmark9.Click += new System.EventHandler(this.tsmSearchSetBookmark_Click);
            // 
            // tsmSearchSetBookmark10
            // 
            this.tsmSearchSetBookmark10.Name = "tsmSearchSetBookmark10";
            this.tsmSearchSetBookmark10.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D0;
            this.tsmSearchSetBookmark10.Size = new System.Drawing.Size(233, 22);
            this.tsmSearchSetBookmark10.Tag = "10";
            this.tsmSearchSetBookmark10.Text = "Bookmark 1&0";
            this.tsmSearchSetBookmark10.Click += new System.EventHandler(this.tsmSearchSetBookmark_Click);
            // 
            // teEditor
            // 
            this.teEditor.ContextMenuStrip = this.cmsEditor;
            this.teEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.teEditor.Location = new System.Drawing.Point(0, 0);
            this.teEditor.Name = "teEditor";
            this.teEditor.Size = new System.Drawing.Size(603, 385);
            this.teEditor.TabIndex = 5;
            this.teEditor.SelectionChange += new System.EventHandler(this.teEditor_SelectionChange);
            this.teEditor.FileSavedChanged += new System.EventHandler(this.teEditor_FileSavedChanged);
            this.teEditor.CaretChange += new System.EventHandler(this.teEditor_CaretChange);
            this.teEditor.FileNameChanged += new System.EventHandler(this.teEditor_FileNameChanged);
            // 
            // tsmFormat
            // 
            this.tsmFormat.Name = "tsmFormat";
            this.tsmFormat.Size = new System.Drawing.Size(152, 22);
            this.tsmFormat.Text = "Format";
            // 
            // tsmBlank2
            // 
            this.tsmBlank2.Name = "tsmBlank2";
            this.tsmBlank2.Size = new System.Drawing.Size(149, 6);
            // 
            // tsmHighlighting
            // 
            this.tsmHighlighting.Name = "tsmHighlighting";
            this.tsmHighlighting.Size = new System.Drawing.Size(152, 22);
            this.tsmHighlighting.Text = "Highlighting";
            // 
            // tsmShowHide
            // 
            this.tsmShowHide.Name = "tsmShowHide";
            this.tsmShowHide.Size = new System.Drawing.Size(152, 22);
            this.tsmShowHide.Text = "ShowHide";
            // 
            // tsmFolding
            // 
            this.tsmFolding.Name = "tsmFolding";
            this.tsmFolding.Size = new System.Drawing.Size(152, 22);
            this.tsmFolding.Text = "Folding";
            // 
            // Editor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 385);
            this.Controls.Add(this.teEditor);
            this.Controls.Add(this.msMainMenu);
            this.Name = "Editor";
            this.Activated += new System.EventHandler(this.Editor_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Editor_FormClosing);
            this.Load += new System.EventHandler(this.Editor_Load);
            this.cmsEditor.ResumeLayout(false);
            this.msMainMenu.ResumeLayout(false);
            this.msMainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem tsmViewShowWhiteSpace;
        private System.Windows.Forms.ToolStripMenuItem tsmViewShowEOLMarker;
        private System.Windows.Forms.ToolStripMenuItem tsmViewShowHignlightingCurrentLine;
        private System.Windows.Forms.ToolStripMenuItem tsmViewShow;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchGotoBookmark5;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchGotoBookmark4;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchGotoBookmark7;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchGotoBookmark6;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchGotoBookmark1;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchGotoBookmark10;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchGotoBookmark3;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchGotoBookmark2;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchGoTo;
        private System.Windows.Forms.ToolStripMenuItem tsmViewHighlighting;
        private System.Windows.Forms.ToolStripMenuItem tsmView;
        private System.Windows.Forms.ToolStripMenuItem tsmViewPrintFont;
        private System.Windows.Forms.ToolStripSeparator tsmViewBlank0;
        private System.Windows.Forms.ToolStripMenuItem tsmViewLineNumber;
        private System.Windows.Forms.ToolStripMenuItem tsmViewReadOnly;
        private System.Windows.Forms.ToolStripMenuItem tsmViewWordWrap;
        private System.Windows.Forms.ToolStripMenuItem tsmViewOutLining;
        private System.Windows.Forms.ToolStripMenuItem tsmViewOutLiningExpand;
        private System.Windows.Forms.ToolStripMenuItem tsmViewOutLiningExpandAll;
        private System.Windows.Forms.ToolStripMenuItem tsmViewOutLiningFoldAll;
        private System.Windows.Forms.ToolStripMenuItem tsmViewOutLiningStopCollpase;
        private System.Windows.Forms.ToolStripMenuItem tsmViewOutLiningCollpaseToDefined;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchGotoBookmark8;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchGotoBookmark9;
        private System.Windows.Forms.ToolStripSeparator tsmSearchBlank3;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchClearBookmark;
        private System.Windows.Forms.ToolStripMenuItem tsmFormatDecreaseTab;
        private System.Windows.Forms.ToolStripMenuItem tsmFormatIncreaseTab;
        private System.Windows.Forms.ToolStripMenuItem tsmFormatComment;
        private System.Windows.Forms.ToolStripSeparator tsmFormatBlank3;
        private System.Windows.Forms.ToolStripMenuItem tsmFormatLowercase;
        private System.Windows.Forms.ToolStripMenuItem tsmFormatUppercase;
        private System.Windows.Forms.ToolStripSeparator tsmFormatBlank2;
        private System.Windows.Forms.ToolStripMenuItem tsmFormatTitlecase;
        private System.Windows.Forms.ToolStripMenuItem tsmWindowSplitVertical;
        private System.Windows.Forms.ToolStripMenuItem tsmWindow;
        private System.Windows.Forms.ToolStripMenuItem tsmWindowSplitHorizon;
        private System.Windows.Forms.ToolStripSeparator tsmWindowBlank0;
        private System.Windows.Forms.ToolStripMenuItem tsmFormatCancelComment;
        private System.Windows.Forms.ToolStripMenuItem tsmFormatTrimBOLSpaces;
        private System.Windows.Forms.ToolStripSeparator tsmFormatBlank0;
        private System.Windows.Forms.ToolStripSeparator tsmFormatBlank1;
        private System.Windows.Forms.ToolStripMenuItem tsmFormatTrimEOLSpaces;
        private System.Windows.Forms.ToolStripMenuItem tsmEditAdvanced;
        private System.Windows.Forms.ToolStripMenuItem tsmFormatTabToSpaces;
        private System.Windows.Forms.ToolStripMenuItem tsmFormatSpacesToTab;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchGotoBookmark;
        private System.Windows.Forms.ToolStripMenuItem tsmEditInsertColor;
        private System.Windows.Forms.ToolStripMenuItem tsmEditInsert;
        private System.Windows.Forms.ToolStripMenuItem tsmEditInsertGUID;
        private System.Windows.Forms.ToolStripMenuItem tsmEditInsertDateTime;
        private System.Windows.Forms.ToolStripMenuItem tsmEditInsertFilename;
        private System.Windows.Forms.ToolStripSeparator tsmEditInsertBlank0;
        private System.Windows.Forms.ToolStripMenuItem tsmEditInsertFile;
        private System.Windows.Forms.ToolStripMenuItem tsmFileSaveAsFormatPDF;
        private System.Windows.Forms.ToolStripMenuItem tsmFileSaveAsFormatRTF;
        private System.Windows.Forms.ToolStripMenuItem tsmFileSaveAsFormatHTML;
        private System.Windows.Forms.ToolStripMenuItem tsmEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDeleteList;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDeleteBeginBlankSpaces;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDeleteEndBlankSpaces;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDeleteWord;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDeleteLine;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDeleteToBeginofLine;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDeleteToEndofLine;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDeleteToBeginOfFile;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDeleteToEndOfFile;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDeleteClearAll;
        private System.Windows.Forms.ToolStripSeparator tsmEditDeleteBlank0;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDeleteFile;
        private System.Windows.Forms.ToolStripMenuItem tsmEditSelect;
        private System.Windows.Forms.ToolStripMenuItem tsmEditSelectWord;
        private System.Windows.Forms.ToolStripMenuItem tsmEditSelectLine;
        private System.Windows.Forms.ToolStripMenuItem tsmEditSelectToBeginOfLine;
        private System.Windows.Forms.ToolStripMenuItem tsmEditSelectToEndOfLine;
        private System.Windows.Forms.ToolStripMenuItem tsmEditSelectToBeginOfFile;
        private System.Windows.Forms.ToolStripMenuItem tsmEditSelectToEndOfFile;
        private System.Windows.Forms.ToolStripMenuItem tsmEditSelectAll;
        private System.Windows.Forms.ToolStripSeparator tsmEditSelectBlank0;
        private System.Windows.Forms.ToolStripMenuItem tsmEditSelectFile;
        private System.Windows.Forms.ToolStripMenuItem tsmEditCut;
        private System.Windows.Forms.ToolStripSeparator tsmBlank0;
        private System.Windows.Forms.ToolStripMenuItem tsmEditPaste;
        private System.Windows.Forms.ToolStripMenuItem tsmEditCopy;
        private System.Windows.Forms.ContextMenuStrip cmsEditor;
        private System.Windows.Forms.ToolStripMenuItem tsmEditUndo;
        private System.Windows.Forms.ToolStripMenuItem tsmEditRedo;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDelete;
        private System.Windows.Forms.ToolStripSeparator tsmBlank1;
        private System.Windows.Forms.ToolStripMenuItem tsmEditClearAll;
        private System.Windows.Forms.ToolStripMenuItem tsmEditSelectAll1;
        private System.Windows.Forms.ToolStripMenuItem tsmFile;
        private System.Windows.Forms.ToolStripMenuItem tsmFileSaveSelected;
        private System.Windows.Forms.ToolStripMenuItem tsmFileSaveAsFormat;
        private System.Windows.Forms.MenuStrip msMainMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmSearch;
        private System.Windows.Forms.ToolStripSeparator tsmSearchBlank2;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchToggleBookmark;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchNextBookmark;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchPreviousBookmark;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchSetBookmark;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchSetBookmark10;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchSetBookmark1;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchSetBookmark2;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchSetBookmark3;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchSetBookmark4;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchSetBookmark5;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchSetBookmark6;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchSetBookmark7;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchSetBookmark8;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchSetBookmark9;
        private iNotepad.Controls.Editor teEditor;
        private System.Windows.Forms.ToolStripSeparator tsmBlank2;
        private System.Windows.Forms.ToolStripMenuItem tsmHighlighting;
        private System.Windows.Forms.ToolStripMenuItem tsmShowHide;
        private System.Windows.Forms.ToolStripMenuItem tsmFolding;
        private System.Windows.Forms.ToolStripMenuItem tsmFormat;
    }
}
