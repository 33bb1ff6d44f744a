/*
 * Edit dialog for a favorite's title and memo, plus a link for folder, file, project and URL
 * nodes. LoadInfo keeps the node and picks which of its properties fills the link box. The OK
 * handler checks the title and, for folders, files and projects, that the link exists. It then
 * writes the link, title and memo into the node and closes only if the node reports IsOK.
 */
using System;
using System.Windows.Forms;
using iNotepad.Common;

namespace iNotepad.Favorite
{
    /// <summary>
    /// 收藏属性窗口（标题、链接或路径、备注）
    /// </summary>
    internal partial class FavoriteProperty : Form
    {
        private FavoriteNode currentNode;

        public FavoriteProperty()
        {
            InitializeComponent();
            this.Text = ResourceHelper.GetString("FFavoriteProperty").Replace("&", "");
            this.lblTitle.Text = ResourceHelper.GetString("FTitle");
            this.lblLink.Text = ResourceHelper.GetString("FLink");
            this.lblMemo.Text = ResourceHelper.GetString("FMemo");
            this.btnCancel.Text = ResourceHelper.GetString("FCancel");
        }

        /// <summary>
        /// 当前节点，确定时写回
        /// </summary>
        public FavoriteNode CurrentNode
        {
            get { return currentNode; }
            set { currentNode = value; }
        }

        /// <summary>
        /// 装载节点信息
        /// </summary>
        public void LoadInfo(FavoriteNode Node)
        {
            // Must run before OK is pressed, because the OK handler reads CurrentNode.
            CurrentNode = Node;
            this.txtTitle.Text = Node.Title;
            this.txtMemo.Text = Node.Memo;

            // 只有文件夹、文件、工程和网址有链接
            if (Node is FolderNode)
                this.txtLink.Text = (Node as FolderNode).FilePath;
            else if (Node is FileNode)
                this.txtLink.Text = (Node as FileNode).Filename;
            else if (Node is ProjectNode)
                this.txtLink.Text = (Node as ProjectNode).Filename;
            else if (Node is URLNode)
                this.txtLink.Text = (Node as URLNode).URL;
            else
                this.txtLink.Enabled = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 写入节点前检查（取消时节点保持原样）：没有标题，或文件夹、文件、工程不存在（路径设置不会生效），提示并留在窗口
            string Missing = (this.txtTitle.Text.Trim().Length <= 0) ? "SNeedInputTitle"
                : (CurrentNode is FolderNode && !System.IO.Directory.Exists(this.txtLink.Text.Trim())) ? "SFilePathNotExists"
                : ((CurrentNode is FileNode || CurrentNode is ProjectNode) && !System.IO.File.Exists(this.txtLink.Text.Trim())) ? "SFilenameNotExists" : null;
            // The chain stops at the first failing test, so a blank title with a missing folder
            // reports only SNeedInputTitle. URL nodes and other nodes skip the existence checks.
            if (Missing != null)
            {
                // Missing holds a resource key, which is turned into the displayed text here.
                Functions.ShowMessageInfo(ResourceHelper.GetString(Missing));
                return;
            }

            // 链接先写：文件夹和文件的路径会改写标题
            if (CurrentNode is FolderNode)
                (CurrentNode as FolderNode).FilePath = this.txtLink.Text;
            else if (CurrentNode is FileNode)
                (CurrentNode as FileNode).Filename = this.txtLink.Text;
            else if (CurrentNode is ProjectNode)
                (CurrentNode as ProjectNode).Filename = this.txtLink.Text;
            else if (CurrentNode is URLNode)
                (CurrentNode as URLNode).URL = this.txtLink.Text.Trim();

            CurrentNode.Title = this.txtTitle.Text.Trim();
            CurrentNode.Memo = this.txtMemo.Text.Trim();

            // IsOK is read after the writes, so it judges the new values. On failure DialogResult
            // stays unset and the dialog stays open.
            if (!CurrentNode.IsOK)
            {
                Functions.ShowMessageInfo(CurrentNode.StatusMessage);
                return;
            }

            // btnOK has no DialogResult in the designer, so this assignment is what closes the
            // dialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
