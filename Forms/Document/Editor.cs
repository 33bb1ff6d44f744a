/*
 * Hosts one text document in a tabbed window by wrapping the iNotepad.Controls.Editor control
 * teEditor and exposing its file, clipboard, search, bookmark and font operations to the rest of
 * the program. On Load the designer's menu items get icons and localized captions, and the
 * Highlighting submenu is filled from the Fireball language list. Several main-menu branches are
 * then cloned into the right-click menu, whose leaf items forward their clicks back to the
 * originals. Enabled and checked states are recomputed from the editor on activation and on
 * selection, read-only and save changes. Editor events are relayed outward through four public
 * events, always with teEditor as sender. UnLoad and Editor_FormClosing cooperate so that an
 * unsaved document is prompted for exactly once before closing.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using Fireball.Syntax;
using WeifenLuo.WinFormsUI.Docking;
using iNotepad.Common;
using iNotepad.Controls;
using iNotepad.Forms.Other;
using iNotepad.Forms.Document;
using iNotepad.Resource;

namespace iNotepad.Forms.Document
{
    public partial class Editor : Window
    {
        #region < Variables >

        /// <summary>
        /// Carries out the Save Selected and Save as Format commands for this window; it is built
        /// once, in the constructor.
        /// </summary>
        private WindowFactory Factory;

        #endregion

        #region < EventHandler >

        /// <summary>
        /// Raised from teEditor_FileSavedChanged with teEditor as sender; listeners can re-read
        /// Modified to update their own display.
        /// </summary>
        public event EventHandler EditorModifiedChanged;
        /// <summary>
        /// Raised after SetSelectionState has refreshed this window's selection-dependent items, so
        /// listeners see the menus already updated.
        /// </summary>
        public event EventHandler EditorSelectionChanged;
        /// <summary>
        /// Despite its name, this is raised from teEditor_FileNameChanged, that is, when the editor
        /// reports a new file name, and not from the saved-flag path.
        /// </summary>
        public event EventHandler EditorFileSaved;
        /// <summary>
        /// Raised on every caret move reported by the editor; PositionInfo gives the matching line
        /// and column text.
        /// </summary>
        public event EventHandler EditorCaretChanged;

        #endregion

        #region < Constructor >

        /// <summary>
        /// InitializeComponent must run first because every later line reads teEditor. The editor's
        /// starting font is then stored in the base FontName and FontSize fields, which the
        /// font-size methods below step from.
        /// </summary>
        public Editor()
            : base()
        {
            InitializeComponent();
            // The as cast yields null when Owner is not a frmMain, and the factory receives that
            // value unchanged.
            Factory = new WindowFactory(base.Owner as frmMain);
            base.FontName = this.teEditor.FontName;
            this.FontSize = this.teEditor.FontSize;
        }

        #endregion

        #region < Property >

        /// <summary>
        /// Turns a null editor file name into string.Empty, so callers can test it with
        /// IsNullOrEmpty or File.Exists without a separate null check.
        /// </summary>
        public override string Filename
        {
            get 
            {
                if (!string.IsNullOrEmpty(this.teEditor.FileName))
                {
                    return this.teEditor.FileName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Write-only here. One value is pushed to the form caption, the document tab and the
        /// editor control so the three stay in step. SetModifyState later rebuilds the tab text
        /// from Text.
        /// </summary>
        public override string Title 
        {
            set
            {
                this.Text = value;
                base.TabText = value;
                this.teEditor.Title = value;
            }
        }

        /// <summary>
        /// True only when the editor has edits and is not flagged as saved. UnLoad's No branch sets
        /// Saved so that this becomes false without writing the file.
        /// </summary>
        public bool Modified
        {
            get 
            {
                return (this.teEditor.Modified && !this.teEditor.Saved); 
            }
        }

        public bool Readonly
        {
            get
            {
                return this.teEditor.ReadOnly;
            }
        }

        /// <summary>
        /// The state methods call .Length on this value, so they rely on the editor returning an
        /// empty string rather than null when nothing is selected.
        /// </summary>
        public string SelectedText
        {
            get 
            {
                return this.teEditor.Selection.Text;
            }
        }

        public string TextContent
        {
            get 
            {
                return this.teEditor.Document.Text;
            }
        }

        /// <summary>
        /// The caret position is zero-based, with Y as the line and X as the column. Adding 1 to
        /// each gives human numbering: a caret at X=4, Y=0 passes 1 as {0} and 5 as {1} into the
        /// localized SPositionInfo pattern.
        /// </summary>
        public string PositionInfo
        {
            get 
            {
                return string.Format(ResourceHelper.GetString("SPositionInfo"), this.teEditor.Caret.Position.Y + 1, this.teEditor.Caret.Position.X + 1);
            }
        }

        /// <summary>
        /// The getter builds a new Font on every read, and the caller owns it. The setter copies
        /// only name and size into the editor and leaves base.FontName and FontSize untouched, so a
        /// later Increase/DecreaseFontSize still steps from the stored values.
        /// </summary>
        public Font ViewFont
        {
            get
            {
                return new Font(this.teEditor.FontName, this.teEditor.FontSize);
            }
            set 
            {
                this.teEditor.FontName = value.Name;
                this.teEditor.FontSize = value.Size;
            }
        }

        public System.Text.Encoding Encoding 
        {
            get 
            { 
                return this.teEditor.Encoding; 
            }
            set 
            {
                this.teEditor.Encoding = value;
            }
        }

        /// <summary>
        /// The Can* properties pass the editor's own flags through; SetContextMenu reads them each
        /// time the right-click menu opens.
        /// </summary>
        public bool CanUndo
        {
            get
            {
                return this.teEditor.CanUndo;
            }
        }

        public bool CanRedo
        {
            get
            {
                return this.teEditor.CanRedo;
            }
        }

        public bool CanCut
        {
            get
            {
                return this.teEditor.CanCut;
            }
        }

        public bool CanCopy
        {
            get
            {
                return this.teEditor.CanCopy;
            }
        }

        /// <summary>
        /// Unlike the other Can* flags, paste also requires the editor to be writable, so the
        /// context-menu Paste greys out in read-only mode.
        /// </summary>
        public bool CanPaste
        {
            get
            {
                return (this.teEditor.CanPaste && !this.teEditor.ReadOnly);
            }
        }

        public bool CanDelete
        {
            get
            {
                return this.teEditor.CanDelete;
            }
        }

        public bool CanClear
        {
            get
            {
                return this.teEditor.CanClear;
            }
        }

        public bool CanSelectAll
        {
            get
            {
                return this.teEditor.CanSelectAll;
            }
        }

        #endregion

        #region < Public method >

        /// <summary>
        /// Returns false without touching the editor for null, empty or whitespace-only names and
        /// for paths that do not exist. Otherwise it opens the trimmed path, shows just the file
        /// name on the tab and uses the full path as the tooltip. For example, "  docs\notes.txt "
        /// opens docs\notes.txt and titles the tab notes.txt.
        /// </summary>
        public bool Open(string Filename)
        {
            if (string.IsNullOrEmpty(Filename))
            {
                return false;
            }

            string strFilename = Filename.Trim();
            if (strFilename.Length <= 0 || !File.Exists(strFilename))
            {
                return false;
            }

            this.teEditor.Open(strFilename, true);
            this.Title = Path.GetFileName(strFilename);
            this.ToolTipText = strFilename;

            return true;
        }

        /// <summary>
        /// Title and tooltip are re-read from Filename only after the editor reports success; on
        /// failure the window is left exactly as it was.
        /// </summary>
        public override bool Save() 
        {
            if (!this.teEditor.Save())
            {
                return false;
            }
            this.Title = Path.GetFileName(this.Filename);
            this.ToolTipText = this.Filename;
            return true;
        }

        /// <summary>
        /// Same pattern as Save: on success the caption and tooltip are taken from the editor's
        /// file name, which the dialog inside teEditor.SaveAs may have changed.
        /// </summary>
        public override bool SaveAs()
        {
            if (!this.teEditor.SaveAs())
            {
                return false;
            }
            this.Title = Path.GetFileName(this.Filename);
            this.ToolTipText = this.Filename;
            return true;
        }

        /// <summary>
        /// Export variant reached from the HTML, PDF and RTF items through Factory. The caption is
        /// refreshed only when a file name exists afterwards, so an untitled document keeps its
        /// current title.
        /// </summary>
        public bool SaveAs(DocumentType FileType)
        {
            if (!this.teEditor.SaveAs(FileType))
            {
                return false;
            }

            if (!string.IsNullOrEmpty(this.Filename))
            {
                this.Title = Path.GetFileName(this.Filename);
                this.ToolTipText = this.Filename;
            }

            return true;
        }

        /// <summary>
        /// Returns the editor's success flag unchanged; Save Selected is enabled only while
        /// SelectedText is non-empty.
        /// </summary>
        public bool SaveSeletedText()
        {
            return this.teEditor.SaveSelectedText();
        }

        /// <summary>
        /// The caption and tooltip are refreshed from the editor after a successful rename, because
        /// Filename now reports the new path.
        /// </summary>
        public override bool Rename(string NewFilename) 
        {
            if (!this.teEditor.Rename(NewFilename))
            {
                return false;
            }
            this.Title = Path.GetFileName(this.Filename);
            this.ToolTipText = this.Filename;
            return true;
        }

        public override void Print() 
        {
            this.teEditor.Print();
        }

        public override void PrintPreview() 
        {
            this.teEditor.PrintPreview();
        }

        public override void PrintSetting() 
        {
            this.teEditor.PrintSetting();
        }

        /// <summary>
        /// Closes the document if it can be discarded without asking, and reports whether it
        /// closed; Editor_FormClosing turns the result into its Cancel flag. A saved or unmodified
        /// document closes at once. Otherwise a Yes/No/Cancel prompt naming the tab decides. Yes
        /// saves and closes only if the editor then reports Saved. No flags the document as saved
        /// so that nothing is written. Cancel keeps the window open and returns false.
        /// </summary>
        public override bool UnLoad() 
        {
            bool bReturn = false;
            if (this.teEditor.Saved || !this.teEditor.Modified)
            {
                this.teEditor.Close();
                base.Close();
                return true;
            }
            // Every branch that goes on to close leaves Saved true before base.Close runs. The
            // FormClosing raised by that Close therefore skips the prompt instead of asking a
            // second time.
            switch (MessageBox.Show(string.Format(ResourceHelper.GetString("SCloseQuestion"), base.TabText), Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    // For an untitled document Filename is string.Empty. Success is judged only by
                    // the Saved flag afterwards, since the return value of SaveAs is not used.
                    this.teEditor.SaveAs(this.Filename);
                    bReturn = this.teEditor.Saved;
                    break;
                case DialogResult.No:
                    this.teEditor.Saved = true;
                    bReturn = true;
                    break;
                case DialogResult.Cancel:
                    break;
            }
            if (bReturn)
            {
                this.teEditor.Close();
                base.Close();
            }
            return bReturn;
        }

        public void ValidateFile()
        {
            this.teEditor.ValidateFile();
        }

        /// <summary>
        /// The members from here to SetHighlighting forward straight to the editor operation of the
        /// same name, with no extra checks. For the clipboard commands, the context menu gates them
        /// through the Can* flags in SetContextMenu.
        /// </summary>
        public void Undo()
        {
            this.teEditor.Undo();
        }

        public void Redo()
        {
            this.teEditor.Redo();
        }

        public void Cut()
        {
            this.teEditor.Cut();
        }

        public void Copy()
        {
            this.teEditor.Copy();
        }

        public void Paste()
        {
            this.teEditor.Paste();
        }

        public void Delete()
        {
            this.teEditor.Delete();
        }

        public void Clear()
        {
            this.teEditor.Clear();
        }

        public void SelectAll()
        {
            this.teEditor.SelectAll();
        }

        public void InsertText(string TextInfo)
        {
            this.teEditor.InsertText(TextInfo);
        }

        public void AddText(string TextInfo)
        {
            this.teEditor.AddText(TextInfo);
        }

        public void InsertFile(string Filename)
        {
            this.teEditor.InsertFile(Filename);
        }

        public void ShowFind()
        {
            this.teEditor.ShowFind();
        }

        public void FindNext(string Keyword)
        {
            this.teEditor.FindNext(Keyword);
        }

        public void FindNext()
        {
            this.teEditor.FindNext();
        }

        public void FindPrevious()
        {
            this.teEditor.FindPrevious();
        }

        public void ShowReplace()
        {
            this.teEditor.ShowReplace();
        }

        public void Goto()
        {
            this.teEditor.Goto();
        }

        public void GotoLine(int LineNumber)
        {
            this.teEditor.GotoLine(LineNumber);
        }

        public void SetSelected(int LineNumber, int Column, string SelectedText)
        {
            this.teEditor.SetSelected(LineNumber, Column, SelectedText);
        }

        public void SetHighlighting(string SynLanguageName)
        {
            this.teEditor.SetHighlighting(SynLanguageName);
        }

        /// <summary>
        /// Passes the current stored font (base.FontName at FontSize) to Common.Functions.GetFont.
        /// It applies the font returned to the editor and to the stored values, keeping both in
        /// step for the size-step methods.
        /// </summary>
        public override void SetViewFont()
        {
            Font NewFont = Common.Functions.GetFont(new Font(base.FontName, this.FontSize));
            this.teEditor.FontName = NewFont.Name;
            this.teEditor.FontSize = NewFont.Size;
            base.FontName = NewFont.Name;
            this.FontSize = NewFont.Size;
        }

        /// <summary>
        /// Steps the stored size up by one point and writes name and size to both the editor and
        /// the stored fields; 10 becomes 11. This method sets no upper limit.
        /// </summary>
        public override void IncreaseFontSize()
        {
            Font NewFont = new Font(base.FontName, this.FontSize + 1);
            this.teEditor.FontName = NewFont.Name;
            this.teEditor.FontSize = NewFont.Size;
            base.FontName = NewFont.Name;
            this.FontSize = NewFont.Size;
        }

        /// <summary>
        /// Returns once the editor's size is below 5, so repeated calls bottom out at 4: a size of
        /// 5 steps to 4, and the next call returns early. The guard reads teEditor.FontSize while
        /// the step uses the stored FontSize. These two match as long as the font changes only
        /// through the constructor and these methods.
        /// </summary>
        public override void DecreaseFontSize()
        {
            if (this.teEditor.FontSize < 5)
            {
                return;
            }
            Font NewFont = new Font(base.FontName, this.FontSize - 1);
            this.teEditor.FontName = NewFont.Name;
            this.teEditor.FontSize = NewFont.Size;
            base.FontName = NewFont.Name;
            this.FontSize = NewFont.Size;
        }

        #endregion

        #region < Private method >

        /// <summary>
        /// Localizes every top-level main-menu entry and, through InitMenu, its whole subtree. It
        /// runs before InitContextMenu so that the clones made there pick up the translated
        /// captions.
        /// </summary>
        private void InitShow()
        {
            foreach (ToolStripItem item in this.msMainMenu.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    this.InitMenu(item as ToolStripMenuItem);
                }
            }
        }

        /// <summary>
        /// Looks images up by fixed resource keys. It runs before InitContextMenu so that CopyMenu
        /// can copy these images onto the context-menu clones; items without a line here keep no
        /// image.
        /// </summary>
        private void InitIcon()
        {
            this.tsmFileSaveSelected.Image = ResourceHelper.LoadBitmap("SaveSelected");
            this.tsmFileSaveAsFormat.Image = ResourceHelper.LoadBitmap("SaveAsFormat");
            this.tsmEditInsertColor.Image = ResourceHelper.LoadBitmap("InsertColor");
            this.tsmEditInsertGUID.Image = ResourceHelper.LoadBitmap("InsertGUID");
            this.tsmEditInsertDateTime.Image = ResourceHelper.LoadBitmap("DateTime");
            this.tsmEditInsertFilename.Image = ResourceHelper.LoadBitmap("CopyFilename");
            this.tsmEditInsertFile.Image = ResourceHelper.LoadBitmap("InsertFile");
            this.tsmEditDeleteWord.Image = ResourceHelper.LoadBitmap("DeleteWord");
            this.tsmEditDeleteLine.Image = ResourceHelper.LoadBitmap("DeleteLine");
            this.tsmEditDeleteToBeginofLine.Image = ResourceHelper.LoadBitmap("DeleteToBeginOfLine");
            this.tsmEditDeleteToEndofLine.Image = ResourceHelper.LoadBitmap("DeleteToEndOfLine");
            this.tsmEditDeleteBeginBlankSpaces.Image = ResourceHelper.LoadBitmap("DeleteToBeginSpaces");
            this.tsmEditDeleteEndBlankSpaces.Image = ResourceHelper.LoadBitmap("DeleteToEndSpaces");
            this.tsmEditDeleteClearAll.Image = ResourceHelper.LoadBitmap("ClearText");
            this.tsmEditDeleteFile.Image = ResourceHelper.LoadBitmap("DeleteFile");
            this.tsmEditSelectWord.Image = ResourceHelper.LoadBitmap("SelectWord");
            this.tsmEditSelectLine.Image = ResourceHelper.LoadBitmap("SelectLine");
            this.tsmEditSelectAll.Image = ResourceHelper.LoadBitmap("SelectAll");
            this.tsmSearchToggleBookmark.Image = ResourceHelper.LoadBitmap("Bookmark");
            this.tsmSearchNextBookmark.Image = ResourceHelper.LoadBitmap("NextBookmark");
            this.tsmSearchPreviousBookmark.Image = ResourceHelper.LoadBitmap("PrevBookmark");
            this.tsmSearchSetBookmark.Image = ResourceHelper.LoadBitmap("BookmarkN");
            this.tsmSearchGotoBookmark.Image = ResourceHelper.LoadBitmap("GoToBookmark");
            this.tsmSearchClearBookmark.Image = ResourceHelper.LoadBitmap("ClearBookmark");
            this.tsmSearchGoTo.Image = ResourceHelper.LoadBitmap("GoTo");
            this.tsmViewHighlighting.Image = ResourceHelper.LoadBitmap("Highlighting");
            this.tsmViewShow.Image = ResourceHelper.LoadBitmap("ShowHide");
            this.tsmViewShowWhiteSpace.Image = ResourceHelper.LoadBitmap("VisualSpace");
            this.tsmViewShowEOLMarker.Image = ResourceHelper.LoadBitmap("LineBreak");
            this.tsmViewLineNumber.Image = ResourceHelper.LoadBitmap("LineNumber");
            this.tsmViewWordWrap.Image = ResourceHelper.LoadBitmap("WordWrap");
            this.tsmViewReadOnly.Image = ResourceHelper.LoadBitmap("ReadOnly");
            this.tsmViewOutLining.Image = ResourceHelper.LoadBitmap("Outline");
            this.tsmFormatTabToSpaces.Image = ResourceHelper.LoadBitmap("TabToSpaces");
            this.tsmFormatSpacesToTab.Image = ResourceHelper.LoadBitmap("SpacesToTab");
            this.tsmFormatTrimBOLSpaces.Image = ResourceHelper.LoadBitmap("TrimBOLSpaces");
            this.tsmFormatTrimEOLSpaces.Image = ResourceHelper.LoadBitmap("TrimEOLSpaces");
            this.tsmFormatUppercase.Image = ResourceHelper.LoadBitmap("Uppercase");
            this.tsmFormatLowercase.Image = ResourceHelper.LoadBitmap("Lowercase");
            this.tsmFormatTitlecase.Image = ResourceHelper.LoadBitmap("Titlecase");
            this.tsmFormatIncreaseTab.Image = ResourceHelper.LoadBitmap("Tab");
            this.tsmFormatDecreaseTab.Image = ResourceHelper.LoadBitmap("UnTab");
            this.tsmFormatComment.Image = ResourceHelper.LoadBitmap("Comment");
            this.tsmFormatCancelComment.Image = ResourceHelper.LoadBitmap("CancelComment");
            this.tsmWindowSplitHorizon.Image = ResourceHelper.LoadBitmap("SplitHroz");
            this.tsmWindowSplitVertical.Image = ResourceHelper.LoadBitmap("SplitVert");
            this.tsmEditUndo.Image = ResourceHelper.LoadBitmap("Undo");
            this.tsmEditRedo.Image = ResourceHelper.LoadBitmap("Redo");
            this.tsmEditCut.Image = ResourceHelper.LoadBitmap("Cut");
            this.tsmEditCopy.Image = ResourceHelper.LoadBitmap("Copy");
            this.tsmEditPaste.Image = ResourceHelper.LoadBitmap("Paste");
            this.tsmEditDelete.Image = ResourceHelper.LoadBitmap("Delete");
            this.tsmEditClearAll.Image = ResourceHelper.LoadBitmap("ClearText");
            this.tsmEditSelectAll1.Image = ResourceHelper.LoadBitmap("SelectAll");
        }

        /// <summary>
        /// Replaces each caption with the resource string keyed by the item's designer Name,
        /// recursing into submenus of any depth. The root item is renamed too, while separators are
        /// skipped because they carry no text.
        /// </summary>
        private void InitMenu(ToolStripMenuItem ToolMenu)
        {
            if (ToolMenu == null)
            {
                return;
            }
            ToolMenu.Text = ResourceHelper.GetString(ToolMenu.Name);
            foreach (ToolStripItem item in ToolMenu.DropDownItems)
            {
                if (item is ToolStripMenuItem)
                {
                    item.Text = ResourceHelper.GetString(item.Name);
                    if ((item as ToolStripMenuItem).HasDropDownItems)
                    {
                        InitMenu(item as ToolStripMenuItem);
                    }
                }
            }
        }
        
        /// <summary>
        /// Clones a menu tree into DestinationMenu. Image and caption are copied, and fresh items
        /// are created for every sub-item and separator. Each leaf stores its source item in Tag
        /// and gets ContextMenu_Click, so clicking the clone runs the original's handler. The copy
        /// reflects the source at call time; items added to the source later are not mirrored.
        /// </summary>
        private void CopyMenu(ToolStripMenuItem SourceMenu, ToolStripMenuItem DestinationMenu)
        {
            if (SourceMenu == null || DestinationMenu == null)
            {
                return;
            }
            DestinationMenu.Image = SourceMenu.Image;
            DestinationMenu.Text = SourceMenu.Text;
            // Only leaves forward clicks, because an item with children just opens its own
            // submenu.
            if (!SourceMenu.HasDropDownItems)
            {
                DestinationMenu.Tag = SourceMenu;
                DestinationMenu.Click += new EventHandler(ContextMenu_Click);
            }

            foreach (ToolStripItem item in SourceMenu.DropDownItems)
            {
                if (item is ToolStripMenuItem)
                {
                    ToolStripMenuItem SubDestinationMenu = new ToolStripMenuItem();
                    CopyMenu(item as ToolStripMenuItem, SubDestinationMenu);
                    DestinationMenu.DropDownItems.Add(SubDestinationMenu);
                }
                else if (item is ToolStripSeparator)
                {
                    DestinationMenu.DropDownItems.Add(new ToolStripSeparator());
                }
            }
        }

        /// <summary>
        /// Localizes the context menu first, then overwrites five of its placeholder entries with
        /// copies of main-menu branches. This keeps Format, Highlighting, Show/Hide and Folding in
        /// the right-click menu matching Edit &gt; Advanced and the View submenus.
        /// </summary>
        private void InitContextMenu()
        {
            foreach (ToolStripItem item in this.cmsEditor.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    InitMenu(item as ToolStripMenuItem);
                }
            }
            // CopyMenu sets Text after InitMenu has already run, so the copied main-menu captions
            // replace whatever the context-menu resource keys produced.
            CopyMenu(this.tsmEditSelectAll, this.tsmEditSelectAll1);
            CopyMenu(this.tsmEditAdvanced, this.tsmFormat);
            CopyMenu(this.tsmViewHighlighting, this.tsmHighlighting);
            CopyMenu(this.tsmViewShow, this.tsmShowHide);
            CopyMenu(this.tsmViewOutLining, this.tsmFolding);
        }

        /// <summary>
        /// Rebuilds the Highlighting submenu from scratch, clearing old entries so that a repeated
        /// call does not duplicate them. A None entry and four group headers (Code, Tag, Script,
        /// Others) come first; the headers have no Tag or handler and only hold children. Each
        /// language from the Fireball list becomes an item whose Tag is the language key passed to
        /// SetHighlighting.
        /// </summary>
        private void LoadHighlighting()
        {
            this.tsmViewHighlighting.DropDownItems.Clear();
            ToolStripMenuItem tsmItem = new ToolStripMenuItem(ResourceHelper.GetString("SNone"));
            // The literal "None" is the key handed to the editor when this entry is chosen.
            tsmItem.Tag = "None";
            tsmItem.Click += new EventHandler(this.tsmViewHighlighting_Click);
            this.tsmViewHighlighting.DropDownItems.Add(tsmItem);
            ToolStripMenuItem tsmCode = new ToolStripMenuItem(ResourceHelper.GetString("SCode"));
            this.tsmViewHighlighting.DropDownItems.Add(tsmCode);
            ToolStripMenuItem tsmTag = new ToolStripMenuItem(ResourceHelper.GetString("STag"));
            this.tsmViewHighlighting.DropDownItems.Add(tsmTag);
            ToolStripMenuItem tsmScript = new ToolStripMenuItem(ResourceHelper.GetString("SScript"));
            this.tsmViewHighlighting.DropDownItems.Add(tsmScript);
            ToolStripMenuItem tsmOthers = new ToolStripMenuItem(ResourceHelper.GetString("SOthers"));
            this.tsmViewHighlighting.DropDownItems.Add(tsmOthers);
            SyntaxLoader Loader = new SyntaxLoader();
            foreach (var item in SyntaxLoader.Languages.ListLanguages())
            {
                tsmItem = new ToolStripMenuItem(item.Value.Name);
                tsmItem.Tag = item.Key;
                tsmItem.Click += new EventHandler(this.tsmViewHighlighting_Click);
                // Keys are matched exactly and case-sensitively. Any key not listed here lands
                // under Others rather than being dropped.
                switch (item.Key)
                {
                    case "Visual cpp":
                    case "Cobol":
                    case "VB.NET":
                    case "Turbo Pascal":
                    case "Visual C#":
                    case "Visual Java":
                    case "Fortran 90":
                    case "Borland Delphi":
                    case "VB":
                    case "Python":
                        tsmCode.DropDownItems.Add(tsmItem);
                        break;
                    case "HTML":
                    case "CSS":
                    case "Rich Text Format":
                    case "Text file":
                    case "XML":
                    case "MS IL":
                        tsmTag.DropDownItems.Add(tsmItem);
                        break;
                    case "DOS Batch":
                    case "JavaScript":
                    case "JSP":
                    case "LotusScript":
                    case "MySQL":
                    case "SQL":
                    case "Perl":
                    case "PHP":
                    case "VBScript":
                        tsmScript.DropDownItems.Add(tsmItem);
                        break;
                    default:
                        tsmOthers.DropDownItems.Add(tsmItem);
                        break;
                }
            }
        }

        /// <summary>
        /// Recomputes the enabled and checked state of every main-menu command from the editor; it
        /// runs on Load and each time the window is activated. Editing commands follow ReadOnly,
        /// the file-based commands need a file name, and the bookmark and Go To items need at least
        /// one document line.
        /// </summary>
        private void SetAllState()
        {
            this.tsmFileSaveSelected.Enabled = (this.SelectedText.Length > 0);
            this.tsmFileSaveAsFormat.Enabled = true;
            this.tsmEditInsertColor.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditInsertGUID.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditInsertDateTime.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditInsertFilename.Enabled = !string.IsNullOrEmpty(this.Filename) && !this.teEditor.ReadOnly;
            this.tsmEditInsertFile.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteBeginBlankSpaces.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteEndBlankSpaces.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteWord.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteLine.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteToBeginofLine.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteToEndofLine.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteToBeginOfFile.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteToEndOfFile.Enabled = !this.teEditor.ReadOnly;
            // Clear all and the Select entries copy states that SetContextMenu last computed, so
            // they track CanClear and CanSelectAll only as of the most recent right-click. Before
            // the first right-click they keep the designer default, which is enabled.
            this.tsmEditDeleteClearAll.Enabled = this.tsmEditClearAll.Enabled;
            this.tsmEditDeleteFile.Enabled = !string.IsNullOrEmpty(this.Filename);
            this.tsmEditSelectWord.Enabled = this.tsmEditSelectAll.Enabled;
            this.tsmEditSelectLine.Enabled = this.tsmEditSelectAll.Enabled;
            this.tsmEditSelectToBeginOfLine.Enabled = this.tsmEditSelectAll.Enabled;
            this.tsmEditSelectToEndOfLine.Enabled = this.tsmEditSelectAll.Enabled;
            this.tsmEditSelectToBeginOfFile.Enabled = this.tsmEditSelectAll.Enabled;
            this.tsmEditSelectToEndOfFile.Enabled = this.tsmEditSelectAll.Enabled;
            this.tsmEditSelectAll.Enabled = this.tsmEditSelectAll.Enabled;
            // Next, Previous, Set, Go to and Clear bookmark all reuse the Toggle result, so they
            // enable and disable together.
            this.tsmSearchToggleBookmark.Enabled = (this.teEditor.Document.Lines.Length > 0);
            this.tsmSearchNextBookmark.Enabled = this.tsmSearchToggleBookmark.Enabled;
            this.tsmSearchPreviousBookmark.Enabled = this.tsmSearchToggleBookmark.Enabled;
            this.tsmSearchSetBookmark.Enabled = this.tsmSearchToggleBookmark.Enabled;
            this.tsmSearchGotoBookmark.Enabled = this.tsmSearchToggleBookmark.Enabled;
            this.tsmSearchClearBookmark.Enabled = this.tsmSearchToggleBookmark.Enabled;
            this.tsmSearchGoTo.Enabled = (this.teEditor.Document.Lines.Length > 0);
            this.tsmViewHighlighting.Enabled = true;
            this.tsmViewShowWhiteSpace.Enabled = true;
            this.tsmViewShowHignlightingCurrentLine.Enabled = true;
            this.tsmViewLineNumber.Enabled = true;
            this.tsmViewWordWrap.Enabled = true;
            this.tsmViewReadOnly.Enabled = true;
            this.tsmViewOutLining.Enabled = true;
            this.tsmFormatTabToSpaces.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatSpacesToTab.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatTrimBOLSpaces.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatTrimEOLSpaces.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatUppercase.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatLowercase.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatTitlecase.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatIncreaseTab.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatDecreaseTab.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatComment.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatCancelComment.Enabled = !this.teEditor.ReadOnly;
            this.tsmWindowSplitVertical.Enabled = true;
            this.tsmWindowSplitHorizon.Enabled = true;

            // Check marks are read back from the editor so they match even if its settings changed
            // elsewhere. Word Wrap always shows unchecked, and a split check shows whenever the
            // split position is above zero.
            this.tsmViewShowWhiteSpace.Checked = this.teEditor.ShowWhitespace;
            this.tsmViewShowHignlightingCurrentLine.Checked = this.teEditor.HighLightActiveLine;
            this.tsmViewLineNumber.Checked = this.teEditor.ShowLineNumbers;
            this.tsmViewWordWrap.Checked = false;
            this.tsmViewReadOnly.Checked = this.teEditor.ReadOnly;
            this.tsmWindowSplitVertical.Checked = (this.teEditor.SplitviewV > 0);
            this.tsmWindowSplitHorizon.Checked = (this.teEditor.SplitviewH > 0);
        }

        /// <summary>
        /// Marks unsaved documents by appending " *" to the tab text and restores the plain caption
        /// otherwise; Text "notes.txt" gives the tab "notes.txt *". Because each call starts again
        /// from Text, repeated calls never stack asterisks.
        /// </summary>
        private void SetModifyState()
        {
            this.tsmFileSaveSelected.Enabled = (this.SelectedText.Length > 0);
            this.tsmFileSaveAsFormat.Enabled = true;
            if (this.Modified)
            {
                base.TabText = this.Text + " *";
            }
            else
            {
                base.TabText = this.Text;
            }
        }

        /// <summary>
        /// A lighter refresh for selection changes: Save Selected needs a non-empty selection, and
        /// the Advanced formatting items follow ReadOnly.
        /// </summary>
        private void SetSelectionState()
        {
            this.tsmFileSaveSelected.Enabled = (this.SelectedText.Length > 0);
            this.tsmFormatTabToSpaces.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatSpacesToTab.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatTrimBOLSpaces.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatTrimEOLSpaces.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatUppercase.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatLowercase.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatTitlecase.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatIncreaseTab.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatDecreaseTab.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatComment.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatCancelComment.Enabled = !this.teEditor.ReadOnly;
        }

        /// <summary>
        /// Refresh after the Read Only toggle: the insert, delete and formatting commands follow
        /// the new ReadOnly value. Insert Filename additionally still requires a file name.
        /// </summary>
        private void SetReadOnlyState()
        {
            this.tsmEditInsertColor.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditInsertGUID.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditInsertDateTime.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditInsertFilename.Enabled = !string.IsNullOrEmpty(this.Filename) && !this.teEditor.ReadOnly;
            this.tsmEditInsertFile.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteBeginBlankSpaces.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteEndBlankSpaces.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteWord.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteLine.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteToBeginofLine.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteToEndofLine.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteToBeginOfFile.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteToEndOfFile.Enabled = !this.teEditor.ReadOnly;
            this.tsmEditDeleteClearAll.Enabled = this.tsmEditClearAll.Enabled;
            this.tsmFormatTabToSpaces.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatSpacesToTab.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatTrimBOLSpaces.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatTrimEOLSpaces.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatUppercase.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatLowercase.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatTitlecase.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatIncreaseTab.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatDecreaseTab.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatComment.Enabled = !this.teEditor.ReadOnly;
            this.tsmFormatCancelComment.Enabled = !this.teEditor.ReadOnly;
        }

        private void SetCaretState()
        {
        }

        /// <summary>
        /// Sets the undo, clipboard, clear and select-all commands from the editor's Can* flags. It
        /// is called from cmsEditor_Opening, so the values are fresh at the moment the menu
        /// appears.
        /// </summary>
        private void SetContextMenu()
        {
            this.tsmEditUndo.Enabled = this.CanUndo;
            this.tsmEditRedo.Enabled = this.CanRedo;
            this.tsmEditCut.Enabled = this.CanCut;
            this.tsmEditCopy.Enabled = this.CanCopy;
            this.tsmEditPaste.Enabled = this.CanPaste;
            this.tsmEditDelete.Enabled = this.CanDelete;
            this.tsmEditClearAll.Enabled = this.CanClear;
            this.tsmEditSelectAll.Enabled = this.CanSelectAll;
        }

        #endregion

        #region < Event handler >

        /// <summary>
        /// The order matters. Icons and localized captions must be on the main menu, and the
        /// language list must be filled, before InitContextMenu clones those branches. SetAllState
        /// comes last so it works on the finished menus.
        /// </summary>
        private void Editor_Load(object sender, EventArgs e)
        {
            // This is a static switch, so it turns off WinForms cross-thread checks for every
            // control in the process, not just this window.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            this.InitIcon();
            this.InitShow();
            this.LoadHighlighting();
            this.InitContextMenu();
            this.SetAllState();
        }

        /// <summary>
        /// Re-syncs all menu states each time this document gains focus, since another window may
        /// have changed shared settings meanwhile.
        /// </summary>
        private void Editor_Activated(object sender, EventArgs e)
        {
            this.SetAllState();    
        }

        /// <summary>
        /// Unsaved edits are routed through UnLoad, whose result decides whether the close is
        /// cancelled; a clean document only closes the editor control.
        /// </summary>
        private void Editor_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.teEditor.Focus();
            if (!this.teEditor.Saved && this.teEditor.Modified) 
            {
                e.Cancel = !this.UnLoad();
                return;
            }
            this.teEditor.Close();
        }

        #endregion

        #region < File >
        
        /// <summary>
        /// Caption and tooltip are updated only for a non-empty name, then the tab's modified
        /// marker is refreshed. The event raised is EditorFileSaved, with the editor control rather
        /// than this window as sender.
        /// </summary>
        private void teEditor_FileNameChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.Filename))
            {
                this.Title = System.IO.Path.GetFileName(this.Filename);
                this.ToolTipText = this.Filename;
            }
            SetModifyState();
            if (this.EditorFileSaved != null)
            {
                this.EditorFileSaved(this.teEditor, e);
            }
        }
        
        /// <summary>
        /// A change in the saved flag adds or removes the tab's " *" marker before outside
        /// listeners are told.
        /// </summary>
        private void teEditor_FileSavedChanged(object sender, EventArgs e)
        {
            SetModifyState();
            if (this.EditorModifiedChanged != null)
            {
                this.EditorModifiedChanged(this.teEditor, e);
            }
        }

        /// <summary>
        /// These save commands go through Factory with this window as the document to act on.
        /// </summary>
        private void tsmFileSaveSelected_Click(object sender, EventArgs e)
        {
            this.Factory.SaveSelectedText(this);
        }

        private void tsmFileSaveAsFormatHTML_Click(object sender, EventArgs e)
        {
            this.Factory.SaveAs(this, DocumentType.HTML);
        }

        private void tsmFileSaveAsFormatPDF_Click(object sender, EventArgs e)
        {
            this.Factory.SaveAs(this, DocumentType.PDF);
        }

        private void tsmFileSaveAsFormatRTF_Click(object sender, EventArgs e)
        {
            this.Factory.SaveAs(this, DocumentType.RTF);
        }

        #endregion

        #region < Edit >

        /// <summary>
        /// Inserts the chosen colour in HTML notation, treating Color.Empty as "nothing chosen".
        /// ColorTranslator.ToHtml returns a name for named colours, so Color.Red gives "Red". Other
        /// colours come out as #RRGGBB, so ARGB 255,16,32,48 gives "#102030".
        /// </summary>
        private void tsmEditInsertColor_Click(object sender, EventArgs e)
        {
            Color SelectedColor = Common.Functions.GetColor();
            if (!SelectedColor.Equals(Color.Empty))
            {
                this.InsertText(System.Drawing.ColorTranslator.ToHtml(SelectedColor));
            }
        }

        /// <summary>
        /// Offers a single freshly generated GUID in four layouts. N is 32 bare hex digits, D adds
        /// hyphens, B wraps the D form in braces, and P wraps it in parentheses. Only the entry
        /// confirmed with OK is inserted.
        /// </summary>
        private void tsmEditInsertGUID_Click(object sender, EventArgs e)
        {
            using (iNotepad.Forms.Other.AutoInfo frmAutoInfo = new iNotepad.Forms.Other.AutoInfo())
            {
                frmAutoInfo.Title = ResourceHelper.GetString("FGUID");
                frmAutoInfo.Tip = ResourceHelper.GetString("FGUIDTitle");

                Guid cGuid = Guid.NewGuid();
                frmAutoInfo.AddInfo(cGuid.ToString("N"));
                frmAutoInfo.AddInfo(cGuid.ToString("D"));
                frmAutoInfo.AddInfo(cGuid.ToString("B"));
                frmAutoInfo.AddInfo(cGuid.ToString("P"));
                
                if (frmAutoInfo.ShowDialog() == DialogResult.OK)
                {
                    this.InsertText(frmAutoInfo.SelectedInfoText);
                }
            }
        }

        /// <summary>
        /// Lists the current time in several standard and custom .NET patterns, formatted with the
        /// current culture. Each line reads DateTime.Now again, so entries can differ if the clock
        /// ticks over between them. AllowAddNew lets the user add an entry through
        /// btnNewDateTime_Click.
        /// </summary>
        private void tsmEditInsertDateTime_Click(object sender, EventArgs e)
        {
            using (iNotepad.Forms.Other.AutoInfo frmAutoInfo = new iNotepad.Forms.Other.AutoInfo())
            {
                frmAutoInfo.Title = ResourceHelper.GetString("FDateTime");
                frmAutoInfo.Tip = ResourceHelper.GetString("FDateTimeTitle");
                frmAutoInfo.AllowAddNew = true;
                frmAutoInfo.NewButtonClick += new EventHandler(this.btnNewDateTime_Click);
                frmAutoInfo.AddInfo(DateTime.Now.ToString("d"));
                frmAutoInfo.AddInfo(DateTime.Now.ToString("D"));
                frmAutoInfo.AddInfo(DateTime.Now.ToString("f"));
                frmAutoInfo.AddInfo(DateTime.Now.ToString("F"));
                frmAutoInfo.AddInfo(DateTime.Now.ToString("g"));
                frmAutoInfo.AddInfo(DateTime.Now.ToString("G"));
                frmAutoInfo.AddInfo(DateTime.Now.ToString("t"));
                frmAutoInfo.AddInfo(DateTime.Now.ToString("T"));
                // U converts the local value to UTC before formatting; u does not convert,
                // although it still appends a Z.
                frmAutoInfo.AddInfo(DateTime.Now.ToString("u"));
                frmAutoInfo.AddInfo(DateTime.Now.ToString("U"));
                frmAutoInfo.AddInfo(DateTime.Now.ToString("tt"));
                frmAutoInfo.AddInfo(DateTime.Now.ToString("tt h:mm"));
                frmAutoInfo.AddInfo(DateTime.Now.ToString("tt h:mm:ss"));
                frmAutoInfo.AddInfo(DateTime.Now.ToString("dddd"));
                frmAutoInfo.AddInfo(DateTime.Now.ToString("zzzz"));
                if (frmAutoInfo.ShowDialog() == DialogResult.OK)
                {
                    this.InsertText(frmAutoInfo.SelectedInfoText);
                }
            }
        }

        /// <summary>
        /// The sender is expected to be a Button on the AutoInfo dialog. FindForm locates that
        /// dialog so the string returned by GetSomeString is appended to its list; a null or empty
        /// string adds nothing.
        /// </summary>
        private void btnNewDateTime_Click(object sender, EventArgs e)
        {
            string SomeString = iNotepad.Common.Functions.GetSomeString(true);
            if (!string.IsNullOrEmpty(SomeString))
            {
                (((sender as Button).FindForm()) as iNotepad.Forms.Other.AutoInfo).AddInfo(SomeString);
            }
        }

        /// <summary>
        /// File.Exists is false for an empty name, so an untitled document, or one whose file is
        /// gone, inserts nothing.
        /// </summary>
        private void tsmEditInsertFilename_Click(object sender, EventArgs e)
        {
            if (File.Exists(this.Filename))
            {
                this.InsertText(this.Filename);
            }
        }

        /// <summary>
        /// A null or empty result from the open dialog makes File.Exists false, so nothing is
        /// inserted.
        /// </summary>
        private void tsmEditInsertFile_Click(object sender, EventArgs e)
        {
            string Filename = iNotepad.Common.Functions.GetOpenFilename();
            if (File.Exists(Filename))
            {
                this.InsertFile(Filename);
            }
        }

        private void tsmEditDelete_Click(object sender, EventArgs e)
        {
            this.Delete();
        }

        /// <summary>
        /// Reuses the Format &gt; Trim BOL Spaces handler; passing null arguments is fine because
        /// that handler does not read them.
        /// </summary>
        private void tsmEditDeleteBeginBlankSpaces_Click(object sender, EventArgs e)
        {
            this.tsmFormatTrimBOLSpaces_Click(null, null);
        }

        /// <summary>
        /// This is the handler wired in the designer for Delete End Blank Spaces, and it reuses the
        /// Trim EOL Spaces command.
        /// </summary>
        private void tsmEditDeleteEndBlankSpaces_Click_1(object sender, EventArgs e)
        {
            this.tsmFormatTrimEOLSpaces_Click(null, null);
        }

        private void tsmEditDeleteWord_Click(object sender, EventArgs e)
        {
            this.teEditor.DeleteWord();
        }

        private void tsmEditDeleteLine_Click(object sender, EventArgs e)
        {
            this.teEditor.DeleteLine();
        }

        private void tsmEditDeleteToBeginofLine_Click(object sender, EventArgs e)
        {
            this.teEditor.DeleteToBOL();
        }

        private void tsmEditDeleteToEndofLine_Click(object sender, EventArgs e)
        {
            this.teEditor.DeleteToEOL();
        }

        private void tsmDeleteToBeginOfFile_Click(object sender, EventArgs e)
        {
            this.teEditor.DeleteToBOF();
        }

        private void tsmDeleteToEndOfFile_Click(object sender, EventArgs e)
        {
            this.teEditor.DeleteToEOF();
        }

        private void tsmEditDeleteEndBlankSpaces_Click(object sender, EventArgs e)
        {
            this.teEditor.DeleteTrailingSpaces();
        }

        private void tsmEditClearAll_Click(object sender, EventArgs e)
        {
            this.teEditor.Clear();
        }

        /// <summary>
        /// Deletes the document's file from disk after closing the window, and does nothing for an
        /// untitled document. The path is copied first because UnLoad closes the editor. If the
        /// user cancels the save prompt, UnLoad returns false and the file stays. Resetting
        /// attributes to Normal lets File.Delete remove a read-only file, which it otherwise
        /// refuses, and any I/O error is shown as a message.
        /// </summary>
        private void tsmEditDeleteFile_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.Filename))
            {
                return;
            }
            try
            {
                string Filename = this.Filename;
                if (this.UnLoad())
                {
                    File.SetAttributes(Filename, FileAttributes.Normal);
                    File.Delete(Filename);
                }
            }
            catch (Exception ex)
            {
                Common.Functions.ShowMessageInfo(ex.Message);
            }
        }

        private void tsmEditSelectWord_Click(object sender, EventArgs e)
        {
            this.teEditor.SelectWord();
        }

        private void tsmEditSelectLine_Click(object sender, EventArgs e)
        {
            this.teEditor.SelectLine();
        }

        private void tsmEditSelectToBeginOfLine_Click(object sender, EventArgs e)
        {
            this.teEditor.SelectToBOL();
        }

        private void tsmEditSelectToEndOfLine_Click(object sender, EventArgs e)
        {
            this.teEditor.SelectToEOL();
        }

        private void tsmEditSelectToBeginOfFile_Click(object sender, EventArgs e)
        {
            this.teEditor.SelectToBOF();
        }

        private void tsmEditSelectToEndOfFile_Click(object sender, EventArgs e)
        {
            this.teEditor.SelectToEOF();
        }

        private void tsmEditSelectAll_Click(object sender, EventArgs e)
        {
            this.SelectAll();
        }

        /// <summary>
        /// Explorer's /Select, switch opens the containing folder with this file highlighted.
        /// </summary>
        private void tsmEditSelectFile_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.Filename))
            {
                System.Diagnostics.Process.Start("Explorer.exe", "/Select," + this.Filename);
            }
        }

        #endregion

        #region < Search >

        private void tsmSearchToggleBookmark_Click(object sender, EventArgs e)
        {
            this.teEditor.ToggleBookmark();
        }

        private void tsmSearchNextBookmark_Click(object sender, EventArgs e)
        {
            this.teEditor.GotoNextBookmark();
        }

        private void tsmSearchPreviousBookmark_Click(object sender, EventArgs e)
        {
            this.teEditor.GotoPreviousBookmark();
        }

        /// <summary>
        /// The bookmark number comes from the item's Tag string, "1" to "10", and Bookmark 10 is
        /// bound to the 0 key. A Tag that is not an integer makes int.Parse throw FormatException.
        /// </summary>
        private void tsmSearchSetBookmark_Click(object sender, EventArgs e)
        {
            this.teEditor.SetBookmark(int.Parse((sender as ToolStripMenuItem).Tag.ToString()));
        }

        /// <summary>
        /// Uses the same Tag numbering as SetBookmark, with Ctrl plus the digit instead of
        /// Ctrl+Shift.
        /// </summary>
        private void tsmSearchGotoBookmark_Click(object sender, EventArgs e)
        {
            this.teEditor.GotoBookmark(int.Parse((sender as ToolStripMenuItem).Tag.ToString()));
        }

        /// <summary>
        /// Clearing removes every bookmark, so it happens only after the user confirms with OK.
        /// </summary>
        private void tsmSearchClearBookmark_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(ResourceHelper.GetString("SClearBookmarkConfirm"), Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                this.teEditor.ClearAllBookMarks();
            }
        }

        private void tsmSearchGoTo_Click(object sender, EventArgs e)
        {
            this.teEditor.Goto();
        }

        #endregion
        
        #region < View >
        
        /// <summary>
        /// Refreshes the selection-dependent items first, then relays the change with teEditor as
        /// sender.
        /// </summary>
        private void teEditor_SelectionChange(object sender, EventArgs e)
        {
            this.SetSelectionState();
            if (this.EditorSelectionChanged != null)
            {
                this.EditorSelectionChanged(this.teEditor, e);
            }
        }
 
        private void tsmViewPrintFont_Click(object sender, EventArgs e)
        {
            this.teEditor.SetPrintFont();
        }

        /// <summary>
        /// Gives the two-level Highlighting menu radio-style selection. It clears checks on the top
        /// entries and their direct children, then applies the clicked item's Tag as the language
        /// key and checks that item. An item with no Tag, or a blank one, stops after the clearing
        /// and leaves nothing checked. Clicks from context-menu copies arrive with the original
        /// item as sender, so the check marks live on the main-menu items.
        /// </summary>
        void tsmViewHighlighting_Click(object sender, EventArgs e)
        {
            if ((sender == null) || !(sender is ToolStripMenuItem))
            {
                return;
            }
            foreach (ToolStripItem item in this.tsmViewHighlighting.DropDownItems)
            {
                if (item is ToolStripMenuItem)
                {
                    (item as ToolStripMenuItem).Checked = false;
                    foreach (ToolStripItem SubItem in (item as ToolStripMenuItem).DropDownItems)
                    {
                        if (SubItem is ToolStripMenuItem)
                        {
                            (SubItem as ToolStripMenuItem).Checked = false;
                        }
                    }
                }
            }
            ToolStripMenuItem tsmItem = (sender as ToolStripMenuItem);
            if ((tsmItem == null) || (tsmItem.Tag == null) || (tsmItem.Tag.ToString().Trim().Length <= 0))
            {
                return;
            }
            this.teEditor.SetHighlighting(tsmItem.Tag.ToString());
            tsmItem.Checked = true;
        }

        /// <summary>
        /// CheckOnClick has already flipped the item before Click fires, so these handlers copy the
        /// new checked state straight into the editor.
        /// </summary>
        private void tsmViewShowWhiteSpaces_Click(object sender, EventArgs e)
        {
            this.teEditor.ShowWhitespace = this.tsmViewShowWhiteSpace.Checked;
        }

        private void tsmViewShowEOLMarker_Click(object sender, EventArgs e)
        {
            this.teEditor.ShowEOLMarker = this.tsmViewShowEOLMarker.Checked;
        }

        private void tsmViewShowHignlightingCurrentLine_Click(object sender, EventArgs e)
        {
            this.teEditor.HighLightActiveLine = this.tsmViewShowHignlightingCurrentLine.Checked;
        }

        private void tsmViewLineNumber_Click(object sender, EventArgs e)
        {
            this.teEditor.ShowLineNumbers = this.tsmViewLineNumber.Checked;
        }

        private void tsmViewWordWrap_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// After the flag is applied, this window's dependent commands are refreshed. For MDI
        /// children, the main form is also asked to refresh its own read-only dependent commands.
        /// </summary>
        private void tsmViewReadOnly_Click(object sender, EventArgs e)
        {
            this.teEditor.ReadOnly = this.tsmViewReadOnly.Checked;
            this.SetReadOnlyState();
            if (this.MdiParent != null)
            {
                (this.MdiParent as frmMain).SetReadOnlyState();
            }
        }

        private void tsmViewOutLiningExpand_Click(object sender, EventArgs e)
        {
            this.teEditor.ToggleFolding();
        }

        private void tsmViewOutLiningExpandAll_Click(object sender, EventArgs e)
        {
            this.teEditor.UnFoldAll();
        }

        private void tsmViewOutLiningFoldAll_Click(object sender, EventArgs e)
        {
            this.teEditor.FoldAll();
        }

        private void tsmViewOutLiningStopCollpase_Click(object sender, EventArgs e)
        {
            this.teEditor.StopCollpase();
        }

        private void tsmViewOutLiningCollpaseToDefined_Click(object sender, EventArgs e)
        {
            this.teEditor.ShowDefinitionsOnly();
        }

        #endregion

        #region < Format >

        /// <summary>
        /// The Format handlers only forward to the editor. Read-only mode is enforced by disabling
        /// these items in the state methods, not by checks here.
        /// </summary>
        private void tsmFormatTabToSpaces_Click(object sender, EventArgs e)
        {
            this.teEditor.TabToSpaces();
        }

        private void tsmFormatAllSpacesToTab_Click(object sender, EventArgs e)
        {
            this.teEditor.SpacesToTab();
        }

        private void tsmFormatTrimBOLSpaces_Click(object sender, EventArgs e)
        {
            this.teEditor.TrimBOLSpaces();
        }

        private void tsmFormatTrimEOLSpaces_Click(object sender, EventArgs e)
        {
            this.teEditor.TrimEOLSpaces();
        }

        private void tsmFormatUppercase_Click(object sender, EventArgs e)
        {
            this.teEditor.Uppercase();
        }

        private void tsmFormatLowercase_Click(object sender, EventArgs e)
        {
            this.teEditor.Lowercase();
        }

        private void tsmFormatTitlecase_Click(object sender, EventArgs e)
        {
            this.teEditor.Titlecase();
        }

        private void tsmFormatIncreaseTab_Click(object sender, EventArgs e)
        {
            this.teEditor.Indent();
        }

        private void tsmFormatDecreaseTab_Click(object sender, EventArgs e)
        {
            this.teEditor.Outdent();
        }

        private void tsmFormatAddComment_Click(object sender, EventArgs e)
        {
            this.teEditor.AddComment();
        }

        private void tsmFormatCancelComment_Click(object sender, EventArgs e)
        {
            this.teEditor.CancelComment();
        }

        private void tsmFormatAutoFormat_Click(object sender, EventArgs e)
        {
            this.teEditor.AutoFormat();
        }

        #endregion

        #region < Window >

        /// <summary>
        /// Relays caret movement as EditorCaretChanged with teEditor as sender; listeners can read
        /// PositionInfo.
        /// </summary>
        private void teEditor_CaretChange(object sender, EventArgs e)
        {
            this.SetCaretState();
            if (this.EditorCaretChanged != null)
            {
                this.EditorCaretChanged(this.teEditor, e);
            }
        }

        /// <summary>
        /// Checking splits the view at half the editor's current width, so 800 pixels puts the
        /// divider at 400. Unchecking sets the position to 0, which SetAllState reads as not split.
        /// </summary>
        private void tsmWindowSplitVertical_Click(object sender, EventArgs e)
        {
            if (this.tsmWindowSplitVertical.Checked)
            {
                this.teEditor.SplitView = true;
                this.teEditor.SplitviewV = this.teEditor.Width / 2;
            }
            else
            {
                this.teEditor.SplitviewV = 0;
            }
        }

        /// <summary>
        /// Same as the vertical split, but along the height: a 600-pixel-high editor splits at 300,
        /// and 0 removes the split.
        /// </summary>
        private void tsmWindowSplitHorizon_Click(object sender, EventArgs e)
        {
            if (this.tsmWindowSplitHorizon.Checked)
            {
                this.teEditor.SplitView = true;
                this.teEditor.SplitviewH = this.teEditor.Height / 2;
            }
            else
            {
                this.teEditor.SplitviewH = 0;
            }
        }

        #endregion

        #region < Context Menu >

        /// <summary>
        /// Enabled states are computed just before the menu shows, so they reflect the selection
        /// and undo history at the moment of the right-click.
        /// </summary>
        private void cmsEditor_Opening(object sender, CancelEventArgs e)
        {
            this.SetContextMenu();
        }

        private void tsmEditUndo_Click(object sender, EventArgs e)
        {
            this.Undo();
        }

        private void tsmEditRedo_Click(object sender, EventArgs e)
        {
            this.Redo();
        }

        private void tsmEditCut_Click(object sender, EventArgs e)
        {
            this.Cut();
        }

        private void tsmEditCopy_Click(object sender, EventArgs e)
        {
            this.Copy();
        }

        private void tsmEditPaste_Click(object sender, EventArgs e)
        {
            this.Paste();
        }

        /// <summary>
        /// Target of every leaf cloned by CopyMenu. The clone's Tag holds its main-menu original,
        /// and PerformClick raises that item's Click so the same handler and check-on-click
        /// behaviour apply. PerformClick does nothing while the original is disabled, and a Tag
        /// holding anything other than a menu item is ignored.
        /// </summary>
        private void ContextMenu_Click(object sender, EventArgs e)
        {
            if (sender == null || !(sender is ToolStripMenuItem) || (sender as ToolStripMenuItem).Tag == null)
            {
                return;
            }
            ToolStripMenuItem tsmItem = (sender as ToolStripMenuItem).Tag as ToolStripMenuItem;
            if (tsmItem != null)
            {
                tsmItem.PerformClick();
            }
        }

        #endregion
    }
}
