using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using AlreRel;

using iNotepad.Common;
using iNotepad.Setting;

namespace iNotepad.Controls
{
    /// <summary>
    /// 富文本编辑器（RTFEditor.cs）
    /// </summary>
    public class RTFEditor: RichTextBox
    {
        #region 字段
        /// <summary>
        /// Twips per hundredth of an inch: 1440 twips per inch divided by 100. PrintPageEventArgs
        /// bounds are in hundredths, so a 100-unit margin becomes 1440 twips.
        /// </summary>
        private const double anInch = 14.4;

        /// <summary>
        /// 当前文件路径
        /// </summary>
        private string filename;
        /// <summary>
        /// 当前标题
        /// </summary>
        private string title;

        /// <summary>
        /// Shared by Print, PrintPreview and PrintSetting, so the printer and page settings chosen
        /// in one dialog carry over to the others.
        /// </summary>
        private PrintDocument PrintDocument;

        /// <summary>
        /// 上次查找的关键字
        /// </summary>
        private string LastFindWhat;

        /// <summary>
        /// 当前编辑文件的MD5
        /// </summary>
        private string FileMD5;

        /// <summary>
        /// 当前是否已弹出消息
        /// </summary>
        private bool HasMessage;
        #endregion

        #region PrintRTF
        //Convert the unit used by the .NET framework (1/100 inch)
        //and the unit used by Win32 API calls (twips 1/1440 inch)
        private const int WM_USER = 0x0400;
        /// <summary>
        /// Asks the rich edit control to lay out or render a character range on a device context.
        /// </summary>
        private const int EM_FORMATRANGE = WM_USER + 57;

        /// <summary>
        /// Field order and sequential layout must match the Win32 RECT, because the struct is
        /// copied byte for byte into unmanaged memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        // Win32 CHARRANGE tells the range of characters in a rich edit control.
        [StructLayout(LayoutKind.Sequential)]
        private struct CHARRANGE
        {
            public int cpMin; // First character of range (0 for start of doc)
            public int cpMax; // Last character of range (-1 for end of doc)
        }

        // Win32 FORMATRANGE tells a rich edit control what range to draw,
        // what page size and margins to use, and what device to measure
        // and render for (printer metafile or screen).
        [StructLayout(LayoutKind.Sequential)]
        private struct FORMATRANGE
        {
            public IntPtr hdc; // Actual DC to draw on
            public IntPtr hdcTarget; // Target DC for determining text formatting
            public RECT rc; // Region of the DC to draw to (in twips)
            public RECT rcPage; // Region of the whole DC (page size) (in twips)
            public CHARRANGE chrg; // Range of text to draw (see earlier declaration)
        }

        /// <summary>
        /// Typed with IntPtr parameters so that lParam can carry a pointer to a marshalled
        /// FORMATRANGE.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage
            (IntPtr hWnd,
             int msg,
             IntPtr wp,
             IntPtr lp);
        #endregion
        #region 初始化函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public RTFEditor()
        {
            base.ShortcutsEnabled = true;
            this.WordWrap = false;

            this.filename = string.Empty;
            this.LastFindWhat = string.Empty;
            this.FileMD5 = string.Empty;
            this.HasMessage = false;
            this.CheckPrint = 0;
            // The print handlers are attached once here. CheckPrint carries the next character to
            // print from one page to the next.
            this.PrintDocument = new PrintDocument();
            this.PrintDocument.BeginPrint += new PrintEventHandler(this.PrintDocument_BeginPrint);
            this.PrintDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);

            this.InitSetting();
        }
        #endregion

        #region 成员属性
        /// <summary>
        /// 获取或设置当前编辑文本路径
        /// </summary>
        public string Filename
        {
            get { return this.filename; }
            set
            {
                this.filename = value;
                // Assigning a path hashes the file on disk right away, and that hash is the
                // baseline ValidateFile compares against. Set it only once the file holds the
                // content being edited.
                this.Editor_FileNameChanged(this, new EventArgs());
                if (this.FileNameChanged != null)
                {
                    this.FileNameChanged(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// 文件名改变(打开、保存或重命名之后)
        /// </summary>
        public event EventHandler FileNameChanged;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get
            {
                // A file name that exists on disk always wins over the stored title.
                if (!string.IsNullOrEmpty(this.Filename) && File.Exists(this.Filename))
                {
                    return Path.GetFileName(this.Filename);
                }

                return this.title;
            }
            set
            {
                // Null or empty values are ignored, so the previous title stays.
                if (!string.IsNullOrEmpty(value))
                {
                    this.title = value.Trim();
                }
            }
        }
        /// <summary>
        /// 是否可以删除
        /// </summary>
        public bool CanDelete
        {
            get { return !this.ReadOnly; }
        }
        /// <summary>
        /// 是否可以清空
        /// </summary>
        public bool CanClear
        {
            get { return !this.ReadOnly; }
        }
        /// <summary>
        /// 是否可以全选
        /// </summary>
        public bool CanSelectAll
        {
            get { return true; }
        }

        /// <summary>
        /// 获取当前字符所在列
        /// </summary>
        public int CurrentColumn
        {
            get { return CursorPosition.Column(this, SelectionStart); }
        }
        /// <summary>
        /// 获取当前字符所在行
        /// </summary>
        public int CurrentLine
        {
            get
            {
                return CursorPosition.Line(this, SelectionStart);
            }
        }
        /// <summary>
        /// 当前字符所在位置
        /// </summary>
        public int CurrentPosition
        {
            get { return base.SelectionStart; }
        }
        /// <summary>
        /// 选择的文本最后一个字符的位置
        /// </summary>
        public int SelectionEnd
        {
            get { return base.SelectionStart + base.SelectionLength; }
        }

        /// <summary>
        /// 是否检测URL
        /// </summary>
        [DefaultValue(false)]
        public bool DetectUrls
        {
            get { return base.DetectUrls; }
            set { base.DetectUrls = value; }
        }
        #endregion

        #region 成员方法
        /// <summary>
        /// 打开文本
        /// </summary>
        /// <param name="Filename">文件名</param>
        /// <returns>成功返回True</returns>
        public bool Open(string Filename)
        {
            if (string.IsNullOrEmpty(Filename))
            {
                return false;
            }

            if (!File.Exists(Filename))
            {
                return false;
            }

            // Only rich text is accepted here, and LoadFile throws if the file is not valid RTF.
            // The control gets its window first: Mono drops the formatting of text loaded before.
            IntPtr handle = this.Handle;
            this.LoadFile(Filename.Trim(), RichTextBoxStreamType.RichText);
            this.Filename = Filename.Trim();
            return true;
        }
        /// <summary>
        /// 保存文件
        /// </summary>
        public bool Save()
        {
            if (string.IsNullOrEmpty(this.Filename))
            {
                // With no path yet, the user is asked for one. Cancelling the dialog returns
                // false.
                return this.SaveAs();
            }

            return this.SaveAs(this.Filename);
        }
        /// <summary>
        /// 另存为文件
        /// </summary>
        public bool SaveAs()
        {
            string Filter = "RTF Files (*.rtf)|*.rtf";
            string NewFilename = Functions.GetSaveFilename(Filter, this.Filename);
            if (string.IsNullOrEmpty(NewFilename))
            {
                return false;
            }

            return this.SaveAs(NewFilename);
        }
        /// <summary>
        /// 另存为文件
        /// </summary>
        /// <param name="NewFilename">文件名</param>
        public bool SaveAs(string NewFilename)
        {
            if (string.IsNullOrEmpty(NewFilename))
            {
                // An empty name falls back to the save dialog rather than failing.
                return this.SaveAs();
            }

            this.SaveFile(NewFilename.Trim(), RichTextBoxStreamType.RichText);
            this.Filename = NewFilename.Trim();
            this.Modified = false;
            return true;
        }
        /// <summary>
        /// 保存选择的内容
        /// </summary>
        public bool SaveSelectedText()
        {
            string Filter = "RTF Files (*.rtf)|*.rtf";
            string Filename = Functions.GetSaveFilename(Filter);
            if (string.IsNullOrEmpty(Filename))
            {
                return false;
            }

            // Only the RTF of the selection is written. The editor's file name and hash stay as
            // they are.
            File.WriteAllText(Filename, SelectedRtf);
            return true;
        }
        /// <summary>
        /// 对文件重命名，这样可以保证，以前打开的窗口依然可以工作
        /// </summary>
        /// <param name="NewFilename">新文件名</param>
        public bool Rename(string NewFilename)
        {
            if (string.IsNullOrEmpty(NewFilename))
            {
                return false;
            }

            // The new name is placed in the current file's folder, so NewFilename is taken as a
            // bare file name.
            string newName = Path.GetDirectoryName(this.Filename) + Path.DirectorySeparatorChar + NewFilename.Trim();
            if (File.Exists(newName))
            {
                Functions.ShowMessageInfo(string.Format(ResourceHelper.GetString("SFileExists"), newName));
                return false;
            }

            string oldName = this.Filename;
            // The old file is deleted only after the new one has been written, so a failed save
            // never loses the original.
            if (this.SaveAs(newName))
            {
                // Clears read-only and other attributes that would make File.Delete fail.
                File.SetAttributes(oldName, FileAttributes.Normal);
                File.Delete(oldName);
                return true;
            }

            return false;
        }
        /// <summary>
        /// 关闭文件
        /// </summary>
        public bool Close()
        {
            // Forgets the baseline hash that was taken when Filename was last set.
            this.FileMD5 = string.Empty;
            return true;
        }
        /// <summary>
        /// 验证文件
        /// </summary>
        public void ValidateFile()
        {
            // HasMessage stops a second prompt from opening while one is shown or after the user
            // cancelled one. Only the OK paths below reset it.
            if (string.IsNullOrEmpty(this.Filename) || this.HasMessage)
            {
                return;
            }

            if (!File.Exists(this.Filename))
            {
                this.HasMessage = true;
                if (MessageBox.Show(string.Format(ResourceHelper.GetString("SFileDeleted"), this.Filename), Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The direct cast throws if the editor sits on any other form type. The
                    // editor's state is cleared before the window closes.
                    iNotepad.Forms.Document.Window w = (iNotepad.Forms.Document.Window)this.FindForm();
                    if (w != null)
                    {
                        this.HasMessage = false;
                        this.Close();
                        w.Close();
                        return;
                    }
                }
            }
            else
            {
                // The hashes are compared case-insensitively, so upper- and lower-case hex digests
                // match.
                string currentMD5 = DTHasher.GetMD5Hash(this.Filename);
                if (string.Compare(this.FileMD5, currentMD5, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    this.HasMessage = true;
                    if (MessageBox.Show(string.Format(ResourceHelper.GetString("SFileChanged"), this.Filename), Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        try
                        {
                            this.HasMessage = false;
                            // If the reload fails, the exception is swallowed, HasMessage is
                            // already false and the old hash stays, so the next call prompts
                            // again.
                            this.LoadFile(this.Filename);
                            this.FileMD5 = currentMD5;
                            return;
                        }
                        catch { }
                    }
                }
            }
        }
        #endregion


        #region 打印
        /// <summary>
        /// Index of the next character to print. It is reset in BeginPrint and advanced by each
        /// PrintPage.
        /// </summary>
        private int CheckPrint;
        /// <summary>
        /// Renders characters charFrom up to charTo into the page's margin rectangle. It returns
        /// the index of the first character that did not fit, which becomes charFrom for the next
        /// page.
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            RECT rectToPrint;
            rectToPrint.Top = (int)(e.MarginBounds.Top * anInch);
            rectToPrint.Bottom = (int)(e.MarginBounds.Bottom * anInch);
            rectToPrint.Left = (int)(e.MarginBounds.Left * anInch);
            rectToPrint.Right = (int)(e.MarginBounds.Right * anInch);

            RECT rectPage;
            rectPage.Top = (int)(e.PageBounds.Top * anInch);
            rectPage.Bottom = (int)(e.PageBounds.Bottom * anInch);
            rectPage.Left = (int)(e.PageBounds.Left * anInch);
            rectPage.Right = (int)(e.PageBounds.Right * anInch);

            // The HDC must be released before the Graphics object is used again.
            IntPtr hdc = e.Graphics.GetHdc();

            FORMATRANGE fmtRange;
            fmtRange.chrg.cpMax = charTo;
            fmtRange.chrg.cpMin = charFrom;
            fmtRange.hdc = hdc;
            // Using the printer DC as the target makes line breaks follow printer metrics rather
            // than screen metrics.
            fmtRange.hdcTarget = hdc;
            fmtRange.rc = rectToPrint;
            fmtRange.rcPage = rectPage;

            IntPtr res = IntPtr.Zero;
            IntPtr wparam = IntPtr.Zero;
            // A non-zero wParam makes the control draw. Zero would only measure.
            wparam = new IntPtr(1);

            IntPtr lparam = IntPtr.Zero;
            // The message needs a pointer, so the struct is copied into unmanaged memory and freed
            // once the synchronous SendMessage returns.
            lparam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRange));
            Marshal.StructureToPtr(fmtRange, lparam, false);

            res = SendMessage(this.Handle, EM_FORMATRANGE, wparam, lparam);

            Marshal.FreeCoTaskMem(lparam);
            e.Graphics.ReleaseHdc(hdc);

            return res.ToInt32();
        }
        public void Print()
        {
            using (PrintDialog pd = new PrintDialog())
            {
                // Binding the dialog to the shared document stores the chosen printer in its
                // settings.
                pd.Document = this.PrintDocument;
                if (pd.ShowDialog() == DialogResult.OK)
                {
                    this.PrintDocument.Print();
                }
            }
        }
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Each print or preview run starts again at the first character. Without this reset a
            // run would start where the previous one stopped.
            this.CheckPrint = 0;
        }
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Example: for a 5000-character text whose first page fits 1800 characters, the call
            // returns 1800 and a second page starts there.
            this.CheckPrint = this.Print(this.CheckPrint, this.TextLength, e);
            if (this.CheckPrint < this.TextLength)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }
        public void PrintPreview()
        {
            if (this.PrintDocument == null)
            {
                this.PrintDocument = new PrintDocument();
                this.PrintDocument.BeginPrint += new PrintEventHandler(this.PrintDocument_BeginPrint);
                this.PrintDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            }
            using (PrintPreviewDialog pd = new PrintPreviewDialog())
            {
                pd.Document = this.PrintDocument;
                pd.ShowDialog();
            }
        }
        public void PrintSetting()
        {
            if (this.PrintDocument == null)
            {
                this.PrintDocument = new PrintDocument();
                this.PrintDocument.BeginPrint += new PrintEventHandler(this.PrintDocument_BeginPrint);
                this.PrintDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            }
            using (PageSetupDialog pd = new PageSetupDialog())
            {
                pd.Document = this.PrintDocument;
                // Margins chosen here end up in MarginBounds, which Print converts to twips.
                pd.ShowDialog();
            }
        }
        #endregion


        #region 插入文本
        /// <summary>
        /// 删除文本
        /// </summary>
        public void Delete()
        {
            // With nothing selected the character after the caret goes, as with the Delete key.
            if (this.SelectionLength == 0 && this.SelectionStart < this.TextLength)
                this.SelectionLength = 1;
            this.SelectedText = string.Empty;
        }
        /// <summary>
        /// 插入指定文本
        /// </summary>
        /// <param name="TextInfo">文本</param>
        public void InsertText(string TextInfo)
        {
            if (string.IsNullOrEmpty(TextInfo))
            {
                return;
            }
            // Setting SelectedText replaces any selection and leaves the caret after the inserted
            // text. Clearing SelectionLength keeps nothing selected. Empty text is ignored above
            // so that a selection is not deleted.
            this.SelectedText = TextInfo;
            this.SelectionLength = 0;
        }
        /// <summary>
        /// 追加指定文本
        /// </summary>
        /// <param name="TextInfo">文本</param>
        public void AddText(string TextInfo)
        {
            this.AppendText(TextInfo);
        }
        /// <summary>
        /// 插入文件
        /// </summary>
        /// <param name="Filename">文件名</param>
        public void InsertFile(string Filename)
        {
            // The file is read with the system ANSI code page and inserted as plain text in place
            // of the selection.
            this.InsertText(File.ReadAllText(Filename, Encoding.Default));
        }
        /// <summary>
        /// 插入图片
        /// </summary>
        /// <param name="Filename">文件名</param>
        public void InsertPicture(string Filename)
        {
            if (string.IsNullOrEmpty(Filename) || !File.Exists(Filename))
            {
                return;
            }

            // Read from memory, so the file is not held open; the image stays with the clipboard.
            Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(Filename)));
            // RichTextBox has no direct image insert, so the image goes through the clipboard.
            // This replaces whatever the user had copied.
            Clipboard.SetDataObject(img);

            DataFormats.Format fmt = DataFormats.GetFormat(DataFormats.Bitmap);
            if (this.CanPaste(fmt))
            {
                this.Paste(fmt);
            }
        }
        /// <summary>
        /// 插入表格
        /// </summary>
        /// <param name="RowCount">行数</param>
        /// <param name="ColumnCount">列数</param>
        public void InsertTable(int RowCount, int ColumnCount)
        {
            if (RowCount <= 0 || ColumnCount <= 0)
            {
                return;
            }
        }
        /// <summary>
        /// 插入对象
        /// </summary>
        public void InsertObject()
        {

        }
        #endregion


        #region 查找
        /// <summary>
        /// 查找
        /// </summary>
        public void ShowFind()
        {
            this.FindNext(Functions.GetSomeString(this.LastFindWhat));
        }
        /// <summary>
        /// 查找下一个
        /// </summary>
        public void FindNext()
        {
            this.FindNext(this.LastFindWhat);
        }
        /// <summary>
        /// 查找下一个
        /// </summary>
        /// <param name="Keyword">关键字</param>
        public void FindNext(string Keyword)
        {
            if (string.IsNullOrEmpty(Keyword))
            {
                return;
            }

            // Case is ignored, so changing only the case keeps the current search position.
            if (string.Compare(Keyword, this.LastFindWhat, StringComparison.OrdinalIgnoreCase) != 0)
            {
                this.LastFindWhat = Keyword;
                // A new keyword moves the search back to the start of the text.
                this.SelectionStart = 0;
                this.SelectionLength = 0;
            }

            // The search goes on from the current hit, and round to the start after the last one.
            int index = this.Find(Keyword, this.SelectionStart + this.SelectionLength, RichTextBoxFinds.None);
            if (index < 0)
                index = this.Find(Keyword);
            // The hit is selected here too, since Mono's Find does not select it.
            if (index >= 0)
                this.Select(index, Keyword.Length);
        }
        /// <summary>
        /// 查找上一个
        /// </summary>
        public void FindPrevious()
        {
            if (string.IsNullOrEmpty(this.LastFindWhat))
            {
                return;
            }

            // The search goes back from the current hit, and round to the end before the first one.
            int index = this.Find(this.LastFindWhat, 0, this.SelectionStart, RichTextBoxFinds.Reverse);
            if (index < 0)
                index = this.Find(this.LastFindWhat, 0, -1, RichTextBoxFinds.Reverse);
            if (index >= 0)
                this.Select(index, this.LastFindWhat.Length);
        }
        /// <summary>
        /// 替换
        /// </summary>
        public void ShowReplace()
        {
            // Asks for the word to find, then for its replacement, and replaces every hit.
            string Keyword = Functions.GetSomeString(this.LastFindWhat);
            if (string.IsNullOrEmpty(Keyword))
            {
                return;
            }
            string Replacement = Functions.GetSomeString();
            this.LastFindWhat = Keyword;
            for (int index = this.Find(Keyword); index >= 0; index = this.Find(Keyword, index + Replacement.Length, RichTextBoxFinds.None))
            {
                this.Select(index, Keyword.Length);
                this.SelectedText = Replacement;
            }
        }
        #endregion


        #region 定位
        /// <summary>
        /// 定位
        /// </summary>
        public void Goto()
        {
            // The line asked for counts from 1.
            int LineNumber;
            if (int.TryParse(Functions.GetSomeString((this.GetLineFromCharIndex(this.SelectionStart) + 1).ToString()), out LineNumber))
            {
                this.GotoLine(LineNumber - 1);
            }
        }
        /// <summary>
        /// 根据行号定位
        /// </summary>
        /// <param name="LineNumber">行号</param>
        public void GotoLine(int LineNumber)
        {
            int index = this.GetFirstCharIndexFromLine(Math.Max(0, Math.Min(LineNumber, this.Lines.Length - 1)));
            this.Select(Math.Max(0, index), 0);
            this.ScrollToCaret();
        }
        public void SetSelected(int LineNumber, int Column, string SelectedText)
        {
            this.SelectionStart = this.GetFirstCharIndexFromLine(LineNumber) + Column;
            this.SelectionLength = SelectedText.Length;
        }
        #endregion


        #region 外观
        /// <summary>
        /// 设置行间距
        /// </summary>
        public void SetLineSpacing(double LineSpacing)
        {
            
        }
        #endregion


        #region 修改选择的文本
        /// <summary>
        /// Sets the font family on the selection while each character keeps its own size and style.
        /// </summary>
        public void ChangeFont(string fontFamily)
        {
            // Get the currently selected text details
            int selStart = this.SelectionStart;
            // With at most one selected character the font is uniform, so the font is changed
            // directly below. If SelectionFont is null anyway, the per-character path is used.
            int selLength = this.SelectionLength;
            // Find the cursor position in text array
            int charPos = 0;

            // If the cursor position and the length of the selection are both < 1 then
            //  1. the cursor is placed somewhere in the text i.e. no contiguous selection
            //  2. the cursor is at the beginning without a selection
            // or
            //  3. the cursor is at the end without a selection
            if ((selLength <= 1) && (this.SelectionFont != null))
            {
                // Change the font family
                this.SelectionFont = new Font(fontFamily, this.SelectionFont.Size, this.SelectionFont.Style);
                return;
            }



            // Create a temporary RTF box since selected .rtf appears no to be properly formatted
            // so appending it to another directly causes problems
            System.Windows.Forms.RichTextBox temp = new System.Windows.Forms.RichTextBox();
            // SelectionFont is null when the selection mixes fonts, so one font cannot be read and
            // set for the whole range. The selection is copied into a scratch box, where charPos 0
            // is its first character, and changed one character at a time.
            temp.Rtf = this.SelectedRtf;

            // Loop through each char in the text
            for (int i = 0; i < selLength; i++)
            {
                // Select the char at the given position
                temp.Select(charPos + i, 1);                // Change the font family
                // Only the family is replaced. Size and style come from this character.
                temp.SelectionFont = new Font(fontFamily, temp.SelectionFont.Size, temp.SelectionFont.Style);
            }

            // Select all the text previously selected before font changes
            temp.Select(charPos, selLength);
            // Modify the currently selected text
            this.SelectedRtf = temp.SelectedRtf;
            temp.Dispose();

            // Replacing SelectedRtf moves the selection, so the original range is selected again.
            this.Select(selStart, selLength);
        }
        
        /// <summary>
        /// 设置粗体，斜体，下划线，删除线
        /// </summary>
        /// <param name="style"></param>
        /// <param name="add"></param>
        public void ChangeFontStyle(FontStyle style, bool add)
        {
            // Only single flags are accepted. A combined value such as Bold | Italic throws.
            if (style != FontStyle.Bold && style != FontStyle.Italic &&
                style != FontStyle.Strikeout && style != FontStyle.Underline)
            {
                throw new InvalidProgramException("Invalid style parameter to ChangeFontStyle");
            }

            // Get the currently selected text details
            int selStart = this.SelectionStart;
            int selLength = this.SelectionLength;

            // Find the cursor position in text array
            int charPos = 0;

            // If the cursor position and the length of the selection are both < 1 then
            //  1. the cursor is placed somewhere in the text i.e. no contiguous selection
            //  2. the cursor is at the beginning without a selection
            // or
            //  3. the cursor is at the end without a selection
            if ((selLength <= 1) && (this.SelectionFont != null))
            {
                // Example: removing Italic from Bold | Italic leaves Bold, and adding Bold to
                // Italic gives Bold | Italic.
                if (add)
                {
                    // Append the style to existing style e.g. adding Italic to Bold
                    this.SelectionFont = new Font(this.SelectionFont, this.SelectionFont.Style | style);
                }
                else
                {
                    // Mask out the required style 
                    this.SelectionFont = new Font(this.SelectionFont,
                        this.SelectionFont.Style & ~style);
                }
                return;
            }



            // Create a temporary RTF box since selected .rtf appears no to be properly formatted
            // so appending it to another directly causes problems
            System.Windows.Forms.RichTextBox temp = new System.Windows.Forms.RichTextBox();
            // Same per-character approach as ChangeFont, so the other style flags and the font of
            // each character survive.
            temp.Rtf = this.SelectedRtf;

            // Loop through each char in the text
            for (int i = 0; i < selLength; i++)
            {
                // Select the char at the given position
                temp.Select(charPos + i, 1);

                // Change the font style
                if (add)
                {
                    // Append the style to existing style e.g. adding Italic to Bold
                    temp.SelectionFont = new Font(temp.SelectionFont,
                        temp.SelectionFont.Style | style);
                }
                else
                {
                    // Mask out the required style 
                    temp.SelectionFont = new Font(temp.SelectionFont,
                        temp.SelectionFont.Style & ~style);
                }
            }

            // Select all the text previously selected before font changes
            temp.Select(charPos, selLength);
            // Modify the currently selected text
            this.SelectedRtf = temp.SelectedRtf;

            this.Select(selStart, selLength);
        }
        
        public void ChangeFontSize(float  fontSize)
        {
            // The Font constructor rejects sizes of zero or less, so the check fails early with a
            // clear message.
            if (fontSize <= 0)
            {
                throw new InvalidProgramException("Invalid font size parameter to ChangeFontSize");
            }

            // Get the currently selected text details
            int selStart = this.SelectionStart;
            int selLength = this.SelectionLength;
            // Find the cursor position in text array
            int charPos = 0;

            // If the cursor position and the length of the selection are both < 1 then
            //  1. the cursor is placed somewhere in the text i.e. no contiguous selection
            //  2. the cursor is at the beginning without a selection
            // or
            //  3. the cursor is at the end without a selection
            if ((selLength <= 1) && (this.SelectionFont != null))
            {
                this.SelectionFont = new Font(this.SelectionFont.FontFamily, fontSize, this.SelectionFont.Style);
                return;
            }



            // Create a temporary RTF box since selected .rtf appears no to be properly formatted
            // so appending it to another directly causes problems
            System.Windows.Forms.RichTextBox temp = new System.Windows.Forms.RichTextBox();
            // Each character keeps its own family and style. Only the size changes.
            temp.Rtf = this.SelectedRtf;

            // Loop through each char in the text
            for (int i = 0; i < selLength; i++)
            {
                // Select the char at the given position
                temp.Select(charPos + i, 1);

                // Change the font size
                temp.SelectionFont = new Font(temp.SelectionFont.FontFamily, fontSize, temp.SelectionFont.Style);
            }

            // Select all the text previously selected before font changes
            temp.Select(charPos, selLength);
            // Modify the currently selected text
            this.SelectedRtf = temp.SelectedRtf;

            this.Select(selStart, selLength);
        }
        
        /// <summary>
        /// Colour is applied per character, as with the font changes. The short path still requires
        /// a non-null SelectionFont.
        /// </summary>
        public void ChangeFontColor(Color newColor)
        {
            int selStart = this.SelectionStart;
            int selLength = this.SelectionLength; int charPos = 0;
            if ((selLength <= 1) && (this.SelectionFont != null))
            {
                this.SelectionColor = newColor;
                return;
            }

            
            System.Windows.Forms.RichTextBox temp = new System.Windows.Forms.RichTextBox();
            temp.Rtf = this.SelectedRtf;
            for (int i = 0; i < selLength; i++)
            {
                temp.Select(charPos + i, 1);
                temp.SelectionColor = newColor;
            }
            temp.Select(charPos, selLength);
            this.SelectedRtf = temp.SelectedRtf;
            this.Select(selStart, selLength);
        }
        
        public void ChangeFontBackColor(Color newColor)
        {
            int selStart = this.SelectionStart;
            int selLength = this.SelectionLength;
            int charPos = 0;
            if ((selLength <= 1) && (this.SelectionFont != null))
            {
                this.SelectionBackColor = newColor;
                return;
            }

            System.Windows.Forms.RichTextBox temp = new System.Windows.Forms.RichTextBox();
            temp.Rtf = this.SelectedRtf;
            for (int i = 0; i < selLength; i++)
            {
                temp.Select(charPos + i, 1);
                temp.SelectionBackColor = newColor;
            }
            temp.Select(charPos, selLength);
            this.SelectedRtf = temp.SelectedRtf;
            this.Select(selStart, selLength);
        }
        
        /// <summary>
        /// With at most one character, the selection's font is returned, or the control's font if
        /// that is null. Otherwise a new Font is built from the formatting shared by every selected
        /// character.
        /// </summary>
        public Font GetFontDetails()
        {
            int selStart = this.SelectionStart;
            int selLength = this.SelectionLength;
            int charPos = 0;
            if (selLength <= 1)
            {
                if (this.SelectionFont != null)
                {
                    return this.SelectionFont;
                }

                return this.Font;
            }

            System.Windows.Forms.RichTextBox temp = new System.Windows.Forms.RichTextBox();
            temp.Rtf = this.SelectedRtf;
            // Starts with all four flags and ANDs in each character's style, so only styles
            // present on every character remain. Example: Bold followed by Bold | Italic gives
            // Bold.
            FontStyle fs = FontStyle.Bold | FontStyle.Italic
                | FontStyle.Underline | FontStyle.Strikeout;
            temp.Select(charPos, 1);

            string currentFontFamily = temp.SelectionFont.Name;
            float currentFontSize = temp.SelectionFont.Size;

            fs &= temp.SelectionFont.Style;
            int i;
            for (i = 1; i < selLength; i++)
            {
                temp.Select(charPos + i, 1);
                fs &= temp.SelectionFont.Style;
                if (currentFontFamily != temp.SelectionFont.FontFamily.Name)
                {
                    currentFontFamily = "";
                }

                if (currentFontSize != temp.SelectionFont.Size)
                {
                    currentFontSize = 0;
                }
            }

            // A family or size that differs anywhere in the selection was cleared above. It falls
            // back here to the scratch box's font.
            if (currentFontFamily == "")
            {
                // temp.Font is the scratch box's default font, not this editor's Font.
                currentFontFamily = temp.Font.FontFamily.Name;
            }

            if (currentFontSize == 0)
            {
                currentFontSize = temp.Font.Size;
            }

            Font newFontDetails = new Font(currentFontFamily, currentFontSize, fs);
            temp.Dispose();
            return newFontDetails;
        }
        #endregion


        /// <summary>
        /// 初始化设置
        /// </summary>
        private void InitSetting()
        {
            AppConfig cfg = new AppConfig();
            // Tahoma at 9 points is passed as the default for when the configuration holds no
            // editor font.
            this.Font = new Font(cfg.GetValue("EditorFontName", "Tahoma"), cfg.GetValue("EditorFontSize", 9f));
        }
        /// <summary>
        /// 是否是图像文件
        /// </summary>
        /// <param name="Filename">文件名</param>
        private bool IsImageFile(string Filename)
        {
            if (string.IsNullOrEmpty(Filename) || !File.Exists(Filename))
            {
                return false;
            }

            // The appended semicolon makes only whole extensions match. ".jp" becomes ".jp;",
            // which is not found, whereas ".jp" alone would match inside ".jpe".
            return (".bmp;.jpe;.jpg;.jpeg;.gif;.png;.ico;.tif;.tiff;.wmf;.jfif;".IndexOf(Path.GetExtension(Filename).ToLower() + ";") >= 0);
        }
        #region 文档事件处理方法
        private void Editor_FileNameChanged(object sender, EventArgs e)
        {
            // While a change prompt is open, the baseline hash is left untouched.
            if (!string.IsNullOrEmpty(this.Filename) && File.Exists(this.Filename) && !this.HasMessage)
            {
                this.FileMD5 = DTHasher.GetMD5Hash(this.Filename);
            }
        }
        #endregion
    }
}
