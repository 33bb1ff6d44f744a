/*
 * Runs a text search over every file under a folder whose name matches a pattern, and reports each
 * hit to listeners instead of showing results itself. One window is kept in a static field and
 * reused: the static Show methods create it on first use and bring it forward afterwards. Clicking
 * Find checks the inputs and raises FindStart. It then builds a TextFinder from the option boxes
 * and runs it through Search over the list from GetFiles; Search raises TextFound per hit. Last,
 * FindFinished carries the total. Search, NewInfo and GetFiles are internal statics, so the tree
 * search and folder replace windows reuse them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using iNotepad.Common;

namespace iNotepad.FindReplace
{
    /// <summary>
    /// 在文件中查找: searches the files of a folder and its subfolders that match a pattern
    /// </summary>
    public class FindInFiles : System.Windows.Forms.Form
    {
        #region 字段
        /// <summary>
        /// 唯一实例
        /// </summary>
        private static FindInFiles Instance;

        /// <summary>
        /// 组件容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblFindWhat;
        private System.Windows.Forms.TextBox txtFindWhat;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.Label lblPattern;
        private System.Windows.Forms.TextBox txtPattern;
        private System.Windows.Forms.CheckBox ckbMatchCase;
        private System.Windows.Forms.CheckBox ckbMatchWholeWord;
        private System.Windows.Forms.CheckBox ckbRegularExpressions;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnClose;
        #endregion

        /// <summary>
        /// Public, but the static methods below keep a single shared window in Instance; a form
        /// built here directly is not tracked by them.
        /// </summary>
        public FindInFiles()
        {
            InitializeComponent();
        }

        #region 单实例
        /// <summary>
        /// 窗口是否已经创建
        /// </summary>
        public static bool IsCreated
        {
            // Checking IsDisposed as well as null means a window that was closed for good, not
            // just hidden, is replaced by a fresh one on the next call.
            get { return Instance != null && !Instance.IsDisposed; }
        }

        /// <summary>
        /// 创建窗口（不显示）
        /// </summary>
        public static FindInFiles CreateSingleInstance(Form Owner)
        {
            // Owner is applied only when a new window is built; later calls with another Owner get
            // the existing window with its first owner.
            if (!IsCreated)
            {
                Instance = new FindInFiles();
                Instance.Owner = Owner;
            }
            return Instance;
        }

        /// <summary>
        /// 显示窗口
        /// </summary>
        public static FindInFiles ShowSingleInstance(Form Owner)
        {
            // Show on a window that is already visible changes nothing, so Activate is what brings
            // it to the front on repeated calls.
            FindInFiles find = CreateSingleInstance(Owner);
            find.Show();
            find.Activate();
            return find;
        }

        /// <summary>
        /// 显示窗口，并设置文件类型和查找目录
        /// </summary>
        public static FindInFiles ShowSingleInstance(Form Owner, string Pattern, string Folder)
        {
            FindInFiles find = CreateSingleInstance(Owner);
            // The boxes are filled before the other overload shows the window, so it appears with
            // the new pattern and folder; both calls to CreateSingleInstance return the same
            // instance.
            find.txtPattern.Text = Pattern;
            find.txtFolder.Text = Folder;
            return ShowSingleInstance(Owner);
        }
        #endregion

        #region 事件
        /// <summary>
        /// FindStart and FindFinished carry a formatted message string, TextFound carries one
        /// FindTextInfo per hit; none is raised when it has no handlers.
        /// </summary>
        public event InfoEventHandler FindStart;
        public event InfoEventHandler TextFound;
        public event InfoEventHandler FindFinished;
        #endregion

        #region 查找
        /// <summary>
        /// Runs Finder over each file and raises Found with a FindTextInfo for every hit: Row and
        /// Column where the hit starts, the whole line as Text and the matched text as Keyword.
        /// A file that cannot be read is logged and skipped.
        /// </summary>
        /// <returns>The number of hits</returns>
        internal static int Search(object Sender, IEnumerable<string> Files, TextFinder Finder, InfoEventHandler Found)
        {
            // Hits are counted even while Found has no handlers, so the returned total never
            // depends on listeners.
            int count = 0;
            foreach (string file in Files)
            {
                try
                {
                    // One Finder serves all files; assigning Filename points it at the next file
                    // before that file's Find loop runs.
                    Finder.Filename = file;
                }
                catch (Exception ex)
                {
                    LogManager.WriteLog(ex.Message);
                    continue;
                }
                // Each true result is one hit; the loop ends when Find returns false for this
                // file.
                while (Finder.Find())
                {
                    count++;
                    if (Found != null)
                    {
                        // The start column is Column minus MatchLength, so Finder.Column is taken
                        // as the position just past the match: Column 9 with MatchLength 4 reports
                        // a hit starting at 5.
                        Found(Sender, new InfoEventArgs(NewInfo(Finder, Finder.Column - Finder.MatchLength, Finder.MatchLength)));
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Describes Length characters from Column on the finder's current row
        /// </summary>
        internal static FindTextInfo NewInfo(TextFinder Finder, int Column, int Length)
        {
            FindTextInfo info = new FindTextInfo();
            info.Filename = Finder.Filename;
            info.Row = Finder.Row;
            info.Column = Column;
            // Row indexes Lines directly, so Text is the full line of the hit as the finder holds
            // it at this moment.
            info.Text = Finder.Lines[Finder.Row];
            // The length is clamped to what is left of the line: for Text "hello world" (11
            // characters), Column 6 and Length 10 give Min(10, 5) = 5 and Keyword "world".
            info.Keyword = info.Text.Substring(Column, Math.Min(Length, info.Text.Length - Column));
            return info;
        }

        /// <summary>
        /// The files of Folder and its subfolders that match Pattern (*.* when empty)
        /// </summary>
        internal static string[] GetFiles(string Folder, string Pattern)
        {
            // A blank or all-space pattern falls back to *.*, and "  *.txt " is trimmed to
            // "*.txt".
            string pattern = Pattern.Trim().Length > 0 ? Pattern.Trim() : "*.*";
            // AllDirectories makes the listing include every subfolder, not only Folder itself.
            return Directory.GetFiles(Folder, pattern, SearchOption.AllDirectories);
        }

        private TextFinder NewFinder()
        {
            TextFinder finder = new TextFinder();
            // A fresh finder is built on each click from the current box values, so changed
            // options apply from the next search.
            finder.FindWhat = this.txtFindWhat.Text;
            finder.MatchCase = this.ckbMatchCase.Checked;
            finder.MatchWholeWord = this.ckbMatchWholeWord.Checked;
            finder.RegularExpressions = this.ckbRegularExpressions.Checked;
            return finder;
        }
        #endregion

        #region 事件处理
        private void FindInFiles_Load(object sender, EventArgs e)
        {
            // Captions come from resources at load time and replace the fixed texts set by
            // InitializeComponent.
            this.Text = ResourceHelper.GetString("FFindInFilesTooltip");
            this.lblFindWhat.Text = ResourceHelper.GetString("FFindWhat");
            this.lblFolder.Text = ResourceHelper.GetString("FLookIn");
            this.lblPattern.Text = ResourceHelper.GetString("FFileTypes");
            this.ckbMatchCase.Text = ResourceHelper.GetString("FMatchCase");
            this.ckbMatchWholeWord.Text = ResourceHelper.GetString("FMatchWholeWord");
            this.ckbRegularExpressions.Text = ResourceHelper.GetString("FRegularExpressions");
            this.btnFind.Text = ResourceHelper.GetString("FFind");
            this.btnClose.Text = ResourceHelper.GetString("FClose");
        }

        private void FindInFiles_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window is only hidden when the user closes it, so the handlers wired by the
            // main window stay.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Other close reasons, such as the owner or the application closing, are let
                // through, and the window then really closes.
                e.Cancel = true;
                this.Hide();
            }
        }

        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            // An empty result leaves the folder box as it was.
            string path = Functions.GetFilePath(this.txtFolder.Text);
            if (path.Length > 0)
            {
                this.txtFolder.Text = path;
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // Only the folder is trimmed here; an empty search text ends the click silently, while
            // a missing or blank folder gets a warning.
            string folder = this.txtFolder.Text.Trim();
            if (this.txtFindWhat.Text.Length == 0)
            {
                return;
            }
            if (!Directory.Exists(folder))
            {
                MessageBox.Show(ResourceHelper.GetString("SFilePathNotExists"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (FindStart != null)
            {
                // The message shows the folder combined with the trimmed pattern as typed, so an
                // empty pattern shows the folder alone even though the search uses *.*.
                FindStart(this, new InfoEventArgs(string.Format(ResourceHelper.GetString("SFindStart"), this.txtFindWhat.Text, Path.Combine(folder, this.txtPattern.Text.Trim()))));
            }
            // GetFiles gets the untrimmed pattern and trims it itself; the file list is built only
            // after FindStart has been raised.
            int count = Search(this, GetFiles(folder, this.txtPattern.Text), NewFinder(), TextFound);
            if (FindFinished != null)
            {
                FindFinished(this, new InfoEventArgs(string.Format(ResourceHelper.GetString("SFindFinished"), count)));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Hiding keeps the instance and its wired handlers, as the closing handler does.
            this.Hide();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFindWhat = new System.Windows.Forms.Label();
            this.txtFindWhat = new System.Windows.Forms.TextBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.lblPattern = new System.Windows.Forms.Label();
            this.txtPattern = new System.Windows.Forms.TextBox();
            this.ckbMatchCase = new System.Windows.Forms.CheckBox();
            this.ckbMatchWholeWord = new System.Windows.Forms.CheckBox();
            this.ckbRegularExpressions = new System.Windows.Forms.CheckBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFindWhat
            // 
            this.lblFindWhat.AutoSize = true;
            this.lblFindWhat.Location = new System.Drawing.Point(12, 15);
            this.lblFindWhat.Name = "lblFindWhat";
            this.lblFindWhat.TabIndex = 0;
            this.lblFindWhat.Text = "Fi&nd what:";
            // 
            // txtFindWhat
            // 
            this.txtFindWhat.Location = new System.Drawing.Point(110, 12);
            this.txtFindWhat.Name = "txtFindWhat";
            this.txtFindWhat.Size = new System.Drawing.Size(300, 22);
            this.txtFindWhat.TabIndex = 1;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(12, 43);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.TabIndex = 2;
            this.lblFolder.Text = "&Look in:";
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new System.Drawing.Point(110, 40);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(268, 22);
            this.txtFolder.TabIndex = 3;
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Location = new System.Drawing.Point(383, 40);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(27, 22);
            this.btnSelectFolder.TabIndex = 4;
            this.btnSelectFolder.Text = "...";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // lblPattern
            // 
            this.lblPattern.AutoSize = true;
            this.lblPattern.Location = new System.Drawing.Point(12, 71);
            this.lblPattern.Name = "lblPattern";
            this.lblPattern.TabIndex = 5;
            this.lblPattern.Text = "File &types:";
            // 
            // txtPattern
            // 
            this.txtPattern.Location = new System.Drawing.Point(110, 68);
            this.txtPattern.Name = "txtPattern";
            this.txtPattern.Size = new System.Drawing.Size(300, 22);
            this.txtPattern.TabIndex = 6;
            this.txtPattern.Text = "*.*";
            // 
            // ckbMatchCase
            // 
            this.ckbMatchCase.AutoSize = true;
            this.ckbMatchCase.Location = new System.Drawing.Point(110, 98);
            this.ckbMatchCase.Name = "ckbMatchCase";
            this.ckbMatchCase.TabIndex = 7;
            this.ckbMatchCase.Text = "Match &case";
            this.ckbMatchCase.UseVisualStyleBackColor = true;
            // 
            // ckbMatchWholeWord
            // 
            this.ckbMatchWholeWord.AutoSize = true;
            this.ckbMatchWholeWord.Location = new System.Drawing.Point(110, 121);
            this.ckbMatchWholeWord.Name = "ckbMatchWholeWord";
            this.ckbMatchWholeWord.TabIndex = 8;
            this.ckbMatchWholeWord.Text = "Match &whole word";
            this.ckbMatchWholeWord.UseVisualStyleBackColor = true;
            // 
            // ckbRegularExpressions
            // 
            this.ckbRegularExpressions.AutoSize = true;
            this.ckbRegularExpressions.Location = new System.Drawing.Point(110, 144);
            this.ckbRegularExpressions.Name = "ckbRegularExpressions";
            this.ckbRegularExpressions.TabIndex = 9;
            this.ckbRegularExpressions.Text = "Use &regular expressions";
            this.ckbRegularExpressions.UseVisualStyleBackColor = true;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(254, 174);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 25);
            this.btnFind.TabIndex = 10;
            this.btnFind.Text = "&Find";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(335, 174);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FindInFiles
            // 
            this.AcceptButton = this.btnFind;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(424, 211);
            this.Controls.Add(this.lblFindWhat);
            this.Controls.Add(this.txtFindWhat);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.btnSelectFolder);
            this.Controls.Add(this.lblPattern);
            this.Controls.Add(this.txtPattern);
            this.Controls.Add(this.ckbMatchCase);
            this.Controls.Add(this.ckbMatchWholeWord);
            this.Controls.Add(this.ckbRegularExpressions);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindInFiles";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find in Files";
            this.Load += new System.EventHandler(this.FindInFiles_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindInFiles_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
