/*
 * Searches the files that a tree node and its descendants point to, and reports hits through the
 * same kind of events as the folder search. The window is a single reused instance, and
 * ShowSingleInstance stores the node to search and shows its text in a read-only box. Clicking
 * Find walks the node's subtree to collect file paths. It then hands them, with a TextFinder built
 * from the option boxes, to FindInFiles.Search. That way hits are described exactly as in the
 * folder search, with this window as sender.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using iNotepad.Common;

namespace iNotepad.FindReplace
{
    /// <summary>
    /// 在树中查找: searches the files that a tree node and the nodes under it stand for (each
    /// node's Tag is a file or folder path; folders are searched through their child nodes)
    /// </summary>
    public class FindInTree : System.Windows.Forms.Form
    {
        #region 字段
        /// <summary>
        /// 唯一实例
        /// </summary>
        private static FindInTree Instance;

        /// <summary>
        /// 组件容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblFindWhat;
        private System.Windows.Forms.TextBox txtFindWhat;
        private System.Windows.Forms.Label lblNode;
        private System.Windows.Forms.TextBox txtNode;
        /// <summary>
        /// 查找的树节点
        /// </summary>
        private TreeNode Node;
        private System.Windows.Forms.CheckBox ckbMatchCase;
        private System.Windows.Forms.CheckBox ckbMatchWholeWord;
        private System.Windows.Forms.CheckBox ckbRegularExpressions;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnClose;
        #endregion

        /// <summary>
        /// Public, but the static methods keep one shared window in Instance; a form built here
        /// directly is not tracked by them.
        /// </summary>
        public FindInTree()
        {
            InitializeComponent();
        }

        #region 单实例
        /// <summary>
        /// 窗口是否已经创建
        /// </summary>
        public static bool IsCreated
        {
            // A disposed window counts as not created, so the next call builds a new one.
            get { return Instance != null && !Instance.IsDisposed; }
        }

        /// <summary>
        /// 创建窗口（不显示）
        /// </summary>
        public static FindInTree CreateSingleInstance(Form Owner)
        {
            // Owner is set only on creation; a later Owner argument does not change an existing
            // window.
            if (!IsCreated)
            {
                Instance = new FindInTree();
                Instance.Owner = Owner;
            }
            return Instance;
        }

        /// <summary>
        /// 显示窗口，在树节点下查找
        /// </summary>
        public static FindInTree ShowSingleInstance(Form Owner, TreeNode Node)
        {
            FindInTree find = CreateSingleInstance(Owner);
            // The node is replaced on every call and may be null; then the box is cleared and Find
            // does nothing until a node is given.
            find.Node = Node;
            find.txtNode.Text = Node == null ? string.Empty : Node.Text;
            // Activate brings an already visible window to the front, which Show alone would not.
            find.Show();
            find.Activate();
            return find;
        }
        #endregion

        #region 事件
        /// <summary>
        /// Same message shapes as in FindInFiles: start and finish strings, and one FindTextInfo
        /// per hit.
        /// </summary>
        public event InfoEventHandler FindStart;
        public event InfoEventHandler TextFound;
        public event InfoEventHandler FindFinished;
        #endregion

        #region 查找
        /// <summary>
        /// Adds the existing files tagged on Parent and the nodes under it
        /// </summary>
        private static void GetFiles(TreeNode Parent, List<string> Files)
        {
            // Only tags naming an existing file are added; a folder tag fails File.Exists, so a
            // folder contributes only through its child nodes.
            if (Parent.Tag != null && File.Exists(Parent.Tag.ToString()))
            {
                Files.Add(Parent.Tag.ToString());
            }
            // Depth-first, parent before children; a path tagged on two nodes is added twice and
            // searched twice.
            foreach (TreeNode child in Parent.Nodes)
            {
                GetFiles(child, Files);
            }
        }

        private TextFinder NewFinder()
        {
            TextFinder finder = new TextFinder();
            // Built fresh on each click from the current boxes, with no replacement text.
            finder.FindWhat = this.txtFindWhat.Text;
            finder.MatchCase = this.ckbMatchCase.Checked;
            finder.MatchWholeWord = this.ckbMatchWholeWord.Checked;
            finder.RegularExpressions = this.ckbRegularExpressions.Checked;
            return finder;
        }
        #endregion

        #region 事件处理
        private void FindInTree_Load(object sender, EventArgs e)
        {
            // Captions come from resources at load time and replace the designer texts.
            this.Text = ResourceHelper.GetString("FFindInProjectsTooltip");
            this.lblFindWhat.Text = ResourceHelper.GetString("FFindWhat");
            this.lblNode.Text = ResourceHelper.GetString("FLookIn");
            this.ckbMatchCase.Text = ResourceHelper.GetString("FMatchCase");
            this.ckbMatchWholeWord.Text = ResourceHelper.GetString("FMatchWholeWord");
            this.ckbRegularExpressions.Text = ResourceHelper.GetString("FRegularExpressions");
            this.btnFind.Text = ResourceHelper.GetString("FFind");
            this.btnClose.Text = ResourceHelper.GetString("FClose");
        }

        private void FindInTree_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window is only hidden when the user closes it, so the handlers wired by the
            // main window stay.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Other close reasons are let through, so the window really closes when its owner
                // or the application does.
                e.Cancel = true;
                this.Hide();
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // Both a search text and a node are required; if either is missing, the click ends
            // silently.
            if (this.txtFindWhat.Text.Length == 0 || this.Node == null)
            {
                return;
            }
            List<string> files = new List<string>();
            // The file list is gathered before FindStart is raised, unlike the folder search,
            // which lists files afterwards.
            GetFiles(this.Node, files);

            if (FindStart != null)
            {
                // The start message names the node's display text, not a path.
                FindStart(this, new InfoEventArgs(string.Format(ResourceHelper.GetString("SFindStart"), this.txtFindWhat.Text, this.Node.Text)));
            }
            // Passing this as sender means TextFound handlers see this window, not FindInFiles, as
            // the source of each hit.
            int count = FindInFiles.Search(this, files, NewFinder(), TextFound);
            if (FindFinished != null)
            {
                FindFinished(this, new InfoEventArgs(string.Format(ResourceHelper.GetString("SFindFinished"), count)));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Hiding keeps the instance, its node and its handlers.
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
            this.lblNode = new System.Windows.Forms.Label();
            this.txtNode = new System.Windows.Forms.TextBox();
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
            // lblNode
            // 
            this.lblNode.AutoSize = true;
            this.lblNode.Location = new System.Drawing.Point(12, 43);
            this.lblNode.Name = "lblNode";
            this.lblNode.TabIndex = 2;
            this.lblNode.Text = "&Look in:";
            // 
            // txtNode
            // 
            this.txtNode.Location = new System.Drawing.Point(110, 40);
            this.txtNode.Name = "txtNode";
            this.txtNode.ReadOnly = true;
            this.txtNode.Size = new System.Drawing.Size(300, 22);
            this.txtNode.TabIndex = 3;
            // 
            // ckbMatchCase
            // 
            this.ckbMatchCase.AutoSize = true;
            this.ckbMatchCase.Location = new System.Drawing.Point(110, 70);
            this.ckbMatchCase.Name = "ckbMatchCase";
            this.ckbMatchCase.TabIndex = 4;
            this.ckbMatchCase.Text = "Match &case";
            this.ckbMatchCase.UseVisualStyleBackColor = true;
            // 
            // ckbMatchWholeWord
            // 
            this.ckbMatchWholeWord.AutoSize = true;
            this.ckbMatchWholeWord.Location = new System.Drawing.Point(110, 93);
            this.ckbMatchWholeWord.Name = "ckbMatchWholeWord";
            this.ckbMatchWholeWord.TabIndex = 5;
            this.ckbMatchWholeWord.Text = "Match &whole word";
            this.ckbMatchWholeWord.UseVisualStyleBackColor = true;
            // 
            // ckbRegularExpressions
            // 
            this.ckbRegularExpressions.AutoSize = true;
            this.ckbRegularExpressions.Location = new System.Drawing.Point(110, 116);
            this.ckbRegularExpressions.Name = "ckbRegularExpressions";
            this.ckbRegularExpressions.TabIndex = 6;
            this.ckbRegularExpressions.Text = "Use &regular expressions";
            this.ckbRegularExpressions.UseVisualStyleBackColor = true;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(254, 146);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 25);
            this.btnFind.TabIndex = 7;
            this.btnFind.Text = "&Find";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(335, 146);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FindInTree
            // 
            this.AcceptButton = this.btnFind;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(424, 183);
            this.Controls.Add(this.lblFindWhat);
            this.Controls.Add(this.txtFindWhat);
            this.Controls.Add(this.lblNode);
            this.Controls.Add(this.txtNode);
            this.Controls.Add(this.ckbMatchCase);
            this.Controls.Add(this.ckbMatchWholeWord);
            this.Controls.Add(this.ckbRegularExpressions);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindInTree";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find in Tree";
            this.Load += new System.EventHandler(this.FindInTree_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindInTree_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
