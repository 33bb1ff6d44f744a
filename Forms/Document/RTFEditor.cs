/*
 * Hosts one rich-text document as a tabbed child window. The inner control rtfDocument does the
 * editing, file, search and print work, and this form forwards its public calls to it. The form
 * also keeps its menus, context menu and formatting toolbar in step with the document. Changes
 * flow back through the control's SelectionChanged, ModifiedChanged and FileNameChanged events,
 * which refresh the toolbar and tab text and are then raised again through this form's own three
 * events. A hidden menu strip carries merge settings for the parent window's menus, and the
 * read-only toggle notifies the MDI parent directly. Closing goes through UnLoad, which asks about
 * unsaved changes and can cancel the close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Windows.Forms;

using iNotepad.Common;
using iNotepad.Command;
using iNotepad.Controls;
using iNotepad.Forms.Other;

using iNotepad.Resource;

namespace iNotepad.Forms.Document
{
	/// <summary>
    /// RTF编辑器子窗体
    /// </summary>
    public class RTFEditor : Window
    {
        #region 私有字段

        /// <summary>
        /// Built once in the constructor from the owner form. It handles Save Selected, Save As in
        /// RTF and opening clicked links in a browser window.
        /// </summary>
        private WindowFactory Factory;
        // True while SetSelectionState shows the selection's font in the toolbar boxes.
        private bool IsSettingSelectionState;

        #endregion

        #region 构造函数

        /// <summary>
        /// The owner form is used only to build the factory. Everything else comes from the
        /// designer setup.
        /// </summary>
        public RTFEditor(Form OwnerForm)
        {
            // Must come first: it creates rtfDocument and every menu and toolbar item, and the
            // lines below read rtfDocument.Font, which would not exist yet.
            InitializeComponent();
            // OwnerForm is cast with "as", so a form that is not frmMain passes null to
            // WindowFactory.
            Factory = new WindowFactory(OwnerForm as frmMain);
            
            //启动时默认为Tahoma字体，9号
            this.FontName = rtfDocument.Font.Name;
            // Copying the designer's 9-point size means the first IncreaseFontSize gives 10 and
            // the first DecreaseFontSize gives 8.
            this.FontSize = rtfDocument.Font.Size;
        }

        #endregion

        #region 公共属性

        /// <summary>
        /// 文档所对应的文件名
        /// </summary>
        public override string Filename
        {
            // Gives callers an empty string, never null, for a document that has no file name yet.
            // The Insert File Name and Delete File paths test this result.
            get
            {
                if (!string.IsNullOrEmpty(rtfDocument.Filename))
                {
                    return rtfDocument.Filename;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 文档标题
        /// </summary>
        public override string Title
        {
            set
            {
                // TabText gets the plain title here. SetModifyState later appends the unsaved
                // marker to it.
                this.Text = value;
                this.TabText = value;
                // The control keeps its own copy of the title. Text keeps the plain value, from
                // which SetModifyState rebuilds the tab label.
                rtfDocument.Title = value;
            }
        }

        /// <summary>
        /// 内容是否被修改
        /// </summary>
        public bool Modified
        {
            // UnLoad and the FormClosing handler decide whether to prompt from this flag.
            // SetModifyState uses it to add or drop the tab marker.
            get { return rtfDocument.Modified; }
        }

        /// <summary>
        /// 是否处于只读状态
        /// </summary>
        public bool Readonly
        {
            get { return rtfDocument.ReadOnly; }
        }

        /// <summary>
        /// 已选择的文本
        /// </summary>
        public string SelectedText
        {
            // Its Length decides whether Save Selected is enabled in SetAllState, SetModifyState
            // and SetSelectionState.
            get { return rtfDocument.SelectedText; }
        }

        /// <summary>
        /// 文本内容
        /// </summary>
        public string TextContent
        {
            // The HTML and PDF exports copy this value into a temporary text editor, so they start
            // from this string rather than from the rich-text content.
            get { return rtfDocument.Text; }
        }

        /// <summary>
        /// 指针位置信息(格式化为字符串)
        /// </summary>
        public string PositionInfo
        {
            // The format string receives the line as {0} and the column as {1}.
            get { return string.Format(ResourceHelper.GetString("SPositionInfo"), rtfDocument.CurrentLine, rtfDocument.CurrentColumn); }
        }

        /// <summary>
        /// 当前所用字体
        /// </summary>
        public Font ViewFont
        {
            get { return rtfDocument.Font; }
            // Unlike SetViewFont and the size steps, this setter leaves FontName and FontSize
            // unchanged. A later size step therefore starts from those stored values, not from
            // this font.
            set { rtfDocument.Font = value; }
        }

        /// <summary>
        /// 能否进行撤消操作
        /// </summary>
        public bool CanUndo
        {
            get { return rtfDocument.CanUndo; }
        }

        /// <summary>
        /// 能否进行重做操作
        /// </summary>
        public bool CanRedo
        {
            get { return rtfDocument.CanRedo; }
        }

        /// <summary>
        /// 能否进行剪切操作
        /// </summary>
        public bool CanCut
        {
            // Cut needs both a non-empty selection and a writable document.
            get { return (this.CanCopy && !rtfDocument.ReadOnly); }
        }

        /// <summary>
        /// 能否进行复制操作
        /// </summary>
        public bool CanCopy
        {
            // An empty selection, length 0, disables Copy and therefore Cut.
            get { return (rtfDocument.SelectionLength > 0); }
        }

        /// <summary>
        /// 能否进行粘贴操作
        /// </summary>
        public bool CanPaste
        {
            // Paste depends only on the read-only flag. The clipboard content is not checked here.
            get { return (!rtfDocument.ReadOnly); }
        }

        /// <summary>
        /// 能否进行删除操作
        /// </summary>
        public bool CanDelete
        {
            get { return rtfDocument.CanDelete; }
        }
        
        /// <summary>
        /// 能否进行全部清除操作
        /// </summary>
        public bool CanClear
        {
            get { return rtfDocument.CanClear; }
        }

        /// <summary>
        /// 能否进行全选操作
        /// </summary>
        public bool CanSelectAll
        {
            get { return rtfDocument.CanSelectAll; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 打开文档
        /// </summary>
        public bool Open(string Filename)
        {
            // A null, empty, all-space or missing path returns false and leaves the current
            // document untouched.
            if (string.IsNullOrEmpty(Filename))
            {
                return false;
            }

            // The trimmed path is the one opened and shown as title and tooltip.
            string strFilename = Filename.Trim();
            if (strFilename.Length <= 0)
            {
                return false;
            }
            // A path that names a folder also stops here, since File.Exists is false for
            // directories.
            if (!File.Exists(strFilename))
            {
                return false;
            }

            rtfDocument.Open(strFilename);
            // Only the file name part is shown as the title, for example C:\docs\a.rtf shows as
            // a.rtf. The tooltip keeps the full trimmed path.
            this.Title = Path.GetFileName(strFilename);
            this.ToolTipText = strFilename;

            return true;
        }

        /// <summary>
        /// 保存(覆盖)文档
        /// </summary>
        public override bool Save()
        {
            // Title and tooltip change only after a successful save. The same holds for SaveAs and
            // Rename.
            if (!rtfDocument.Save())
            {
                return false;
            }
            
            // Filename is read after the save, so the title and tooltip show whatever path the
            // control holds once it has saved.
            this.Title = Path.GetFileName(this.Filename);
            this.ToolTipText = this.Filename;
            
            return true;
        }

        /// <summary>
        /// 文档另存为
        /// </summary>
        public override bool SaveAs()
        {
            if (!rtfDocument.SaveAs())
            {
                return false;
            }

            // Read after SaveAs returns, so a new path chosen during the save replaces the old
            // title and tooltip.
            this.Title = Path.GetFileName(this.Filename);
            this.ToolTipText = this.Filename;
            
            return true;
        }

        /// <summary>
        /// 保存将选定内容另存为
        /// </summary>
        public bool SaveSeletedText()
        {
            // Returns the control's result unchanged. Unlike Save and SaveAs, the title and
            // tooltip are not touched afterwards.
            return rtfDocument.SaveSelectedText();
        }

        /// <summary>
        /// 文档重命名
        /// </summary>
        public override bool Rename(string NewFilename)
        {
            // NewFilename is passed through as given, with none of the trimming or existence
            // checks that Open applies.
            if (!rtfDocument.Rename(NewFilename))
            {
                return false;
            }

            this.Title = Path.GetFileName(this.Filename);
            this.ToolTipText = this.Filename;

            return true;
        }

        /// <summary>
        /// 打印内容
        /// </summary>
        public override void Print()
        {
            // The print, print preview and print setting calls all go straight to the control,
            // with nothing added here.
            rtfDocument.Print();
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        public override void PrintPreview()
        {
            rtfDocument.PrintPreview();
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        public override void PrintSetting()
        {
            rtfDocument.PrintSetting();
        }

        /// <summary>
        /// 卸载前提示用户并卸载文档
        /// </summary>
        public override bool UnLoad()
        {
            // Starts false, so Cancel, or any result other than Yes or No, keeps the document open
            // and returns false.
            bool isUnload = false;

            //判断是否更改过内容，如果未被修改直接关闭
            if (!rtfDocument.Modified)
            {
                // The control is closed before the form. this.Close() then raises FormClosing,
                // which sees Modified false and calls rtfDocument.Close a second time.
                rtfDocument.Close();
                this.Close();

                return true;
            }

            // The SCloseQuestion text gets the tab label as {0}. After SetModifyState has run,
            // that label carries the marker, for example "a.rtf *".
            DialogResult Result = MessageBox.Show(string.Format(ResourceHelper.GetString("SCloseQuestion"), this.TabText), 
                Application.ProductName, 
                MessageBoxButtons.YesNoCancel, 
                MessageBoxIcon.Question);

            switch (Result)
            {
                case DialogResult.Yes:
                    //当前文档已被修改，询问是否保存
                    rtfDocument.SaveAs(this.Filename);
                    // Closing goes ahead only if Modified is false after the save. If it is still
                    // set, UnLoad returns false and the tab stays open with its changes.
                    isUnload = !(rtfDocument.Modified);
                    break;

                case DialogResult.No:
                    // Modified is cleared before the Close call below because this.Close() raises
                    // FormClosing again, and that handler prompts only while Modified is set.
                    // Without this the user would be asked a second time.
                    rtfDocument.Modified = false;
                    isUnload = true;
                    break;

                case DialogResult.Cancel:
                default:
                    break;
            }

            //关闭文件文档
            if (isUnload)
            {
                rtfDocument.Close();
                // With Modified now false, the FormClosing raised here only closes the control
                // again and does not call UnLoad a second time.
                this.Close();
            }

            // True tells the caller that the tab was closed. FormClosing turns false into a
            // cancelled close.
            return isUnload;
        }

        /// <summary>
        /// 检查所对应文件是否已在磁盘上更改过，如果更改过重新载入
        /// </summary>
        public void ValidateFile()
        {
            // Only the check goes to the control; any reload happens there, and this form's title
            // and state are not refreshed here.
            rtfDocument.ValidateFile();
        }

        /// <summary>
        /// 撤消操作
        /// </summary>
        public void Undo()
        {
            rtfDocument.Undo();
        }

        /// <summary>
        /// 重做操作
        /// </summary>
        public void Redo()
        {
            rtfDocument.Redo();
        }

        /// <summary>
        /// 剪切操作
        /// </summary>
        public void Cut()
        {
            rtfDocument.Cut();
        }

        /// <summary>
        /// 复制操作
        /// </summary>
        public void Copy()
        {
            rtfDocument.Copy();
        }

        /// <summary>
        /// 粘贴操作
        /// </summary>
        public void Paste()
        {
            rtfDocument.Paste();
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        public void Delete()
        {
            rtfDocument.Delete();
        }

        /// <summary>
        /// 清除操作
        /// </summary>
        public void Clear()
        {
            rtfDocument.Clear();
        }

        /// <summary>
        /// 全选操作
        /// </summary>
        public void SelectAll()
        {
            rtfDocument.SelectAll();
        }

        /// <summary>
        /// 插入文本
        /// </summary>
        public void InsertText(string TextInfo)
        {
            // The Insert menu handlers for colour, GUID, date and file name all go through this
            // method.
            rtfDocument.InsertText(TextInfo);
        }

        /// <summary>
        /// 添加文本到末尾处
        /// </summary>
        public void AddText(string TextInfo)
        {
            rtfDocument.AddText(TextInfo);
        }

        /// <summary>
        /// 插入文件(文本文件格式)
        /// </summary>
        public void InsertFile(string Filename)
        {
            // The control gets the path as given. tsmEditInsertFile_Click checks File.Exists
            // before calling this.
            rtfDocument.InsertFile(Filename);
        }

        /// <summary>
        /// 查找对话框
        /// </summary>
        public void ShowFind()
        {
            rtfDocument.ShowFind();
        }

        /// <summary>
        /// 向文档下一处搜索
        /// </summary>
        public void FindNext(string Keyword)
        {
            rtfDocument.FindNext(Keyword);
        }

        /// <summary>
        /// 向文档下一处搜索(执行自身保存的搜索条件)
        /// </summary>
        public void FindNext()
        {
            rtfDocument.FindNext();
        }

        /// <summary>
        /// 向文档上一处搜索(执行自身保存的搜索条件)
        /// </summary>
        public void FindPrevious()
        {
            rtfDocument.FindPrevious();
        }

        /// <summary>
        /// 替换对话框
        /// </summary>
        public void ShowReplace()
        {
            rtfDocument.ShowReplace();
        }

        /// <summary>
        /// 跳转处理
        /// </summary>
        public void Goto()
        {
            rtfDocument.Goto();
        }

        /// <summary>
        /// 跳转到指定行
        /// </summary>
        public void GotoLine(int LineNumber)
        {
            rtfDocument.GotoLine(LineNumber);
        }

        /// <summary>
        /// 跳转到指定行并指定选择区域
        /// </summary>
        public void SetSelected(int LineNumber, int Column, string SelectedText)
        {
            rtfDocument.SetSelected(LineNumber, Column, SelectedText);
        }

        /// <summary>
        /// 设置文档所用字体
        /// </summary>
        public override void SetViewFont()
        {
            // Functions.GetFont gets a font built from the stored name and size as its starting
            // value. The font it returns is then applied.
            Font font = Functions.GetFont(new Font(this.FontName, this.FontSize));

            // FontName and FontSize are synced with the font actually applied, so later size steps
            // start from it.
            rtfDocument.Font = font;
            this.FontName = font.Name;
            this.FontSize = font.Size;
        }

        /// <summary>
        /// 放大文档字体
        /// </summary>
        public override void IncreaseFontSize()
        {
            // There is no upper bound. Each call adds one point, for example 9 to 10.
            Font font = new Font(this.FontName, this.FontSize + 1);

            // The new Font is built from name and size only, so it has the regular style. A bold
            // or italic setting on the control's font is not carried over.
            rtfDocument.Font = font;
            this.FontName = font.Name;
            this.FontSize = font.Size;
        }

        /// <summary>
        /// 缩小文档字体
        /// </summary>
        public override void DecreaseFontSize()
        {
            // No shrinking once the control's font is under 5 points. A font of 4.5 stays as it
            // is.
            if (rtfDocument.Font.Size < 5)
            {
                return;
            }

            // For example, with the control at 5 points this step gives 4, and the guard above
            // then stops any further shrinking.
            Font font = new Font(this.FontName, this.FontSize - 1);

            rtfDocument.Font = font;
            this.FontName = font.Name;
            this.FontSize = font.Size;
        }

        #endregion

        #region 私有方法(内部使用)

        /// <summary>
        /// 初始化字体信息
        /// </summary>
        private void InitFontInfo()
        {
            // Clearing first means a second call does not list any font twice.
            tscmbFont.Items.Clear();

            // Every installed family name is listed, in the order the collection returns them.
            InstalledFontCollection installedFonts = new InstalledFontCollection();
            foreach (FontFamily f in installedFonts.Families)
            {
                tscmbFont.Items.Add(f.Name);
            }
            // Both boxes start as text only, Tahoma and 12. SetSelectionState later replaces them
            // with the font at the selection.
            tscmbFont.Text = "Tahoma";

            tscmbSize.Items.Clear();
            // The sizes are stored as int items. The size handler parses the box's Text, so a
            // listed 12 and a typed "12" go the same way.
            tscmbSize.Items.Add(8);
            tscmbSize.Items.Add(9);
            tscmbSize.Items.Add(10);
            tscmbSize.Items.Add(11);
            tscmbSize.Items.Add(12);
            tscmbSize.Items.Add(14);
            tscmbSize.Items.Add(16);
            tscmbSize.Items.Add(18);
            tscmbSize.Items.Add(20);
            tscmbSize.Items.Add(22);
            tscmbSize.Items.Add(24);
            tscmbSize.Items.Add(26);
            tscmbSize.Items.Add(28);
            tscmbSize.Items.Add(36);
            tscmbSize.Items.Add(48);
            tscmbSize.Items.Add(72);
            tscmbSize.Text = "12";
        }

        /// <summary>
        /// 初始化主菜单文本
        /// </summary>
        private void InitShow()
        {
            // Only ToolStripMenuItem entries are translated. Separators and other items are
            // skipped.
            for (int i = 0; i < msMainMenu.Items.Count; ++i)
            {
                if (msMainMenu.Items[i] is ToolStripMenuItem)
                {
                    InitMenu(msMainMenu.Items[i] as ToolStripMenuItem);
                }
            }
        }

        /// <summary>
        /// 初始化图标
        /// </summary>
        private void InitIcon()
        {
            #region File

            // Each item's image comes from the resources under the key given. These items are this
            // form's own, as opposed to ones the parent window supplies.
            tsmFileSaveSelected.Image = ResourceHelper.LoadBitmap("SaveSelected");
            tsmFileSaveAsFormat.Image = ResourceHelper.LoadBitmap("SaveAsFormat");

            #endregion

            #region Edit

            tsmEditInsertColor.Image = ResourceHelper.LoadBitmap("InsertColor");
            tsmEditInsertGUID.Image = ResourceHelper.LoadBitmap("InsertGUID");
            tsmEditInsertDateTime.Image = ResourceHelper.LoadBitmap("DateTime");
            tsmEditInsertFilename.Image = ResourceHelper.LoadBitmap("CopyFilename");
            tsmEditInsertFile.Image = ResourceHelper.LoadBitmap("InsertFile");

            tsmEditSelectAll.Image = ResourceHelper.LoadBitmap("SelectAll");

            #endregion

            #region Search

            tsmSearchGoTo.Image = ResourceHelper.LoadBitmap("GoTo");

            #endregion

            #region View

            tsmViewWordWrap.Image = ResourceHelper.LoadBitmap("WordWrap");
            tsmViewReadOnly.Image = ResourceHelper.LoadBitmap("ReadOnly");

            #endregion

            #region Context Menu

            tsmEditUndo.Image = ResourceHelper.LoadBitmap("Undo");
            tsmEditRedo.Image = ResourceHelper.LoadBitmap("Redo");
            tsmEditCut.Image = ResourceHelper.LoadBitmap("Cut");
            tsmEditCopy.Image = ResourceHelper.LoadBitmap("Copy");
            tsmEditPaste.Image = ResourceHelper.LoadBitmap("Paste");
            tsmEditDelete.Image = ResourceHelper.LoadBitmap("Delete");
            tsmEditClearAll.Image = ResourceHelper.LoadBitmap("ClearText");
            tsmEditSelectAll.Image = ResourceHelper.LoadBitmap("SelectAll");

            #endregion

            #region ActionToolbar

            // The toolbar buttons use image-only display, so these bitmaps are all they show.
            // Their tooltips are set in InitContextMenu.
            tsbBold.Image = ResourceHelper.LoadBitmap("Bold");
            tsbItalic.Image = ResourceHelper.LoadBitmap("Italic");
            tsbUnderline.Image = ResourceHelper.LoadBitmap("Underline");
            tsbForeColor.Image = ResourceHelper.LoadBitmap("ForeColor");
            tsbBackColor.Image = ResourceHelper.LoadBitmap("BackColor");
            tsbAlignLeft.Image = ResourceHelper.LoadBitmap("AlignLeft");
            tsbAlignCenter.Image = ResourceHelper.LoadBitmap("AlignCenter");
            tsbAlignRight.Image = ResourceHelper.LoadBitmap("AlignRight");
            tsbBullets.Image = ResourceHelper.LoadBitmap("Bullets");
            tsbInsertPicture.Image = ResourceHelper.LoadBitmap("Picture");

            #endregion
        }

        /// <summary>
        /// 初始化菜单
        /// </summary>
        private void InitMenu(ToolStripMenuItem ToolMenu)
        {
            // Null is ignored, so callers can pass the result of an as-cast directly.
            if (ToolMenu == null)
            {
                return;
            }

            // The resource key is the item's Name, so renaming a designer item needs a matching
            // resource string.
            ToolMenu.Text = ResourceHelper.GetString(ToolMenu.Name);
            // Separators and other non-menu items keep their designer text, and only
            // ToolStripMenuItem children are retitled.
            for (int i = 0; i < ToolMenu.DropDownItems.Count; ++i)
            {
                if (ToolMenu.DropDownItems[i] is ToolStripMenuItem)
                {
                    ToolMenu.DropDownItems[i].Text = ResourceHelper.GetString(ToolMenu.DropDownItems[i].Name);
                    // Recurses only into items that have their own drop-down items.
                    if (((ToolMenu.DropDownItems[i] as ToolStripMenuItem).HasDropDownItems))
                    {
                        InitMenu(ToolMenu.DropDownItems[i] as ToolStripMenuItem);
                    }

                }
            }
        }

        /// <summary>
        /// 复制菜单
        /// </summary>
        private void CopyMenu(ToolStripMenuItem SourceMenu, ToolStripMenuItem DestinationMenu)
        {
            // Builds a copy of SourceMenu's tree under DestinationMenu from new items, so the
            // source menu keeps all of its own items.
            if (SourceMenu == null || DestinationMenu == null)
            {
                return;
            }

            DestinationMenu.Image = SourceMenu.Image;
            DestinationMenu.Text = SourceMenu.Text;
            // Only leaf items forward clicks. The copy stores its source item in Tag, and
            // ContextMenu_Click calls PerformClick on that source, so the source's own handler
            // does the work.
            if (!SourceMenu.HasDropDownItems)
            {
                DestinationMenu.Tag = SourceMenu;
                DestinationMenu.Click += new EventHandler(ContextMenu_Click);
            }

            ToolStripMenuItem toolMenu;
            // Image and text are copied once, so later changes to a source item's text or image
            // are not reflected in its copy.
            foreach (ToolStripItem Item in SourceMenu.DropDownItems)
            {
                if (Item is ToolStripMenuItem)
                {
                    toolMenu = new ToolStripMenuItem();
                    CopyMenu((Item as ToolStripMenuItem), toolMenu);
                    DestinationMenu.DropDownItems.Add(toolMenu);
                }
                else if (Item is ToolStripSeparator)
                {
                    // Separators are recreated instead of reused, since a ToolStripItem can belong
                    // to only one owner at a time. Item kinds other than menu items and separators
                    // are dropped.
                    DestinationMenu.DropDownItems.Add(new ToolStripSeparator());
                }
            }
        }

        /// <summary>
        /// 初始化上下菜单
        /// </summary>
        private void InitContextMenu()
        {
            // Context menu items are retitled by their Name, in the same way as the main menu.
            for (int i = 0; i < cmsEditor.Items.Count; ++i)
            {
                if (cmsEditor.Items[i] is ToolStripMenuItem)
                {
                    InitMenu(cmsEditor.Items[i] as ToolStripMenuItem);
                }
            }

            tsmEditSelectAll.Text = ResourceHelper.GetString("tsmEditSelectAll");

            // These tooltips use their own resource keys rather than the button names, unlike the
            // menu item texts.
            tsbBold.ToolTipText = ResourceHelper.GetString("FBoldTooltip");
            tsbItalic.ToolTipText = ResourceHelper.GetString("FItalicTooltip");
            tsbUnderline.ToolTipText = ResourceHelper.GetString("FUnderlineTooltip");
            tsbForeColor.ToolTipText = ResourceHelper.GetString("FForeColorTooltip");
            tsbBackColor.ToolTipText = ResourceHelper.GetString("FBackColorTooltip");
            tsbAlignLeft.ToolTipText = ResourceHelper.GetString("FAlignLeftTooltip");
            tsbAlignCenter.ToolTipText = ResourceHelper.GetString("FAlignCenterTooltip");
            tsbAlignRight.ToolTipText = ResourceHelper.GetString("FAlignRightTooltip");
            tsbBullets.ToolTipText = ResourceHelper.GetString("FBulletsTooltip");
            tsbInsertPicture.ToolTipText = ResourceHelper.GetString("FInsertPictureTooltip");
        }

        /// <summary>
        /// 根据当前文档初始化界面状态
        /// </summary>
        private void SetAllState()
        {
            // Save Selected is enabled only while some text is selected.
            tsmFileSaveSelected.Enabled = (this.SelectedText.Length > 0);
            // Save as Format is enabled whatever the state, since its HTML, PDF and RTF exports
            // all work from the current document.
            tsmFileSaveAsFormat.Enabled = true;

            // Each Insert entry needs a writable document because it adds text to it.
            tsmEditInsertColor.Enabled = (!rtfDocument.ReadOnly);
            tsmEditInsertGUID.Enabled = (!rtfDocument.ReadOnly);
            tsmEditInsertDateTime.Enabled = (!rtfDocument.ReadOnly);
            // Inserting the file name needs both a file name and a writable document.
            tsmEditInsertFilename.Enabled = (!string.IsNullOrEmpty(this.Filename) && !rtfDocument.ReadOnly);
            tsmEditInsertFile.Enabled = (!rtfDocument.ReadOnly);
            tsmEditSelectAll.Enabled = tsmEditSelectAll.Enabled;

            // Go To is disabled for an empty document, whose Lines array has length 0.
            tsmSearchGoTo.Enabled = (rtfDocument.Lines.Length > 0);

            tsmViewWordWrap.Enabled = true;
            tsmViewReadOnly.Enabled = true;

            // The check marks mirror the control's actual flags, so after a tab switch they show
            // this tab's word wrap and read-only settings.
            tsmViewWordWrap.Checked = rtfDocument.WordWrap;
            tsmViewReadOnly.Checked = rtfDocument.ReadOnly;
        }

        /// <summary>
        /// 设置Modified属性之后的UI状态
        /// </summary>
        private void SetModifyState()
        {
            // Called from both the FileNameChanged and the ModifiedChanged handlers, so Save
            // Selected is refreshed on either event.
            tsmFileSaveSelected.Enabled = (this.SelectedText.Length > 0);
            tsmFileSaveAsFormat.Enabled = true;

            //更新标题栏中标记是否被更改
            if (this.Modified)
            {
                // The marker is built from Text, not TabText, so repeated calls never stack stars.
                // For example "a.rtf" becomes "a.rtf *".
                this.TabText = this.Text + " *";
            }
            else
            {
                // Once Modified is cleared, for example after a save, the tab goes back to the
                // plain title with no marker.
                this.TabText = this.Text;
            }
        }

        /// <summary>
        /// 设置选定状态
        /// </summary>
        private void SetSelectionState()
        {
            tsmFileSaveSelected.Enabled = (this.SelectedText.Length > 0);

            // Starts from the control's font. One of the two branches below always replaces it.
            Font font = rtfDocument.Font;
            // SelectionFont is null when the selection mixes fonts. GetFontDetails then supplies
            // the font shown in the toolbar.
            if (rtfDocument.SelectionFont != null)
            {
                font = rtfDocument.SelectionFont;
            }
            else
            {
                font = rtfDocument.GetFontDetails();
            }

            // Any SelectedIndexChanged raised by the two Text assignments finds the flag set and
            // returns early. Showing the selection's font therefore never writes it back to the
            // selection.
            IsSettingSelectionState = true;
            tscmbFont.Text = font.Name;
            // The size is shown with float formatting, for example 9 shows as "9" and 10.5 as
            // "10.5" in a culture that uses a dot.
            tscmbSize.Text = font.Size.ToString();
            IsSettingSelectionState = false;

            // Each style is tested as a flag bit, so Bold|Italic checks both buttons.
            tsbBold.Checked = ((font.Style & FontStyle.Bold) == FontStyle.Bold);
            tsbItalic.Checked = ((font.Style & FontStyle.Italic) == FontStyle.Italic);
            tsbUnderline.Checked = ((font.Style & FontStyle.Underline) == FontStyle.Underline);

            // HorizontalAlignment has only these three members, so exactly one align button ends
            // up checked.
            tsbAlignLeft.Checked = rtfDocument.SelectionAlignment == HorizontalAlignment.Left;
            tsbAlignCenter.Checked = rtfDocument.SelectionAlignment == HorizontalAlignment.Center;
            tsbAlignRight.Checked = rtfDocument.SelectionAlignment == HorizontalAlignment.Right;

            tsbBullets.Checked = rtfDocument.SelectionBullet;
        }

        /// <summary>
        /// 设置ReadOnly属性之后的状态
        /// </summary>
        private void SetReadOnlyState()
        {
            // Same rules as the Insert lines in SetAllState. This method refreshes only these
            // items when read-only is toggled.
            tsmEditInsertColor.Enabled = (!rtfDocument.ReadOnly);
            tsmEditInsertGUID.Enabled = (!rtfDocument.ReadOnly);
            tsmEditInsertDateTime.Enabled = (!rtfDocument.ReadOnly);
            tsmEditInsertFilename.Enabled = (!string.IsNullOrEmpty(this.Filename) && !rtfDocument.ReadOnly);
            tsmEditInsertFile.Enabled = (!rtfDocument.ReadOnly);
        }

        /// <summary>
        /// 设置上下文菜单状态
        /// </summary>
        private void SetContextMenu()
        {
            // Each item reads the matching Can property, which queries the control at the moment
            // the menu opens.
            tsmEditUndo.Enabled = this.CanUndo;
            tsmEditRedo.Enabled = this.CanRedo;

            tsmEditCut.Enabled = this.CanCut;
            tsmEditCopy.Enabled = this.CanCopy;
            tsmEditPaste.Enabled = this.CanPaste;
            tsmEditDelete.Enabled = this.CanDelete;
            tsmEditClearAll.Enabled = this.CanClear;

            tsmEditSelectAll.Enabled = this.CanSelectAll;
        }

        #endregion

        #region 私有事件处理

        private void RTFEditor_Load(object sender, EventArgs e)
        {
            //关闭跨界面访问检查，以方便在梓界面直接访问MDI主窗体
            Control.CheckForIllegalCrossThreadCalls = false;

            // Fills the font and size lists before images, texts and states are set.
            InitFontInfo(); //初始化字体名称和大小下拉表
            InitIcon();     //初始化工具栏中图标
            InitShow();     //初始化主菜单文本
            InitContextMenu(); //初始化上下文菜单及工具栏提示文本
            // This is the first state pass, after the texts and images are in place. Later passes
            // come from Activated and the control's events.
            SetAllState();     //初始化当前窗口状态
        }

        private void RTFEditor_Activated(object sender, EventArgs e)
        {
            // State is recomputed on every activation, so shared menus match this tab after a
            // switch.
            SetAllState(); //窗口状态
        }

        private void RTFEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Focus moves to the editor before the Modified check and any prompt.
            rtfDocument.Focus();

            if (rtfDocument.Modified)
            {
                // Cancels the close whenever UnLoad returns false, that is when the user picked
                // Cancel or the Yes branch left Modified set. UnLoad calls this.Close() itself,
                // and that nested FormClosing sees Modified already false.
                e.Cancel = (!this.UnLoad());
            }
            else
            {
                // An unmodified document only closes the control here, and the form close goes
                // ahead.
                rtfDocument.Close();
            }
        }

        /// <summary>
        /// The factory gets this form and does the save. The item is enabled only while text is
        /// selected, as set by the state methods.
        /// </summary>
        private void tsmFileSaveSelected_Click(object sender, EventArgs e)
        {
            Factory.SaveSelectedText(this);
        }

        private void tsmFileSaveAsFormatHTML_Click(object sender, EventArgs e)
        {
            // The text editor's export writes the HTML: it gets the plain text of the document.
            using (iNotepad.Controls.Editor editor = new iNotepad.Controls.Editor())
            {
                // The temporary editor is disposed by the using block once SaveAs returns, whether
                // or not a file was written.
                editor.Document.Text = this.TextContent;
                editor.SaveAs(DocumentType.HTML);
            }
        }

        private void tsmFileSaveAsFormatPDF_Click(object sender, EventArgs e)
        {
            // Same route as the HTML export, with the PDF type.
            using (iNotepad.Controls.Editor editor = new iNotepad.Controls.Editor())
            {
                editor.Document.Text = this.TextContent;
                editor.SaveAs(DocumentType.PDF);
            }
        }

        private void tsmFileSaveAsFormatRTF_Click(object sender, EventArgs e)
        {
            // The document is rich text already, so this is its own Save As (.rtf).
            Factory.SaveAs(this);
        }

        private void tsmEditInsertColor_Click(object sender, EventArgs e)
        {
            Color color = Functions.GetColor();

            // An Empty colour inserts nothing. Otherwise ToHtml gives a name for known colours,
            // for example Color.Red gives "Red", and "#RRGGBB" for others, for example
            // FromArgb(255, 0, 0) gives "#FF0000".
            if (!color.Equals(Color.Empty))
            {
                this.InsertText(ColorTranslator.ToHtml(color));
            }
        }

        private void tsmEditInsertGUID_Click(object sender, EventArgs e)
        {
            // AutoInfo is shown as a dialog listing candidate strings, and the using block
            // disposes it after it closes.
            using (AutoInfo info = new AutoInfo())
            {
                info.Title = ResourceHelper.GetString("FGUID");
                info.Tip = ResourceHelper.GetString("FGUIDTitle");

                Guid guid = Guid.NewGuid();
                // "N" is 32 hex digits. "D" adds hyphens in the 8-4-4-4-12 form, "B" wraps that in
                // braces and "P" wraps it in parentheses. All four come from the same GUID.
                info.AddInfo(guid.ToString("N"));
                info.AddInfo(guid.ToString("D"));
                info.AddInfo(guid.ToString("B"));
                info.AddInfo(guid.ToString("P"));

                // Only OK inserts anything. The chosen entry's text goes through InsertText.
                if (info.ShowDialog() == DialogResult.OK)
                {
                    this.InsertText(info.SelectedInfoText);
                }
            }
        }

        private void tsmEditInsertDateTime_Click(object sender, EventArgs e)
        {
            using (AutoInfo info = new AutoInfo())
            {
                info.Title = ResourceHelper.GetString("FDateTime");
                info.Tip = ResourceHelper.GetString("FDateTimeTitle");

                //添加自定义事件
                info.AllowAddNew = true;
                // Lets the user add a custom entry to the list. An empty string from the prompt
                // adds nothing.
                info.NewButtonClick += new EventHandler(btnNewDateTime_Click);

                // The text of each entry follows the current culture. DateTime.Now is read for
                // every line, so entries can differ if the clock ticks between calls. "u" keeps
                // local time in sortable form, while "U" converts to UTC.
                info.AddInfo(DateTime.Now.ToString("d"));
                info.AddInfo(DateTime.Now.ToString("D"));
                info.AddInfo(DateTime.Now.ToString("f"));
                info.AddInfo(DateTime.Now.ToString("F"));
                info.AddInfo(DateTime.Now.ToString("g"));
                info.AddInfo(DateTime.Now.ToString("G"));
                info.AddInfo(DateTime.Now.ToString("t"));
                info.AddInfo(DateTime.Now.ToString("T"));
                info.AddInfo(DateTime.Now.ToString("u"));
                info.AddInfo(DateTime.Now.ToString("U"));
                // These are custom patterns. "tt" alone gives the AM/PM designator, and "tt h:mm"
                // puts it before a 12-hour time, for example "PM 3:05" in an English culture at
                // 15:05.
                info.AddInfo(DateTime.Now.ToString("tt"));
                info.AddInfo(DateTime.Now.ToString("tt h:mm"));
                info.AddInfo(DateTime.Now.ToString("tt h:mm:ss"));
                // "dddd" gives the full weekday name in the current culture.
                info.AddInfo(DateTime.Now.ToString("dddd"));
                // Gives the offset from UTC as hours and minutes, for example "+08:00".
                info.AddInfo(DateTime.Now.ToString("zzzz"));

                if (info.ShowDialog() == DialogResult.OK)
                {
                    this.InsertText(info.SelectedInfoText);
                }
            }
        }

        private void btnNewDateTime_Click(object sender, EventArgs e)
        {
            // Functions.GetSomeString(true) supplies the entry text.
            string s = Functions.GetSomeString(true);
            if (!string.IsNullOrEmpty(s))
            {
                (((sender as Button).FindForm()) as AutoInfo).AddInfo(s);
            }
        }

        private void tsmEditInsertFilename_Click(object sender, EventArgs e)
        {
            // A document with no file name, or one whose file is gone from disk, inserts nothing.
            if (File.Exists(this.Filename))
            {
                // Inserts the full path, not just the file name part.
                this.InsertText(this.Filename);
            }
        }

        private void tsmEditInsertFile_Click(object sender, EventArgs e)
        {
            string filename = Functions.GetOpenFilename();

            // Only a path that exists on disk is inserted. A cancelled dialog therefore does
            // nothing.
            if (File.Exists(filename))
            {
                this.InsertFile(filename);
            }
        }

        private void tsmEditDelete_Click(object sender, EventArgs e)
        {
            this.Delete();
        }

        private void tsmEditClearAll_Click(object sender, EventArgs e)
        {
            rtfDocument.Clear();
        }

        private void tsmEditDeleteFile_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.Filename))
            {
                // A document that was never saved has no file on disk to delete.
                return;
            }

            //彻底删除磁盘上已打开的文件需要先去掉只读和存档属性并关闭当前文件
            try
            {
                // The path is copied before UnLoad so it is still at hand for the attribute change
                // and the delete.
                string file = this.Filename;

                // UnLoad runs before the delete, so the document is closed first. If the user
                // cancels the prompt, the file on disk is kept.
                if (this.UnLoad())
                {
                    // Setting Normal clears the read-only attribute, which would otherwise make
                    // File.Delete fail.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
            }
            catch (Exception exp)
            {
                // Any failure from the attribute change or the delete is only shown as a message.
                // By then the document may already be closed.
                Functions.ShowMessageInfo(exp.Message);
            }
        }

        private void tsmEditSelectAll_Click(object sender, EventArgs e)
        {
            this.SelectAll();
        }

        private void tsmEditSelectFile_Click(object sender, EventArgs e)
        {
            // An unsaved document has no path, so Explorer is not started.
            if (!string.IsNullOrEmpty(this.Filename))
            {
                // "/Select," makes Explorer open the containing folder with this file highlighted.
                System.Diagnostics.Process.Start("Explorer.exe", "/Select," + this.Filename);
            }
        }

        private void tsmSearchGoTo_Click(object sender, EventArgs e)
        {
            // Same call as the public Goto method.
            rtfDocument.Goto();
        }

        private void tsmViewWordWrap_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked before Click is raised, so this reads the
            // new state. The same holds for the read-only, bold, italic, underline and bullet
            // handlers.
            rtfDocument.WordWrap = tsmViewWordWrap.Checked;
        }

        private void tsmViewReadOnly_Click(object sender, EventArgs e)
        {
            rtfDocument.ReadOnly = tsmViewReadOnly.Checked;
            // The tab's own menus are updated first, then the MDI parent is told so its shared
            // menus match the new read-only state.
            this.SetReadOnlyState();

            //由子窗体触发主窗口的更改
            if (this.MdiParent != null)
            {
                (this.MdiParent as frmMain).SetReadOnlyState();
            }
        }

        private void cmsEditor_Opening(object sender, CancelEventArgs e)
        {
            // Refreshed on each opening because undo, redo and selection change constantly.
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
        /// Handles clicks from items built by CopyMenu. A sender that is not a menu item, or that
        /// has nothing in Tag, is ignored.
        /// </summary>
        private void ContextMenu_Click(object sender, EventArgs e)
        {
            if (sender == null || !(sender is ToolStripMenuItem) || (sender as ToolStripMenuItem).Tag == null)
            {
                return;
            }

            ToolStripMenuItem menu = (sender as ToolStripMenuItem).Tag as ToolStripMenuItem;
            if (menu != null)
            {
                // PerformClick raises the source item's Click, so its own handler runs as though
                // that item had been clicked.
                menu.PerformClick();
            }
        }

        private void tscmbFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A blank or all-space font name is ignored, as is the name shown for a selection.
            if (IsSettingSelectionState || tscmbFont.Text.Trim().Length <= 0)
            {
                return;
            }

            // The trimmed name is passed on, for example " Arial " becomes "Arial".
            rtfDocument.ChangeFont(tscmbFont.Text.Trim());
        }

        private void tscmbSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            float fontSize = 0;

            // Blank text, the size shown for a selection, or text that does not parse as a float,
            // such as "12pt", leaves the font unchanged.
            if (IsSettingSelectionState || tscmbSize.Text.Trim().Length <= 0 || !float.TryParse(tscmbSize.Text.Trim(), out fontSize))
            {
                return;
            }
            // Sizes of 1 or less are ignored, so "1" or "0.5" change nothing, while "1.5" is
            // applied.
            if (fontSize <= 1)
            {
                return;
            }

            // The parsed value is passed unchanged, for example "10.5" gives 10.5, and it need not
            // be one of the listed sizes.
            rtfDocument.ChangeFontSize(fontSize);
        }

        private void tsbBold_Click(object sender, EventArgs e)
        {
            // Only the Bold flag and its new on or off state are passed. How it combines with the
            // selection's other styles is left to ChangeFontStyle.
            rtfDocument.ChangeFontStyle(FontStyle.Bold, tsbBold.Checked);
        }

        private void tsbItalic_Click(object sender, EventArgs e)
        {
            rtfDocument.ChangeFontStyle(FontStyle.Italic, tsbItalic.Checked);
        }

        private void tsbUnderline_Click(object sender, EventArgs e)
        {
            rtfDocument.ChangeFontStyle(FontStyle.Underline, tsbUnderline.Checked);
        }

        private void tsbForeColor_Click(object sender, EventArgs e)
        {
            // The current selection colour is passed to the picker as its starting value.
            Color color = Functions.GetColor(rtfDocument.SelectionColor);

            // A returned colour equal to the current one applies nothing, so the selection is not
            // re-formatted.
            if (color != rtfDocument.SelectionColor)
            {
                rtfDocument.ChangeFontColor(color);
            }
        }

        private void tsbBackColor_Click(object sender, EventArgs e)
        {
            Color color = Functions.GetColor(rtfDocument.SelectionBackColor);

            if (color != rtfDocument.SelectionBackColor)
            {
                rtfDocument.ChangeFontBackColor(color);
            }
        }

        private void tsbAlignLeft_Click(object sender, EventArgs e)
        {
            // The align buttons do not use CheckOnClick, so each handler sets all three buttons
            // itself to keep exactly one checked.
            tsbAlignLeft.Checked = true;
            tsbAlignCenter.Checked = false;
            tsbAlignRight.Checked = false;

            // The control receives the new alignment only after the three buttons have been set.
            rtfDocument.SelectionAlignment = HorizontalAlignment.Left;
        }

        private void tsbAlignCenter_Click(object sender, EventArgs e)
        {
            tsbAlignLeft.Checked = false;
            tsbAlignCenter.Checked = true;
            tsbAlignRight.Checked = false;

            rtfDocument.SelectionAlignment = HorizontalAlignment.Center;
        }

        private void tsbAlignRight_Click(object sender, EventArgs e)
        {
            tsbAlignLeft.Checked = false;
            tsbAlignCenter.Checked = false;
            tsbAlignRight.Checked = true;

            rtfDocument.SelectionAlignment = HorizontalAlignment.Right;
        }
        
        private void tsbBullets_Click(object sender, EventArgs e)
        {
            rtfDocument.SelectionBullet = tsbBullets.Checked;
        }

        private void tsbInsertPicture_Click(object sender, EventArgs e)
        {
            // The filter is the description, then "|", then the ";"-separated patterns.
            string filter = "All Picture Files (*.bmp;*.jpg;*.gif;*.png)|*.bmp;*.jpg;*.gif;*.png";
            string filename = Functions.GetOpenFilename(filter);
            // An empty path inserts no picture.
            if (!string.IsNullOrEmpty(filename))
            {
                // The path is passed without the File.Exists check used by Insert File.
                rtfDocument.InsertPicture(filename);
            }
        }

        /// <summary>
        /// Raised by the control when its file name changes. The title is refreshed only when there
        /// is a name to show.
        /// </summary>
        private void rtfEditor_FileNameChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.Filename))
            {
                //文档另存回会修改Title属性
                this.Title = Path.GetFileName(this.Filename);
                this.ToolTipText = this.Filename;
            }

            // Runs after the title update, so the tab gets the new name plus the marker if the
            // document is still modified.
            this.SetModifyState();
            // Subscribers receive the inner rtfDocument control as sender, not this form. The same
            // applies to the other two events.
            if (EditorFileSaved != null)
            {
                EditorFileSaved(rtfDocument, e);
            }
        }

        private void rtfEditor_ModifiedChanged(object sender, EventArgs e)
        {
            // The tab marker is updated before outside listeners are told, so they see the current
            // tab text.
            this.SetModifyState();
            if (EditorModifiedChanged != null)
            {
                EditorModifiedChanged(rtfDocument, e);
            }
        }

        private void rtfEditor_SelectionChange(object sender, EventArgs e)
        {
            // The toolbar is refreshed before outside listeners are told of the selection change.
            this.SetSelectionState();
            if (EditorSelectionChanged != null)
            {
                EditorSelectionChanged(rtfDocument, e);
            }
        }

        private void rtfEditor_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // An empty link text opens nothing.
            if (!(string.IsNullOrEmpty(e.LinkText)))
            {
                // Factory.NewBrowser gets the link text as the address, with an empty string and
                // true as its other two arguments.
                Factory.NewBrowser(e.LinkText, string.Empty, true);
            }
        }

        #endregion

        #region 公共事件

        /// <summary>
        /// These events are raised with the inner editor control as sender.
        /// </summary>
        public event EventHandler EditorModifiedChanged;

        /// <summary>
        /// Raised after SetSelectionState has refreshed the toolbar and Save Selected.
        /// </summary>
        public event EventHandler EditorSelectionChanged;

        /// <summary>
        /// Raised from the FileNameChanged handler after title, tooltip and tab text are updated,
        /// so listeners can read the new name.
        /// </summary>
        public event EventHandler EditorFileSaved;

        #endregion

        #region 窗体设计器生成的代码

        /// <summary>
        /// Holds designer components that need disposal, here the context menu, which is created
        /// with this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposing the container releases the context menu, and base.Dispose releases the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and wires all handlers used above. The hidden menu strip's top
        /// items use MatchOnly, and the read-only, word wrap, Save Selected and Save as Format
        /// items use Insert with a MergeIndex for merging into the parent's menus. rtfDocument
        /// starts in Tahoma 9 with word wrap off and uses cmsEditor as its context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsmSearchGoTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmViewReadOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWordWrap = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditInsertColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditInsertGUID = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditInsertDateTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditInsertFilename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditInsertBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditInsertFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEdit = new System.Windows.Forms.ToolStripMenuItem();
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
            this.tsmEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveAsFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveAsFormatHTML = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveAsFormatPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveAsFormatRTF = new System.Windows.Forms.ToolStripMenuItem();
            this.msMainMenu = new System.Windows.Forms.MenuStrip();
            this.tsmSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRTFActions = new System.Windows.Forms.ToolStrip();
            this.tscmbFont = new System.Windows.Forms.ToolStripComboBox();
            this.tscmbSize = new System.Windows.Forms.ToolStripComboBox();
            this.tsbBold = new System.Windows.Forms.ToolStripButton();
            this.tsbItalic = new System.Windows.Forms.ToolStripButton();
            this.tsbUnderline = new System.Windows.Forms.ToolStripButton();
            this.tsbForeColor = new System.Windows.Forms.ToolStripButton();
            this.tsbBackColor = new System.Windows.Forms.ToolStripButton();
            this.tssBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAlignLeft = new System.Windows.Forms.ToolStripButton();
            this.tsbAlignCenter = new System.Windows.Forms.ToolStripButton();
            this.tsbAlignRight = new System.Windows.Forms.ToolStripButton();
            this.tsbBullets = new System.Windows.Forms.ToolStripButton();
            this.tsbInsertPicture = new System.Windows.Forms.ToolStripButton();
            this.tssBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.rtfDocument = new iNotepad.Controls.RTFEditor();
            this.cmsEditor.SuspendLayout();
            this.msMainMenu.SuspendLayout();
            this.tsRTFActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsmSearchGoTo
            // 
            this.tsmSearchGoTo.Name = "tsmSearchGoTo";
            this.tsmSearchGoTo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
            this.tsmSearchGoTo.Size = new System.Drawing.Size(158, 22);
            this.tsmSearchGoTo.Text = "&Go To";
            this.tsmSearchGoTo.Click += new System.EventHandler(this.tsmSearchGoTo_Click);
            // 
            // tsmView
            // 
            this.tsmView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmViewBlank0,
            this.tsmViewReadOnly,
            this.tsmViewWordWrap});
            this.tsmView.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.tsmView.Name = "tsmView";
            this.tsmView.Size = new System.Drawing.Size(47, 21);
            this.tsmView.Text = "&View";
            // 
            // tsmViewBlank0
            // 
            this.tsmViewBlank0.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tsmViewBlank0.MergeIndex = 10;
            this.tsmViewBlank0.Name = "tsmViewBlank0";
            this.tsmViewBlank0.Size = new System.Drawing.Size(191, 6);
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
            this.tsmViewWordWrap.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control)));
            this.tsmViewWordWrap.Size = new System.Drawing.Size(194, 22);
            this.tsmViewWordWrap.Text = "Word W&rap";
            this.tsmViewWordWrap.Click += new System.EventHandler(this.tsmViewWordWrap_Click);
            // 
            // tsmSearchBlank2
            // 
            this.tsmSearchBlank2.Name = "tsmSearchBlank2";
            this.tsmSearchBlank2.Size = new System.Drawing.Size(155, 6);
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
            // tsmEdit
            // 
            this.tsmEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEditInsert});
            this.tsmEdit.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.tsmEdit.Name = "tsmEdit";
            this.tsmEdit.Size = new System.Drawing.Size(42, 21);
            this.tsmEdit.Text = "&Edit";
            // 
            // tsmEditCut
            // 
            this.tsmEditCut.Name = "tsmEditCut";
            this.tsmEditCut.Size = new System.Drawing.Size(128, 22);
            this.tsmEditCut.Text = "Cu&t";
            this.tsmEditCut.Click += new System.EventHandler(this.tsmEditCut_Click);
            // 
            // tsmBlank0
            // 
            this.tsmBlank0.Name = "tsmBlank0";
            this.tsmBlank0.Size = new System.Drawing.Size(125, 6);
            // 
            // tsmEditPaste
            // 
            this.tsmEditPaste.Name = "tsmEditPaste";
            this.tsmEditPaste.Size = new System.Drawing.Size(128, 22);
            this.tsmEditPaste.Text = "&Paste";
            this.tsmEditPaste.Click += new System.EventHandler(this.tsmEditPaste_Click);
            // 
            // tsmEditCopy
            // 
            this.tsmEditCopy.Name = "tsmEditCopy";
            this.tsmEditCopy.Size = new System.Drawing.Size(128, 22);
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
            this.tsmEditSelectAll});
            this.cmsEditor.Name = "cmsEditor";
            this.cmsEditor.Size = new System.Drawing.Size(129, 220);
            this.cmsEditor.Opening += new System.ComponentModel.CancelEventHandler(this.cmsEditor_Opening);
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
            // tsmEditDelete
            // 
            this.tsmEditDelete.Name = "tsmEditDelete";
            this.tsmEditDelete.Size = new System.Drawing.Size(128, 22);
            this.tsmEditDelete.Text = "&Delete";
            this.tsmEditDelete.Click += new System.EventHandler(this.tsmEditDelete_Click);
            // 
            // tsmBlank1
            // 
            this.tsmBlank1.Name = "tsmBlank1";
            this.tsmBlank1.Size = new System.Drawing.Size(125, 6);
            // 
            // tsmEditClearAll
            // 
            this.tsmEditClearAll.Name = "tsmEditClearAll";
            this.tsmEditClearAll.Size = new System.Drawing.Size(128, 22);
            this.tsmEditClearAll.Text = "Cl&ear All";
            this.tsmEditClearAll.Click += new System.EventHandler(this.tsmEditClearAll_Click);
            // 
            // tsmEditSelectAll
            // 
            this.tsmEditSelectAll.Name = "tsmEditSelectAll";
            this.tsmEditSelectAll.Size = new System.Drawing.Size(128, 22);
            this.tsmEditSelectAll.Text = "Select &All";
            this.tsmEditSelectAll.Click += new System.EventHandler(this.tsmEditSelectAll_Click);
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
            this.tsmFileSaveSelected.Size = new System.Drawing.Size(156, 22);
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
            this.tsmFileSaveAsFormat.Size = new System.Drawing.Size(156, 22);
            this.tsmFileSaveAsFormat.Text = "Save as Format";
            // 
            // tsmFileSaveAsFormatHTML
            // 
            this.tsmFileSaveAsFormatHTML.Name = "tsmFileSaveAsFormatHTML";
            this.tsmFileSaveAsFormatHTML.Size = new System.Drawing.Size(110, 22);
            this.tsmFileSaveAsFormatHTML.Text = "&HTML";
            this.tsmFileSaveAsFormatHTML.Click += new System.EventHandler(this.tsmFileSaveAsFormatHTML_Click);
            // 
            // tsmFileSaveAsFormatPDF
            // 
            this.tsmFileSaveAsFormatPDF.Name = "tsmFileSaveAsFormatPDF";
            this.tsmFileSaveAsFormatPDF.Size = new System.Drawing.Size(110, 22);
            this.tsmFileSaveAsFormatPDF.Text = "&PDF";
            this.tsmFileSaveAsFormatPDF.Click += new System.EventHandler(this.tsmFileSaveAsFormatPDF_Click);
            // 
            // tsmFileSaveAsFormatRTF
            // 
            this.tsmFileSaveAsFormatRTF.Name = "tsmFileSaveAsFormatRTF";
            this.tsmFileSaveAsFormatRTF.Size = new System.Drawing.Size(110, 22);
            this.tsmFileSaveAsFormatRTF.Text = "&RTF";
            this.tsmFileSaveAsFormatRTF.Click += new System.EventHandler(this.tsmFileSaveAsFormatRTF_Click);
            // 
            // msMainMenu
            // 
            this.msMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFile,
            this.tsmEdit,
            this.tsmSearch,
            this.tsmView});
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
            this.tsmSearchGoTo});
            this.tsmSearch.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.tsmSearch.Name = "tsmSearch";
            this.tsmSearch.Size = new System.Drawing.Size(59, 21);
            this.tsmSearch.Text = "&Search";
            // 
            // tsRTFActions
            // 
            this.tsRTFActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscmbFont,
            this.tscmbSize,
            this.tsbBold,
            this.tsbItalic,
            this.tsbUnderline,
            this.tsbForeColor,
            this.tsbBackColor,
            this.tssBlank0,
            this.tsbAlignLeft,
            this.tsbAlignCenter,
            this.tsbAlignRight,
            this.tsbBullets,
            this.tssBlank1,
            this.tsbInsertPicture});
            this.tsRTFActions.Location = new System.Drawing.Point(0, 0);
            this.tsRTFActions.Name = "tsRTFActions";
            this.tsRTFActions.Size = new System.Drawing.Size(603, 25);
            this.tsRTFActions.TabIndex = 6;
            // 
            // tscmbFont
            // 
            this.tscmbFont.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tscmbFont.Name = "tscmbFont";
            this.tscmbFont.Size = new System.Drawing.Size(121, 25);
            this.tscmbFont.SelectedIndexChanged += new System.EventHandler(this.tscmbFont_SelectedIndexChanged);
            // 
            // tscmbSize
            // 
            this.tscmbSize.DropDownWidth = 50;
            this.tscmbSize.Name = "tscmbSize";
            this.tscmbSize.Size = new System.Drawing.Size(75, 25);
            this.tscmbSize.SelectedIndexChanged += new System.EventHandler(this.tscmbSize_SelectedIndexChanged);
            // 
            // tsbBold
            // 
            this.tsbBold.CheckOnClick = true;
            this.tsbBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBold.Name = "tsbBold";
            this.tsbBold.Size = new System.Drawing.Size(23, 22);
            this.tsbBold.Click += new System.EventHandler(this.tsbBold_Click);
            // 
            // tsbItalic
            // 
            this.tsbItalic.CheckOnClick = true;
            this.tsbItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbItalic.Name = "tsbItalic";
            this.tsbItalic.Size = new System.Drawing.Size(23, 22);
            this.tsbItalic.Click += new System.EventHandler(this.tsbItalic_Click);
            // 
            // tsbUnderline
            // 
            this.tsbUnderline.CheckOnClick = true;
            this.tsbUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUnderline.Name = "tsbUnderline";
            this.tsbUnderline.Size = new System.Drawing.Size(23, 22);
            this.tsbUnderline.Click += new System.EventHandler(this.tsbUnderline_Click);
            // 
            // tsbForeColor
            // 
            this.tsbForeColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbForeColor.Name = "tsbForeColor";
            this.tsbForeColor.Size = new System.Drawing.Size(23, 22);
            this.tsbForeColor.Click += new System.EventHandler(this.tsbForeColor_Click);
            // 
            // tsbBackColor
            // 
            this.tsbBackColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBackColor.Name = "tsbBackColor";
            this.tsbBackColor.Size = new System.Drawing.Size(23, 22);
            this.tsbBackColor.Click += new System.EventHandler(this.tsbBackColor_Click);
            // 
            // tssBlank0
            // 
            this.tssBlank0.Name = "tssBlank0";
            this.tssBlank0.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAlignLeft
            // 
            this.tsbAlignLeft.Checked = true;
            this.tsbAlignLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAlignLeft.Name = "tsbAlignLeft";
            this.tsbAlignLeft.Size = new System.Drawing.Size(23, 22);
            this.tsbAlignLeft.Click += new System.EventHandler(this.tsbAlignLeft_Click);
            // 
            // tsbAlignCenter
            // 
            this.tsbAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAlignCenter.Name = "tsbAlignCenter";
            this.tsbAlignCenter.Size = new System.Drawing.Size(23, 22);
            this.tsbAlignCenter.Click += new System.EventHandler(this.tsbAlignCenter_Click);
            // 
            // tsbAlignRight
            // 
            this.tsbAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAlignRight.Name = "tsbAlignRight";
            this.tsbAlignRight.Size = new System.Drawing.Size(23, 22);
            this.tsbAlignRight.Click += new System.EventHandler(this.tsbAlignRight_Click);
            // 
            // tsbBullets
            // 
            this.tsbBullets.CheckOnClick = true;
            this.tsbBullets.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBullets.Name = "tsbBullets";
            this.tsbBullets.Size = new System.Drawing.Size(23, 22);
            this.tsbBullets.Click += new System.EventHandler(this.tsbBullets_Click);
            // 
            // tsbInsertPicture
            // 
            this.tsbInsertPicture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInsertPicture.Name = "tsbInsertPicture";
            this.tsbInsertPicture.Size = new System.Drawing.Size(23, 22);
            this.tsbInsertPicture.Click += new System.EventHandler(this.tsbInsertPicture_Click);
            // 
            // tssBlank1
            // 
            this.tssBlank1.Name = "tssBlank1";
            this.tssBlank1.Size = new System.Drawing.Size(6, 25);
            // 
            // rtfDocument
            // 
            this.rtfDocument.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfDocument.ContextMenuStrip = this.cmsEditor;
            this.rtfDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfDocument.Filename = "";
            this.rtfDocument.Font = new System.Drawing.Font("Tahoma", 9F);
            this.rtfDocument.Location = new System.Drawing.Point(0, 25);
            this.rtfDocument.Name = "rtfDocument";
            this.rtfDocument.Size = new System.Drawing.Size(603, 360);
            this.rtfDocument.TabIndex = 5;
            this.rtfDocument.Text = "";
            this.rtfDocument.Title = null;
            this.rtfDocument.WordWrap = false;
            this.rtfDocument.SelectionChanged += new System.EventHandler(this.rtfEditor_SelectionChange);
            this.rtfDocument.ModifiedChanged += new System.EventHandler(this.rtfEditor_ModifiedChanged);
            this.rtfDocument.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtfEditor_LinkClicked);
            this.rtfDocument.FileNameChanged += new System.EventHandler(this.rtfEditor_FileNameChanged);
            // 
            // RTFEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 385);
            this.Controls.Add(this.rtfDocument);
            this.Controls.Add(this.tsRTFActions);
            this.Controls.Add(this.msMainMenu);
            this.Name = "RTFEditor";
            this.Activated += new System.EventHandler(this.RTFEditor_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RTFEditor_FormClosing);
            this.Load += new System.EventHandler(this.RTFEditor_Load);
            this.cmsEditor.ResumeLayout(false);
            this.msMainMenu.ResumeLayout(false);
            this.msMainMenu.PerformLayout();
            this.tsRTFActions.ResumeLayout(false);
            this.tsRTFActions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStripMenuItem tsmSearchGoTo;
        private System.Windows.Forms.ToolStripMenuItem tsmView;
        private System.Windows.Forms.ToolStripSeparator tsmViewBlank0;
        /// <summary>
        /// CheckOnClick item, so its Click handler reads the already toggled Checked value.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsmViewReadOnly;
        private System.Windows.Forms.ToolStripMenuItem tsmViewWordWrap;
        private System.Windows.Forms.ToolStripSeparator tsmSearchBlank2;
        private System.Windows.Forms.ToolStripMenuItem tsmEditInsertColor;
        private System.Windows.Forms.ToolStripMenuItem tsmEditInsert;
        private System.Windows.Forms.ToolStripMenuItem tsmEditInsertGUID;
        private System.Windows.Forms.ToolStripMenuItem tsmEditInsertDateTime;
        private System.Windows.Forms.ToolStripMenuItem tsmEditInsertFilename;
        private System.Windows.Forms.ToolStripSeparator tsmEditInsertBlank0;
        private System.Windows.Forms.ToolStripMenuItem tsmEditInsertFile;
        private System.Windows.Forms.ToolStripMenuItem tsmEdit;
        /// <summary>
        /// Lives in the context menu cmsEditor, not in the main menu strip.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsmEditSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsmEditCut;
        private System.Windows.Forms.ToolStripSeparator tsmBlank0;
        private System.Windows.Forms.ToolStripMenuItem tsmEditPaste;
        private System.Windows.Forms.ToolStripMenuItem tsmEditCopy;
        /// <summary>
        /// Attached to rtfDocument as its context menu. Its Opening handler refreshes the enabled
        /// states.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsEditor;
        private System.Windows.Forms.ToolStripMenuItem tsmEditUndo;
        private System.Windows.Forms.ToolStripMenuItem tsmEditRedo;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDelete;
        private System.Windows.Forms.ToolStripSeparator tsmBlank1;
        private System.Windows.Forms.ToolStripMenuItem tsmEditClearAll;
        private System.Windows.Forms.ToolStripMenuItem tsmFile;
        private System.Windows.Forms.ToolStripMenuItem tsmFileSaveSelected;
        private System.Windows.Forms.ToolStripMenuItem tsmFileSaveAsFormat;
        private System.Windows.Forms.ToolStripMenuItem tsmFileSaveAsFormatHTML;
        private System.Windows.Forms.ToolStripMenuItem tsmFileSaveAsFormatPDF;
        private System.Windows.Forms.ToolStripMenuItem tsmFileSaveAsFormatRTF;
        /// <summary>
        /// Hidden at run time. Its items carry the merge actions that place them in the parent's
        /// menus.
        /// </summary>
        private System.Windows.Forms.MenuStrip msMainMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmSearch;
        private System.Windows.Forms.ToolStrip tsRTFActions;
        /// <summary>
        /// Filled by InitFontInfo. Its handler ignores changes while IsSettingSelectionState is
        /// set.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox tscmbFont;
        private System.Windows.Forms.ToolStripComboBox tscmbSize;
        private System.Windows.Forms.ToolStripButton tsbBold;
        private System.Windows.Forms.ToolStripButton tsbItalic;
        private System.Windows.Forms.ToolStripButton tsbUnderline;
        private System.Windows.Forms.ToolStripButton tsbForeColor;
        private System.Windows.Forms.ToolStripButton tsbBackColor;
        private System.Windows.Forms.ToolStripSeparator tssBlank0;
        /// <summary>
        /// Starts checked in the designer, matching the left alignment of an empty document.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbAlignLeft;
        private System.Windows.Forms.ToolStripButton tsbAlignCenter;
        private System.Windows.Forms.ToolStripButton tsbAlignRight;
        /// <summary>
        /// CheckOnClick button whose new Checked value becomes the selection's bullet setting.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbBullets;
        private System.Windows.Forms.ToolStripButton tsbInsertPicture;
        private System.Windows.Forms.ToolStripSeparator tssBlank1;
        /// <summary>
        /// The editing control itself. Every public operation on this form forwards to it.
        /// </summary>
        private iNotepad.Controls.RTFEditor rtfDocument;

        #endregion
    }
}
