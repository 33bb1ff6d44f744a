/*
 * Edit dialog for a command favorite's title, file name, arguments and working directory. LoadInfo
 * must be called first to keep the node and fill the boxes. The OK handler builds an edited copy,
 * validates it and copies it back only when it passes.
 */
using System;
using System.Windows.Forms;
using iNotepad.Common;

namespace iNotepad.Favorite
{
    /// <summary>
    /// 命令属性窗口（标题、命令、参数、起始目录）
    /// </summary>
    internal partial class CommandProperty : Form
    {
        private CommandNode currentNode;

        public CommandProperty()
        {
            InitializeComponent();
            this.Text = ResourceHelper.GetString("FFavoriteProperty").Replace("&", "");
            this.lblTitle.Text = ResourceHelper.GetString("FTitle");
            this.lblFilename.Text = ResourceHelper.GetString("FCommand");
            this.lblArguments.Text = ResourceHelper.GetString("FArguments");
            this.lblInitialDirectory.Text = ResourceHelper.GetString("FWorkDirectory");
            this.btnCancel.Text = ResourceHelper.GetString("FCancel");
        }

        /// <summary>
        /// 当前节点，确定时写回
        /// </summary>
        public CommandNode CurrentNode
        {
            get { return currentNode; }
            set { currentNode = value; }
        }

        /// <summary>
        /// 装载节点信息
        /// </summary>
        public void LoadInfo(CommandNode Node)
        {
            // Keeps the caller's own node, which the OK handler later overwrites.
            CurrentNode = Node;
            this.txtTitle.Text = Node.Title;
            this.txtFilename.Text = Node.Command.Filename;
            this.txtArguments.Text = Node.Command.Arguments;
            this.txtInitialDirectory.Text = Node.Command.InitialDirectory;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 在副本上修改并检查，通过后才写回节点（取消时节点保持原样）
            CommandNode Edited = new CommandNode();
            Edited.CloneFrom(CurrentNode);
            // All four fields are trimmed, so a title of only spaces reaches IsOK as an empty
            // string.
            Edited.Title = this.txtTitle.Text.Trim();
            Edited.Command.Filename = this.txtFilename.Text.Trim();
            Edited.Command.Arguments = this.txtArguments.Text.Trim();
            Edited.Command.InitialDirectory = this.txtInitialDirectory.Text.Trim();

            // On failure DialogResult stays unset, so the dialog stays open and the node is
            // untouched.
            if (!Edited.IsOK)
            {
                Functions.ShowMessageInfo(Edited.StatusMessage);
                return;
            }

            CurrentNode.CloneFrom(Edited);
            // The OK button has no DialogResult of its own, so this assignment is what closes the
            // dialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
