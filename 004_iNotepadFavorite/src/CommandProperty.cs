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
            CurrentNode = Node;
            this.txtTitle.Text = Node.Title;
            this.txtFilename.Text = Node.Command.Filename;
            this.txtArguments.Text = Node.Command.Arguments;
            this.txtInitialDirectory.Text = Node.Command.InitialDirectory;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 写入节点前检查（取消时节点保持原样）：没有标题或命令，提示并留在窗口
            string Missing = (this.txtTitle.Text.Trim().Length <= 0) ? "SNeedInputTitle"
                : (this.txtFilename.Text.Trim().Length <= 0) ? "SNeedInputFilename" : null;
            if (Missing != null)
            {
                Functions.ShowMessageInfo(ResourceHelper.GetString(Missing));
                return;
            }

            CurrentNode.Title = this.txtTitle.Text.Trim();
            CurrentNode.Command.Filename = this.txtFilename.Text.Trim();
            CurrentNode.Command.Arguments = this.txtArguments.Text.Trim();
            CurrentNode.Command.InitialDirectory = this.txtInitialDirectory.Text.Trim();

            if (!CurrentNode.IsOK)
            {
                Functions.ShowMessageInfo(CurrentNode.StatusMessage);
                return;
            }

            this.DialogResult = DialogResult.OK;
        }
    }
}
