/*
 * Edits the tree of tools and tool groups that ToolsManager loads and saves. On load, each Tool
 * and its nested Tools list become TreeView nodes whose Tag holds the Tool and whose ImageIndex
 * marks a tool (0) or a group (any other value). Selecting a node copies its Tool into the fields,
 * and any user change to a field sets IsEditing, which locks the tree until Save or Cancel. Save
 * first writes the fields into a new Tool on the selected node through SaveInfo, then rebuilds
 * every Tools list from the node order and asks the manager to persist it. IsLoading keeps field
 * changes made by code from counting as edits.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using iNotepad.Common;
using iNotepad.Setting;
using iNotepad.Setting.Tools;

namespace iNotepad.Forms.Tools
{
	/// <summary>
	/// 工具栏设置界面
	/// </summary>
	public class ToolsSetting : System.Windows.Forms.Form
	{
		#region 字段
		/// <summary>
		/// 工具管理器
		/// </summary>
		private ToolsManager Manager;
		/// <summary>
		/// 当前是否处于添加工具或组状态
		/// </summary>
		private bool IsAdding;
		/// <summary>
		/// 是否处于编辑状态
		/// </summary>
		private bool IsEditing;
		/// <summary>
		/// 是否处于载入信息状态
		/// </summary>
		private bool IsLoading;

		/// <summary>
		/// 组件容器
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 工具列表控件
		/// </summary>
		private System.Windows.Forms.TreeView tvTools;
		/// <summary>
		/// 操作工具栏
		/// </summary>
		private System.Windows.Forms.ToolStrip tsAction;
		/// <summary>
		/// 删除按钮
		/// </summary>
		private System.Windows.Forms.ToolStripButton tsbDelete;
		/// <summary>
		/// 上移按钮
		/// </summary>
		private System.Windows.Forms.ToolStripButton tsbUp;
		/// <summary>
		/// 下移按钮
		/// </summary>
		private System.Windows.Forms.ToolStripButton tsbDown;
		/// <summary>
		/// 保存按钮
		/// </summary>
		private System.Windows.Forms.ToolStripButton tsbSave;

        /// <summary>
        /// 设置组框
        /// </summary>
        private System.Windows.Forms.GroupBox gbSetting;
        /// <summary>
        /// 选择工作目录按钮
        /// </summary>
        private System.Windows.Forms.Button btnSelectDirectory;
        /// <summary>
        /// 选择图标文件按钮
        /// </summary>
        private System.Windows.Forms.Button btnSelectIcon;
        /// <summary>
        /// 选择命令文件按钮
        /// </summary>
        private System.Windows.Forms.Button btnSelectFilename;
        /// <summary>
        /// 标题文本框
        /// </summary>
        private System.Windows.Forms.TextBox txtTitle;
        /// <summary>
        /// 工作路径文本框
        /// </summary>
        private System.Windows.Forms.TextBox txtWorkDirectory;
        /// <summary>
        /// 图标文件文本框
        /// </summary>
        private System.Windows.Forms.TextBox txtIcon;
        /// <summary>
        /// 命令文件文本框
        /// </summary>
        private System.Windows.Forms.TextBox txtCommand;
        /// <summary>
        /// 工作路径标签
        /// </summary>
        private System.Windows.Forms.Label lblWorkDirectory;
        /// <summary>
        /// 图标文件标签
        /// </summary>
        private System.Windows.Forms.Label lblIcon;
        /// <summary>
        /// 命令文件标签
        /// </summary>
        private System.Windows.Forms.Label lblCommand;
        /// <summary>
        /// 标题标签
        /// </summary>
        private System.Windows.Forms.Label lblTitle;
        /// <summary>
        /// 关闭按钮
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbClose;
        /// <summary>
        /// 添加菜单集合
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton tssbAdd;
        /// <summary>
        /// 添加子组菜单项
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsmAddChildGroup;
        /// <summary>
        /// 添加兄弟组菜单项
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsmAddSiblingGroup;
        /// <summary>
        /// 取消按钮
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbCancel;
        /// <summary>
        /// 选项组框
        /// </summary>
        private System.Windows.Forms.GroupBox gbOption;
        /// <summary>
        /// 保存所有文件单选钮
        /// </summary>
        private System.Windows.Forms.RadioButton rbSaveAllFiles;
        /// <summary>
        /// 保存当前文件单选钮
        /// </summary>
        private System.Windows.Forms.RadioButton rbSaveCurrentFile;
        /// <summary>
        /// 不保存单选钮
        /// </summary>
        private System.Windows.Forms.RadioButton rbSaveNone;
        /// <summary>
        /// 显示窗口复选框
        /// </summary>
        private System.Windows.Forms.CheckBox ckbShowWindow;
        /// <summary>
        /// 提示更改复选框
        /// </summary>
        private System.Windows.Forms.CheckBox ckbPromptForModify;
        /// <summary>
        /// 捕获输出信息复选框
        /// </summary>
        private System.Windows.Forms.CheckBox ckbCaptureOutput;
        /// <summary>
        /// 应用程序类型组框
        /// </summary>
        private System.Windows.Forms.GroupBox gbType;
        /// <summary>
        /// Windows应用程序单选钮
        /// </summary>
        private System.Windows.Forms.RadioButton rbWindows;
        /// <summary>
        /// Dos应用程序单选钮
        /// </summary>
        private System.Windows.Forms.RadioButton rbDos;
        /// <summary>
        /// 菜单项分割线
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        /// <summary>
        /// 添加子工具菜单项
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsmAddChildTool;
        /// <summary>
        /// 添加兄弟工具菜单项
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsmAddSiblingTool;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolsSetting"/> class.
		/// </summary>
		public ToolsSetting()
		{
			// Controls must exist before any other member touches them; the tools themselves are
			// read later, in ToolsSetting_Load.
			InitializeComponent();

            // The manager starts empty; LoadTools fills it when the form loads and SaveTools
            // writes it back.
            Manager = new ToolsManager();
            // All three flags start false: nothing is being added, edited or copied into the
            // fields.
            IsAdding = false;
            IsEditing = false;
            IsLoading = false;
		}

        /// <summary>
        /// 获取选中的工具
        /// </summary>
        private Tool SelectedTool
        {
            get
            {
                // Yields null when nothing is selected or the Tag holds something other than a
                // Tool; SetState and tsbCancel_Click rely on this instead of testing the Tag
                // themselves.
                if (this.tvTools.SelectedNode == null
                    || this.tvTools.SelectedNode.Tag == null
                    || !(this.tvTools.SelectedNode.Tag is Tool))
                {
                    return null;
                }

                return this.tvTools.SelectedNode.Tag as Tool;
            }
        }

        /// <summary>
        /// 加载资源
        /// </summary>
        private void LoadResource()
        {
            // Runs once from ToolsSetting_Load, before the tree is filled, and replaces the
            // designer's images and captions with resources looked up by key.
            this.Icon = ResourceHelper.LoadIcon("App");
            this.Text = ResourceHelper.GetString("FToolsSetting");
            this.tssbAdd.Image = ResourceHelper.LoadBitmap("Add");
            this.tsmAddChildGroup.Image = ResourceHelper.LoadBitmap("AddChildGroup");
            this.tsmAddSiblingGroup.Image = ResourceHelper.LoadBitmap("AddSiblingGroup");
            this.tsmAddChildTool.Image = ResourceHelper.LoadBitmap("AddChildTool");
            this.tsmAddSiblingTool.Image = ResourceHelper.LoadBitmap("AddSiblingTool");
            this.tsbDelete.Image = ResourceHelper.LoadBitmap("Delete");
            this.tsbUp.Image = ResourceHelper.LoadBitmap("MoveUp");
            this.tsbDown.Image = ResourceHelper.LoadBitmap("MoveDown");
            this.tsbSave.Image = ResourceHelper.LoadBitmap("Save");
            this.tsbCancel.Image = ResourceHelper.LoadBitmap("Undo");
            this.tsbClose.Image = ResourceHelper.LoadBitmap("Close");

            this.tssbAdd.Text = ResourceHelper.GetString("FAdd");
            this.tsmAddChildGroup.Text = ResourceHelper.GetString("tsmAddChildGroup");
            this.tsmAddSiblingGroup.Text = ResourceHelper.GetString("tsmAddSiblingGroup");
            this.tsmAddChildTool.Text = ResourceHelper.GetString("tsmAddChildTool");
            this.tsmAddSiblingTool.Text = ResourceHelper.GetString("tsmAddSiblingTool");
            this.tsbDelete.Text = ResourceHelper.GetString("FDelete");
            this.tsbUp.Text = ResourceHelper.GetString("FMoveUp");
            this.tsbDown.Text = ResourceHelper.GetString("FMoveDown");
            this.tsbSave.Text = ResourceHelper.GetString("FSave");
            this.tsbCancel.Text = ResourceHelper.GetString("FCancel");
            this.tsbClose.Text = ResourceHelper.GetString("FClose");

            // Group boxes, labels, radio buttons and check boxes get their captions the same way;
            // their checked states keep the designer defaults.
            this.gbSetting.Text = ResourceHelper.GetString("FSetting");
            this.lblTitle.Text = ResourceHelper.GetString("FTitle");
            this.lblCommand.Text = ResourceHelper.GetString("FCommand");
            this.lblWorkDirectory.Text = ResourceHelper.GetString("FWorkDirectory");
            this.lblIcon.Text = ResourceHelper.GetString("FIconFilename");
            this.gbType.Text = ResourceHelper.GetString("FType");
            this.rbDos.Text = ResourceHelper.GetString("FDOS");
            this.rbWindows.Text = ResourceHelper.GetString("FWindows");
            this.gbOption.Text = ResourceHelper.GetString("FOption");
            this.rbSaveCurrentFile.Text = ResourceHelper.GetString("FSaveCurrentFile");
            this.rbSaveAllFiles.Text = ResourceHelper.GetString("FSaveAllFiles");
            this.rbSaveNone.Text = ResourceHelper.GetString("FSaveNone");
            this.ckbShowWindow.Text = ResourceHelper.GetString("FShowWindow");
            this.ckbCaptureOutput.Text = ResourceHelper.GetString("FCaptureOutput");
            this.ckbPromptForModify.Text = ResourceHelper.GetString("FPromptForModify");
        }

        /// <summary>
        /// 加载工具列表
        /// </summary>
        /// <returns>加载成功返回true，加载失败返回false</returns>
        private bool LoadTools()
        {
            // Stays false when Manager.Load fails, leaving the tree empty; ToolsSetting_Load does
            // not check the result.
            bool Result = false;

            // Clearing first keeps a second call from adding every node twice.
            this.tvTools.Nodes.Clear();

            if (Manager.Load())
            {
                foreach (Tool tool in Manager.Tools)
                {
                    // The assignment below replaces the new instance with the reference from
                    // Manager.Tools, so the node's Tag and the manager's list hold the same Tool
                    // object.
                    Tool p = new Tool();
                    p = tool;

                    TreeNode nd = new TreeNode();
                    nd.Text = p.Title;
                    nd.Tag = p;
                    // On load the node kind comes only from IsOK: a Tool passing IsOK is shown as
                    // a tool (ImageIndex 0), any other as a group (1).
                    if (p.IsOK)
                    {
                        nd.ImageIndex = 0;
                    }
                    else
                    {
                        nd.ImageIndex = 1;
                    }
                    this.tvTools.Nodes.Add(nd);

                    // Children are added depth-first, one LoadTool call per level of nesting.
                    this.LoadTool(nd, p);
                }
                Result = true;
            }

            return Result;
        }
        /// <summary>
        /// 保存工具列表
        /// </summary>
        /// <returns>保存成功返回true，保存失败返回false</returns>
        private bool SaveTools()
        {
            // Pending field edits must pass SaveInfo's checks first; if they fail nothing is
            // written and the form stays in editing mode.
            if (this.IsEditing)
            {
                if (!this.SaveInfo())
                {
                    return false;
                }
            }
            // A saved entry is no longer new, so a later Cancel must not remove it.
            this.IsAdding = false;

            // Manager.Tools is rebuilt from the top-level nodes in their current order, so adds,
            // moves and deletes made in the tree are what get saved.
            this.Manager.Tools.Clear();
            foreach (TreeNode nd in this.tvTools.Nodes)
            {
                Tool tool = new Tool();
                tool = nd.Tag as Tool;
                this.Manager.Tools.Add(tool);

                // SaveTool then rebuilds each nested Tools list the same way from the child nodes.
                this.SaveTool(nd, tool);
            }
            // The result of Manager.Save is returned; tsbSave_Click ignores it.
            return this.Manager.Save();
        }

        /// <summary>
        /// 加载工具
        /// </summary>
        /// <param name="ParentNode">父级节点</param>
        /// <param name="ParentTool">父级工具</param>
        /// <returns>加载成功返回true，加载失败返回false</returns>
        private bool LoadTool(TreeNode ParentNode, Tool ParentTool)
        {
            bool result = false;

            // A null node or Tool ends this branch at once with false.
            if (ParentNode == null || ParentTool == null)
            {
                return result;
            }

            // Walks the Tool's own Tools list, not the tree, creating one child node per entry in
            // list order.
            foreach (Tool tool in ParentTool.Tools)
            {
                Tool p = new Tool();
                p = tool;

                TreeNode nd = new TreeNode();
                nd.Text = p.Title;
                nd.Tag = p;
                // The same IsOK rule as in LoadTools picks the node kind.
                if (p.IsOK)
                {
                    nd.ImageIndex = 0;
                }
                else
                {
                    nd.ImageIndex = 1;
                }
                ParentNode.Nodes.Add(nd);

                this.LoadTool(nd, p);
            }
            // Any non-null pair gives true, including a Tool with no children.
            result = true;
            return result;
        }
        /// <summary>
        /// 保存工具
        /// </summary>
        /// <param name="ParentNode">父级节点</param>
        /// <param name="ParentTool">父级工具</param>
        /// <returns>保存成功返回true，保存失败返回false</returns>
        private bool SaveTool(TreeNode ParentNode, Tool ParentTool)
        {
            bool result = false;

            if (ParentNode == null || ParentTool == null)
            {
                return result;
            }

            // The child list is cleared and refilled from the child nodes, so a Tool that is in
            // the list but no longer in the tree, as after Cancel removes an added node, is
            // dropped here.
            ParentTool.Tools.Clear();
            foreach (TreeNode nd in ParentNode.Nodes)
            {
                Tool tool = new Tool();
                tool = nd.Tag as Tool;
                ParentTool.Tools.Add(tool);

                // result keeps only the last child's outcome, and a node with no children returns
                // false; SaveTools does not use this value.
                result = this.SaveTool(nd, tool);
            }
            return result;
        }

        /// <summary>
        /// 清除工具信息
        /// </summary>
        private void ClearInfo()
        {
            // Not wrapped in IsLoading, so each value that actually changes fires
            // Something_Changed and sets IsEditing; tsbDelete_Click resets the flag afterwards for
            // that reason.
            this.txtTitle.Text = string.Empty;
            this.txtCommand.Text = string.Empty;
            this.txtWorkDirectory.Text = string.Empty;
            this.txtIcon.Text = string.Empty;
            // These defaults match the designer's: Windows type, no saving, no captured output, no
            // prompt, visible window.
            this.rbWindows.Checked = true;
            this.rbSaveNone.Checked = true;
            this.ckbCaptureOutput.Checked = false;
            this.ckbPromptForModify.Checked = false;
            this.ckbShowWindow.Checked = true;
        }
        /// <summary>
        /// 载入信息
        /// </summary>
        /// <param name="ToolInfo">工具(组)信息</param>
        /// <returns>载入信息成功返回true，载入信息失败返回false</returns>
        private bool LoadInfo(Tool ToolInfo)
        {
            // Null, as SelectedTool gives with nothing selected, leaves the fields as they are and
            // returns false.
            if (ToolInfo == null)
            {
                return false;
            }

            try
            {
                // While IsLoading is set, Something_Changed ignores the change events these
                // assignments raise, so showing a Tool does not count as editing it.
                this.IsLoading = true;

                this.txtTitle.Text = ToolInfo.Title;
                this.txtCommand.Text = ToolInfo.Command;
                this.txtIcon.Text = ToolInfo.IconPath;
                this.txtWorkDirectory.Text = ToolInfo.StartPath;
                // Each radio button is set from an equality test, so if Type or ActiveWindow holds
                // none of the listed values, every button of that group ends up unchecked.
                this.rbDos.Checked = ToolInfo.Type == CommandType.Dos;
                this.rbWindows.Checked = ToolInfo.Type == CommandType.Windows;
                this.rbSaveCurrentFile.Checked = ToolInfo.ActiveWindow == ActiveFile.SaveCurrentFile;
                this.rbSaveAllFiles.Checked = ToolInfo.ActiveWindow == ActiveFile.SaveAllFiles;
                this.rbSaveNone.Checked = ToolInfo.ActiveWindow == ActiveFile.SaveNone;
                this.ckbCaptureOutput.Checked = ToolInfo.CaptureOutput;
                this.ckbPromptForModify.Checked = ToolInfo.PromptForModify;
                this.ckbShowWindow.Checked = ToolInfo.ShowWindow;
            }
            finally
            {
                // finally clears the flag even if a getter throws, so later user changes are still
                // noticed.
                this.IsLoading = false;
            }

            return true;
        }
        /// <summary>
        /// 保存信息
        /// </summary>
        /// <returns>保存信息成功返回true，保存信息失败返回false</returns>
        private bool SaveInfo()
        {
            bool Result = false;

            // With no pending edits there is nothing to write, which counts as success.
            if (!this.IsEditing)
            {
                return true;
            }

            // Without a selected node there is no target for the fields, so it fails.
            if (this.tvTools.SelectedNode == null)
            {
                return Result;
            }

            // A fresh Tool is built from the trimmed fields and replaces the node's Tag; nothing
            // is copied from the old Tag's Tools list here, and SaveTools, the only caller,
            // rebuilds every child list from the tree right after.
            Tool ToolInfo = new Tool();
            if (ToolInfo != null)
            {
                ToolInfo.Title = this.txtTitle.Text.Trim();
                ToolInfo.Command = this.txtCommand.Text.Trim();
                ToolInfo.StartPath = this.txtWorkDirectory.Text.Trim();
                ToolInfo.IconPath = this.txtIcon.Text.Trim();
                // Type falls back to Windows unless Dos is checked, and ActiveWindow to SaveNone
                // when neither save button is checked.
                ToolInfo.Type = this.rbDos.Checked ? CommandType.Dos : CommandType.Windows;
                if (this.rbSaveCurrentFile.Checked)
                {
                    ToolInfo.ActiveWindow = ActiveFile.SaveCurrentFile;
                }
                else if (this.rbSaveAllFiles.Checked)
                {
                    ToolInfo.ActiveWindow = ActiveFile.SaveAllFiles;
                }
                else
                {
                    ToolInfo.ActiveWindow = ActiveFile.SaveNone;
                }
                ToolInfo.CaptureOutput = this.ckbCaptureOutput.Checked;
                ToolInfo.PromptForModify = this.ckbPromptForModify.Checked;
                ToolInfo.ShowWindow = this.ckbShowWindow.Checked;


                // A node whose ImageIndex is not 0 is a group and needs only a non-blank title; a
                // tool node must pass Tool.IsOK.
                if (this.tvTools.SelectedNode.ImageIndex != 0)
                {
                    Result = ToolInfo.Title.Trim().Length > 0;

                    // On failure IsEditing stays true, keeping the tree locked and Save enabled so
                    // the user can correct the fields and try again.
                    this.IsEditing = !Result;
                    if (!Result)
                    {
                        Functions.ShowMessageInfo(ResourceHelper.GetString("SNeedInputTitle"));
                    }
                }
                else
                {
                    Result = ToolInfo.IsOK;

                    this.IsEditing = !Result;
                    if (!ToolInfo.IsOK)
                    {
                        Functions.ShowMessageInfo(ResourceHelper.GetString("STitleAndFilenameMustBeenSet"));
                    }
                }

                // The node's text and Tag are replaced whether or not the checks passed.
                this.tvTools.SelectedNode.Text = ToolInfo.Title;
                this.tvTools.SelectedNode.Tag = ToolInfo;
            }
            return Result;
        }

        /// <summary>
        /// 设置界面元素状态
        /// </summary>
        private void SetState()
        {
            // Recomputes each control's Enabled state from the selection and IsEditing; the
            // handlers that change either call it last.
            Tool tool = this.SelectedTool;

            // 窗口列表
            this.tvTools.Enabled = !this.IsEditing;

            // 菜单项
            this.tsmAddChildGroup.Enabled = !this.IsEditing && this.tvTools.SelectedNode != null && this.tvTools.SelectedNode.ImageIndex != 0;
            // Siblings can be added next to any selected node, or at the top level when nothing is
            // selected, as in an empty tree; children only under a group node, whose ImageIndex is
            // not 0. Nothing can be added while editing.
            this.tsmAddSiblingGroup.Enabled = !this.IsEditing;
            this.tsmAddChildTool.Enabled = !this.IsEditing && this.tvTools.SelectedNode != null && this.tvTools.SelectedNode.ImageIndex != 0;
            this.tsmAddSiblingTool.Enabled = !this.IsEditing;
            // The split button's own click runs tsmAddSiblingGroup_Click, so the button shares
            // that item's enabled state.
            this.tssbAdd.Enabled = this.tsmAddSiblingGroup.Enabled;

            // 工具栏按钮
            this.tsbDelete.Enabled = this.tvTools.SelectedNode != null;
            // Up and Down need a sibling on that side within the same parent's collection.
            this.tsbUp.Enabled = (this.tvTools.SelectedNode != null && this.tvTools.SelectedNode.PrevNode != null);
            this.tsbDown.Enabled = (this.tvTools.SelectedNode != null && this.tvTools.SelectedNode.NextNode != null);
            // Save is offered while editing, or with no selection, as after a delete, so a tree
            // changed that way can still be written.
            this.tsbSave.Enabled = this.tvTools.SelectedNode == null || this.IsEditing;
            this.tsbCancel.Enabled = true;
            this.tsbClose.Enabled = true;

            // 设置选项
            this.txtTitle.Enabled = tool != null;
            // Command, working directory, type and option controls apply only to tool nodes
            // (ImageIndex 0); a group gets just the title and icon.
            this.txtCommand.Enabled = tool != null && this.tvTools.SelectedNode.ImageIndex == 0;
            this.btnSelectFilename.Enabled = this.txtCommand.Enabled;
            this.txtWorkDirectory.Enabled = this.txtCommand.Enabled;
            this.btnSelectDirectory.Enabled = this.txtWorkDirectory.Enabled;
            this.txtIcon.Enabled = this.txtTitle.Enabled;
            this.btnSelectIcon.Enabled = this.txtTitle.Enabled;
            this.rbDos.Enabled = this.txtCommand.Enabled;
            this.rbWindows.Enabled = this.txtCommand.Enabled;
            this.rbSaveCurrentFile.Enabled = this.txtCommand.Enabled;
            this.rbSaveAllFiles.Enabled = this.txtCommand.Enabled;
            this.rbSaveNone.Enabled = this.txtCommand.Enabled;
            this.ckbCaptureOutput.Enabled = this.txtCommand.Enabled;
            this.ckbPromptForModify.Enabled = this.txtCommand.Enabled;
            this.ckbShowWindow.Enabled = this.txtCommand.Enabled;
        }

		/// <summary>
		/// 界面开始运行事件
		/// </summary>
		/// <param name="sender">事件来源</param>
		/// <param name="e">事件参数</param>
		private void ToolsSetting_Load(object sender, System.EventArgs e)
		{
            // Resources come first, then the tree, then SetState, which reads whatever selection
            // the filled tree has.
            this.LoadResource();

            this.LoadTools();

            this.SetState();
		}
		/// <summary>
        /// 选中工具列表
		/// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
		private void tvTools_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			// Non-left clicks, nodes without a Tag and clicks while editing are ignored; the tree
			// is also disabled while editing.
			if (e.Node == null || e.Node.Tag == null || e.Button != MouseButtons.Left || this.IsEditing)
			{
				return;
			}

            // Clicking the node already selected raises no AfterSelect, so the LoadInfo below is
            // what refreshes the fields in that case.
            this.tvTools.SelectedNode = e.Node;

            Tool tool = e.Node.Tag as Tool;
            if (tool != null)
            {
                this.LoadInfo(tool);
            }

            this.SetState();
		}
		/// <summary>
        /// 工具列表选中项改变事件
		/// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
		private void tvTools_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// A node chosen with the keyboard loads its fields as a click does, so SaveInfo writes
			// them back to the node they came from. Pending edits are kept as for clicks.
			if (e.Node == null || this.IsEditing)
			{
				return;
			}

            // LoadInfo accepts null, so a node whose Tag is not a Tool leaves the fields
            // unchanged.
            this.LoadInfo(e.Node.Tag as Tool);
            this.SetState();
		}
		/// <summary>
        /// 选中文件名按钮点击事件
		/// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
		private void btnSelectFilename_Click(object sender, System.EventArgs e)
		{
			// The text box changes only when the returned path names an existing file; setting it
			// fires TextChanged, which starts editing.
			String Filename = Functions.GetOpenFilename();
			if (File.Exists(Filename))
			{
				this.txtCommand.Text = Filename;
			}
		}
		/// <summary>
        /// 选中路径按钮事件
		/// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
		private void btnSelectDirectory_Click(object sender, System.EventArgs e)
		{
			// Only an existing directory is taken; any other result leaves the working directory
			// as it was.
			String Path = Functions.GetFilePath();
			if (Directory.Exists(Path))
			{
				this.txtWorkDirectory.Text = Path;
			}
		}
		/// <summary>
        /// 选中图标文件按钮点击事件
		/// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
		private void btnSelectIcon_Click(object sender, System.EventArgs e)
		{
			// Any existing file is accepted here, whatever its type.
			String Filename = Functions.GetOpenFilename();
			if (File.Exists(Filename))
			{
				this.txtIcon.Text = Filename;
			}
		}

        /// <summary>
        /// 添加子组菜单点击事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void tsmAddChildGroup_Click(object sender, EventArgs e)
        {
            // Clearing the fields may already set IsEditing through Something_Changed; the flags
            // are set explicitly below either way.
            this.ClearInfo();

            Tool ToolInfo = new Tool();
            ToolInfo.Title = ResourceHelper.GetString("SNewToolGroup");
            TreeNode nd = new TreeNode();
            nd.Text = ToolInfo.Title;
            nd.Tag = ToolInfo;
            nd.ImageIndex = 1;
            // Relies on SetState enabling this item only for a selected group node, so
            // SelectedNode is not null here.
            this.tvTools.SelectedNode.Nodes.Add(nd);

            Tool tool = this.tvTools.SelectedNode.Tag as Tool;
            // The new Tool also goes into the parent Tool's list; writing the Tag back stores the
            // same reference, and SaveTool rebuilds that list from the nodes on save.
            tool.Tools.Add(ToolInfo);
            this.tvTools.SelectedNode.Tag = tool;

            // Selecting the new node can raise AfterSelect before the flags below are set.
            this.tvTools.SelectedNode = nd;

            this.LoadInfo(ToolInfo);

            // IsAdding tells tsbCancel_Click to remove this node if the entry is abandoned;
            // IsEditing locks the tree until Save or Cancel.
            this.IsAdding = true;
            this.IsEditing = true;
            this.SetState();
        }
        /// <summary>
        /// 添加兄弟组菜单项点击事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void tsmAddSiblingGroup_Click(object sender, EventArgs e)
        {
            this.ClearInfo();

            Tool ToolInfo = new Tool();
            ToolInfo.Title = ResourceHelper.GetString("SNewToolGroup");
            TreeNode nd = new TreeNode();
            nd.Text = ToolInfo.Title;
            nd.Tag = ToolInfo;
            // ImageIndex 1 marks a group, so SaveInfo will require only a title.
            nd.ImageIndex = 1;
            // With nothing selected or at the top level the new entry goes straight into the tree,
            // and Manager.Tools picks it up from the nodes on save.
            if (this.tvTools.SelectedNode == null || this.tvTools.SelectedNode.Parent == null)
            {
                this.tvTools.Nodes.Add(nd);
            }
            else
            {
                // The node is appended at the end of the parent's children, not placed right after
                // the selected node.
                this.tvTools.SelectedNode.Parent.Nodes.Add(nd);

                Tool tool = this.tvTools.SelectedNode.Parent.Tag as Tool;
                tool.Tools.Add(ToolInfo);
                this.tvTools.SelectedNode.Parent.Tag = tool;
            }

            this.tvTools.SelectedNode = nd;

            this.LoadInfo(ToolInfo);

            // Same flags as for a child group, so Cancel removes this node too.
            this.IsAdding = true;
            this.IsEditing = true;
            this.SetState();
        }
        /// <summary>
        /// 添加子工具菜单项点击事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void tsmAddChildTool_Click(object sender, EventArgs e)
        {
            this.ClearInfo();

            Tool ToolInfo = new Tool();
            ToolInfo.Title = ResourceHelper.GetString("SNewTool");
            TreeNode nd = new TreeNode();
            nd.Text = ToolInfo.Title;
            nd.Tag = ToolInfo;
            // ImageIndex 0 makes the node a tool, so SetState enables the command fields and
            // SaveInfo will demand IsOK.
            nd.ImageIndex = 0;
            // As with child groups, this item is enabled only for a selected group node.
            this.tvTools.SelectedNode.Nodes.Add(nd);

            Tool tool = this.tvTools.SelectedNode.Tag as Tool;
            tool.Tools.Add(ToolInfo);
            this.tvTools.SelectedNode.Tag = tool;

            this.tvTools.SelectedNode = nd;

            this.LoadInfo(ToolInfo);

            this.IsAdding = true;
            this.IsEditing = true;
            this.SetState();
        }
        /// <summary>
        /// 添加兄弟工具菜单项点击事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void tsmAddSiblingTool_Click(object sender, EventArgs e)
        {
            this.ClearInfo();

            Tool ToolInfo = new Tool();
            ToolInfo.Title = ResourceHelper.GetString("SNewTool");
            TreeNode nd = new TreeNode();
            nd.Text = ToolInfo.Title;
            nd.Tag = ToolInfo;
            nd.ImageIndex = 0;
            // With nothing selected or at the top level the new tool goes straight into the tree,
            // and Manager.Tools picks it up from the nodes on save.
            if (this.tvTools.SelectedNode == null || this.tvTools.SelectedNode.Parent == null)
            {
                this.tvTools.Nodes.Add(nd);
            }
            else
            {
                // Appended at the end of the parent's children, like a sibling group.
                this.tvTools.SelectedNode.Parent.Nodes.Add(nd);

                Tool tool = this.tvTools.SelectedNode.Parent.Tag as Tool;
                tool.Tools.Add(ToolInfo);
                this.tvTools.SelectedNode.Parent.Tag = tool;
            }

            this.tvTools.SelectedNode = nd;

            this.LoadInfo(ToolInfo);

            this.IsAdding = true;
            this.IsEditing = true;
            this.SetState();
        }
        /// <summary>
        /// 删除按钮事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            if (this.tvTools.SelectedNode == null)
            {
                return;
            }

            // Remove takes the node's whole subtree; no Tools list is changed here, since the
            // lists are rebuilt from the tree on save.
            if (MessageBox.Show(ResourceHelper.GetString("SDeleteSelectedItemConfirm"), Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                this.tvTools.SelectedNode.Remove();
                // Clearing the fields raises change events that set IsEditing, so both flags are
                // reset after it; any pending edit or add goes away with the node.
                this.tvTools.SelectedNode = null;
                this.ClearInfo();
                this.IsEditing = false;
                this.IsAdding = false;
            }

            this.SetState();
        }
        /// <summary>
        /// 上移工具(组)按钮事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void tsbUp_Click(object sender, EventArgs e)
        {
            if (this.tvTools.SelectedNode == null)
            {
                return;
            }

            TreeNode PrevNode = this.tvTools.SelectedNode.PrevNode;
            if (PrevNode != null)
            {
                TreeNode SelectedNode = this.tvTools.SelectedNode;
                // The selected node is removed and reinserted at PrevNode's index in the same
                // collection: for siblings A, B, C with C selected, removing C leaves A, B, and
                // inserting at B's index 1 gives A, C, B.
                this.tvTools.SelectedNode.Remove();
                TreeNodeCollection Nodes = PrevNode.Parent == null ? this.tvTools.Nodes : PrevNode.Parent.Nodes;
                Nodes.Insert(Nodes.IndexOf(PrevNode), SelectedNode);
                // The moved node is made the selection again after being removed and reinserted.
                this.tvTools.SelectedNode = SelectedNode;
                // A move counts as an edit, locking the tree and enabling Save; Cancel afterwards
                // does not restore the old order.
                this.IsEditing = true;
            }

            this.SetState();
        }
        /// <summary>
        /// 下移工具(组)按钮事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void tsbDown_Click(object sender, EventArgs e)
        {
            if (this.tvTools.SelectedNode == null)
            {
                return;
            }

            TreeNode NextNode = this.tvTools.SelectedNode.NextNode;
            if (NextNode != null)
            {
                TreeNode SelectedNode = this.tvTools.SelectedNode;
                // Here the neighbour moves instead: for A, B, C with A selected, B is removed
                // leaving A, C, and reinserted at A's index 0, giving B, A, C.
                NextNode.Remove();
                TreeNodeCollection Nodes = SelectedNode.Parent == null ? this.tvTools.Nodes : SelectedNode.Parent.Nodes;
                Nodes.Insert(Nodes.IndexOf(SelectedNode), NextNode);
                this.tvTools.SelectedNode = SelectedNode;
                this.IsEditing = true;
            }

            this.SetState();
        }

        /// <summary>
        /// 保存菜单点击事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            // SaveTools' result is ignored; when a check fails, SaveInfo has already shown its
            // message.
            this.SaveTools();
            this.SetState();
        }
        /// <summary>
        /// 取消编辑菜单项点击事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void tsbCancel_Click(object sender, EventArgs e)
        {
            // Nothing to undo unless a node with a Tag is being edited.
            if (this.tvTools.SelectedNode == null ||
                this.tvTools.SelectedNode.Tag == null ||
                !this.IsEditing)
            {
                return;
            }

            if (this.IsAdding)
            {
                // Only an entry added in this edit is removed. The parent Tool's Tools list is
                // left as is, and SaveTool drops the entry on save. Field edits reach the Tag only
                // through SaveInfo, so the fields are refilled from the node now selected.
                this.tvTools.SelectedNode.Remove();
                this.IsAdding = false;
            }
            this.IsEditing = false;
            // If the removal left no Tool selected, SelectedTool is null and LoadInfo leaves the
            // fields as they were.
            this.LoadInfo(this.SelectedTool);

            this.SetState();
        }
        /// <summary>
        /// 关闭菜单点击事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            // Closes without writing; only SaveTools calls Manager.Save, so tree changes not yet
            // saved are not persisted.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Shared by the TextChanged event of all four text boxes and the CheckedChanged event of
        /// every radio button and check box; any user change marks the form as editing.
        /// </summary>
        private void Something_Changed(object sender, EventArgs e)
        {
            // Changes made by LoadInfo are not edits.
            if (this.IsLoading)
            {
                return;
            }

            this.IsEditing = true;
            this.SetState();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when managed resources are being released; the child
            // controls are disposed by the base Form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 初始化界面组件
        /// </summary>
        private void InitializeComponent()
        {
            this.tvTools = new System.Windows.Forms.TreeView();
            this.tsAction = new System.Windows.Forms.ToolStrip();
            this.tssbAdd = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmAddChildGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddSiblingGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmAddChildTool = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddSiblingTool = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbUp = new System.Windows.Forms.ToolStripButton();
            this.tsbDown = new System.Windows.Forms.ToolStripButton();
            this.tsbCancel = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.gbSetting = new System.Windows.Forms.GroupBox();
            this.gbOption = new System.Windows.Forms.GroupBox();
            this.rbSaveAllFiles = new System.Windows.Forms.RadioButton();
            this.rbSaveCurrentFile = new System.Windows.Forms.RadioButton();
            this.rbSaveNone = new System.Windows.Forms.RadioButton();
            this.ckbShowWindow = new System.Windows.Forms.CheckBox();
            this.ckbPromptForModify = new System.Windows.Forms.CheckBox();
            this.ckbCaptureOutput = new System.Windows.Forms.CheckBox();
            this.gbType = new System.Windows.Forms.GroupBox();
            this.rbWindows = new System.Windows.Forms.RadioButton();
            this.rbDos = new System.Windows.Forms.RadioButton();
            this.btnSelectDirectory = new System.Windows.Forms.Button();
            this.btnSelectIcon = new System.Windows.Forms.Button();
            this.btnSelectFilename = new System.Windows.Forms.Button();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.txtWorkDirectory = new System.Windows.Forms.TextBox();
            this.txtIcon = new System.Windows.Forms.TextBox();
            this.txtCommand = new System.Windows.Forms.TextBox();
            this.lblWorkDirectory = new System.Windows.Forms.Label();
            this.lblIcon = new System.Windows.Forms.Label();
            this.lblCommand = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tsAction.SuspendLayout();
            this.gbSetting.SuspendLayout();
            this.gbOption.SuspendLayout();
            this.gbType.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvTools
            // 
            this.tvTools.HideSelection = false;
            this.tvTools.Location = new System.Drawing.Point(16, 43);
            this.tvTools.Name = "tvTools";
            this.tvTools.Size = new System.Drawing.Size(217, 372);
            this.tvTools.TabIndex = 1;
            this.tvTools.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTools_NodeMouseClick);
            this.tvTools.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTools_AfterSelect);
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssbAdd,
            this.tsbDelete,
            this.tsbUp,
            this.tsbDown,
            this.tsbSave,
            this.tsbCancel,
            this.tsbClose});
            this.tsAction.Location = new System.Drawing.Point(0, 0);
            this.tsAction.Name = "tsAction";
            this.tsAction.Size = new System.Drawing.Size(610, 25);
            this.tsAction.TabIndex = 0;
            this.tsAction.Text = "toolStrip1";
            // 
            // tssbAdd
            // 
            this.tssbAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAddChildGroup,
            this.tsmAddSiblingGroup,
            this.toolStripMenuItem1,
            this.tsmAddChildTool,
            this.tsmAddSiblingTool});
            this.tssbAdd.Name = "tssbAdd";
            this.tssbAdd.Size = new System.Drawing.Size(48, 22);
            this.tssbAdd.Text = "&Add";
            this.tssbAdd.ButtonClick += new System.EventHandler(this.tsmAddSiblingGroup_Click);
            // 
            // tsmAddChildGroup
            // 
            this.tsmAddChildGroup.Name = "tsmAddChildGroup";
            this.tsmAddChildGroup.Size = new System.Drawing.Size(184, 22);
            this.tsmAddChildGroup.Text = "Add &Child Group";
            this.tsmAddChildGroup.Click += new System.EventHandler(this.tsmAddChildGroup_Click);
            // 
            // tsmAddSiblingGroup
            // 
            this.tsmAddSiblingGroup.Name = "tsmAddSiblingGroup";
            this.tsmAddSiblingGroup.Size = new System.Drawing.Size(184, 22);
            this.tsmAddSiblingGroup.Text = "Add &Sibling Group";
            this.tsmAddSiblingGroup.Click += new System.EventHandler(this.tsmAddSiblingGroup_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(181, 6);
            // 
            // tsmAddChildTool
            // 
            this.tsmAddChildTool.Name = "tsmAddChildTool";
            this.tsmAddChildTool.Size = new System.Drawing.Size(184, 22);
            this.tsmAddChildTool.Text = "Add Child &Tool";
            this.tsmAddChildTool.Click += new System.EventHandler(this.tsmAddChildTool_Click);
            // 
            // tsmAddSiblingTool
            // 
            this.tsmAddSiblingTool.Name = "tsmAddSiblingTool";
            this.tsmAddSiblingTool.Size = new System.Drawing.Size(184, 22);
            this.tsmAddSiblingTool.Text = "Add Sibling T&ool";
            this.tsmAddSiblingTool.Click += new System.EventHandler(this.tsmAddSiblingTool_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(49, 22);
            this.tsbDelete.Text = "&Delete";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // tsbUp
            // 
            this.tsbUp.Name = "tsbUp";
            this.tsbUp.Size = new System.Drawing.Size(29, 22);
            this.tsbUp.Text = "&Up";
            this.tsbUp.Click += new System.EventHandler(this.tsbUp_Click);
            // 
            // tsbDown
            // 
            this.tsbDown.Name = "tsbDown";
            this.tsbDown.Size = new System.Drawing.Size(45, 22);
            this.tsbDown.Text = "&Down";
            this.tsbDown.Click += new System.EventHandler(this.tsbDown_Click);
            // 
            // tsbCancel
            // 
            this.tsbCancel.Name = "tsbCancel";
            this.tsbCancel.Size = new System.Drawing.Size(50, 22);
            this.tsbCancel.Text = "&Cancel";
            this.tsbCancel.Click += new System.EventHandler(this.tsbCancel_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(39, 22);
            this.tsbSave.Text = "&Save";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbClose
            // 
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Size = new System.Drawing.Size(44, 22);
            this.tsbClose.Text = "Cl&ose";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // gbSetting
            // 
            this.gbSetting.Controls.Add(this.gbOption);
            this.gbSetting.Controls.Add(this.gbType);
            this.gbSetting.Controls.Add(this.btnSelectDirectory);
            this.gbSetting.Controls.Add(this.btnSelectIcon);
            this.gbSetting.Controls.Add(this.btnSelectFilename);
            this.gbSetting.Controls.Add(this.txtTitle);
            this.gbSetting.Controls.Add(this.txtWorkDirectory);
            this.gbSetting.Controls.Add(this.txtIcon);
            this.gbSetting.Controls.Add(this.txtCommand);
            this.gbSetting.Controls.Add(this.lblWorkDirectory);
            this.gbSetting.Controls.Add(this.lblIcon);
            this.gbSetting.Controls.Add(this.lblCommand);
            this.gbSetting.Controls.Add(this.lblTitle);
            this.gbSetting.Location = new System.Drawing.Point(249, 43);
            this.gbSetting.Name = "gbSetting";
            this.gbSetting.Size = new System.Drawing.Size(347, 372);
            this.gbSetting.TabIndex = 2;
            this.gbSetting.TabStop = false;
            this.gbSetting.Text = "Setting";
            // 
            // gbOption
            // 
            this.gbOption.Controls.Add(this.rbSaveAllFiles);
            this.gbOption.Controls.Add(this.rbSaveCurrentFile);
            this.gbOption.Controls.Add(this.rbSaveNone);
            this.gbOption.Controls.Add(this.ckbShowWindow);
            this.gbOption.Controls.Add(this.ckbPromptForModify);
            this.gbOption.Controls.Add(this.ckbCaptureOutput);
            this.gbOption.Location = new System.Drawing.Point(19, 268);
            this.gbOption.Name = "gbOption";
            this.gbOption.Size = new System.Drawing.Size(309, 94);
            this.gbOption.TabIndex = 17;
            this.gbOption.TabStop = false;
            this.gbOption.Text = "Option";
            // 
            // rbSaveAllFiles
            // 
            this.rbSaveAllFiles.AutoSize = true;
            this.rbSaveAllFiles.Location = new System.Drawing.Point(135, 21);
            this.rbSaveAllFiles.Name = "rbSaveAllFiles";
            this.rbSaveAllFiles.Size = new System.Drawing.Size(93, 18);
            this.rbSaveAllFiles.TabIndex = 19;
            this.rbSaveAllFiles.Text = "Save All Files";
            this.rbSaveAllFiles.UseVisualStyleBackColor = true;
            this.rbSaveAllFiles.CheckedChanged += new System.EventHandler(this.Something_Changed);
            // 
            // rbSaveCurrentFile
            // 
            this.rbSaveCurrentFile.AutoSize = true;
            this.rbSaveCurrentFile.Location = new System.Drawing.Point(12, 21);
            this.rbSaveCurrentFile.Name = "rbSaveCurrentFile";
            this.rbSaveCurrentFile.Size = new System.Drawing.Size(117, 18);
            this.rbSaveCurrentFile.TabIndex = 18;
            this.rbSaveCurrentFile.Text = "Save Current File";
            this.rbSaveCurrentFile.UseVisualStyleBackColor = true;
            this.rbSaveCurrentFile.CheckedChanged += new System.EventHandler(this.Something_Changed);
            // 
            // rbSaveNone
            // 
            this.rbSaveNone.AutoSize = true;
            this.rbSaveNone.Checked = true;
            this.rbSaveNone.Location = new System.Drawing.Point(234, 21);
            this.rbSaveNone.Name = "rbSaveNone";
            this.rbSaveNone.Size = new System.Drawing.Size(54, 18);
            this.rbSaveNone.TabIndex = 20;
            this.rbSaveNone.TabStop = true;
            this.rbSaveNone.Text = "None";
            this.rbSaveNone.UseVisualStyleBackColor = true;
            this.rbSaveNone.CheckedChanged += new System.EventHandler(this.Something_Changed);
            // 
            // ckbShowWindow
            // 
            this.ckbShowWindow.AutoSize = true;
            this.ckbShowWindow.Checked = true;
            this.ckbShowWindow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbShowWindow.Location = new System.Drawing.Point(171, 44);
            this.ckbShowWindow.Name = "ckbShowWindow";
            this.ckbShowWindow.Size = new System.Drawing.Size(106, 18);
            this.ckbShowWindow.TabIndex = 22;
            this.ckbShowWindow.Text = "Show Window";
            this.ckbShowWindow.UseVisualStyleBackColor = true;
            this.ckbShowWindow.CheckedChanged += new System.EventHandler(this.Something_Changed);
            // 
            // ckbPromptForModify
            // 
            this.ckbPromptForModify.AutoSize = true;
            this.ckbPromptForModify.Location = new System.Drawing.Point(12, 68);
            this.ckbPromptForModify.Name = "ckbPromptForModify";
            this.ckbPromptForModify.Size = new System.Drawing.Size(124, 18);
            this.ckbPromptForModify.TabIndex = 23;
            this.ckbPromptForModify.Text = "Prompt for Modify";
            this.ckbPromptForModify.UseVisualStyleBackColor = true;
            this.ckbPromptForModify.CheckedChanged += new System.EventHandler(this.Something_Changed);
            // 
            // ckbCaptureOutput
            // 
            this.ckbCaptureOutput.AutoSize = true;
            this.ckbCaptureOutput.Location = new System.Drawing.Point(12, 44);
            this.ckbCaptureOutput.Name = "ckbCaptureOutput";
            this.ckbCaptureOutput.Size = new System.Drawing.Size(139, 18);
            this.ckbCaptureOutput.TabIndex = 21;
            this.ckbCaptureOutput.Text = "Capture Output Info";
            this.ckbCaptureOutput.UseVisualStyleBackColor = true;
            this.ckbCaptureOutput.CheckedChanged += new System.EventHandler(this.Something_Changed);
            // 
            // gbType
            // 
            this.gbType.Controls.Add(this.rbWindows);
            this.gbType.Controls.Add(this.rbDos);
            this.gbType.Location = new System.Drawing.Point(20, 210);
            this.gbType.Name = "gbType";
            this.gbType.Size = new System.Drawing.Size(308, 52);
            this.gbType.TabIndex = 14;
            this.gbType.TabStop = false;
            this.gbType.Text = "Type";
            // 
            // rbWindows
            // 
            this.rbWindows.AutoSize = true;
            this.rbWindows.Checked = true;
            this.rbWindows.Location = new System.Drawing.Point(134, 24);
            this.rbWindows.Name = "rbWindows";
            this.rbWindows.Size = new System.Drawing.Size(138, 18);
            this.rbWindows.TabIndex = 16;
            this.rbWindows.TabStop = true;
            this.rbWindows.Text = "Windows Application";
            this.rbWindows.UseVisualStyleBackColor = true;
            this.rbWindows.CheckedChanged += new System.EventHandler(this.Something_Changed);
            // 
            // rbDos
            // 
            this.rbDos.AutoSize = true;
            this.rbDos.Location = new System.Drawing.Point(11, 24);
            this.rbDos.Name = "rbDos";
            this.rbDos.Size = new System.Drawing.Size(108, 18);
            this.rbDos.TabIndex = 15;
            this.rbDos.Text = "Dos Application";
            this.rbDos.UseVisualStyleBackColor = true;
            this.rbDos.CheckedChanged += new System.EventHandler(this.Something_Changed);
            // 
            // btnSelectDirectory
            // 
            this.btnSelectDirectory.Location = new System.Drawing.Point(301, 129);
            this.btnSelectDirectory.Name = "btnSelectDirectory";
            this.btnSelectDirectory.Size = new System.Drawing.Size(27, 22);
            this.btnSelectDirectory.TabIndex = 10;
            this.btnSelectDirectory.Text = "...";
            this.btnSelectDirectory.UseVisualStyleBackColor = true;
            this.btnSelectDirectory.Click += new System.EventHandler(this.btnSelectDirectory_Click);
            // 
            // btnSelectIcon
            // 
            this.btnSelectIcon.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectIcon.Location = new System.Drawing.Point(300, 173);
            this.btnSelectIcon.Name = "btnSelectIcon";
            this.btnSelectIcon.Size = new System.Drawing.Size(28, 22);
            this.btnSelectIcon.TabIndex = 13;
            this.btnSelectIcon.Text = "...";
            this.btnSelectIcon.UseVisualStyleBackColor = true;
            this.btnSelectIcon.Click += new System.EventHandler(this.btnSelectIcon_Click);
            // 
            // btnSelectFilename
            // 
            this.btnSelectFilename.Location = new System.Drawing.Point(300, 84);
            this.btnSelectFilename.Name = "btnSelectFilename";
            this.btnSelectFilename.Size = new System.Drawing.Size(28, 22);
            this.btnSelectFilename.TabIndex = 7;
            this.btnSelectFilename.Text = "...";
            this.btnSelectFilename.UseVisualStyleBackColor = true;
            this.btnSelectFilename.Click += new System.EventHandler(this.btnSelectFilename_Click);
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(21, 41);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(307, 22);
            this.txtTitle.TabIndex = 4;
            this.txtTitle.TextChanged += new System.EventHandler(this.Something_Changed);
            // 
            // txtWorkDirectory
            // 
            this.txtWorkDirectory.Location = new System.Drawing.Point(21, 129);
            this.txtWorkDirectory.Name = "txtWorkDirectory";
            this.txtWorkDirectory.Size = new System.Drawing.Size(275, 22);
            this.txtWorkDirectory.TabIndex = 9;
            this.txtWorkDirectory.TextChanged += new System.EventHandler(this.Something_Changed);
            // 
            // txtIcon
            // 
            this.txtIcon.Location = new System.Drawing.Point(21, 173);
            this.txtIcon.Name = "txtIcon";
            this.txtIcon.Size = new System.Drawing.Size(275, 22);
            this.txtIcon.TabIndex = 12;
            this.txtIcon.TextChanged += new System.EventHandler(this.Something_Changed);
            // 
            // txtCommand
            // 
            this.txtCommand.Location = new System.Drawing.Point(21, 84);
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.Size = new System.Drawing.Size(275, 22);
            this.txtCommand.TabIndex = 6;
            this.txtCommand.TextChanged += new System.EventHandler(this.Something_Changed);
            // 
            // lblWorkDirectory
            // 
            this.lblWorkDirectory.AutoSize = true;
            this.lblWorkDirectory.Location = new System.Drawing.Point(17, 112);
            this.lblWorkDirectory.Name = "lblWorkDirectory";
            this.lblWorkDirectory.Size = new System.Drawing.Size(67, 14);
            this.lblWorkDirectory.TabIndex = 8;
            this.lblWorkDirectory.Text = "Start Path:";
            // 
            // lblIcon
            // 
            this.lblIcon.AutoSize = true;
            this.lblIcon.Location = new System.Drawing.Point(17, 156);
            this.lblIcon.Name = "lblIcon";
            this.lblIcon.Size = new System.Drawing.Size(35, 14);
            this.lblIcon.TabIndex = 11;
            this.lblIcon.Text = "Icon:";
            // 
            // lblCommand
            // 
            this.lblCommand.AutoSize = true;
            this.lblCommand.Location = new System.Drawing.Point(17, 66);
            this.lblCommand.Name = "lblCommand";
            this.lblCommand.Size = new System.Drawing.Size(65, 14);
            this.lblCommand.TabIndex = 5;
            this.lblCommand.Text = "&Command:";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(17, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(35, 14);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "Title:";
            // 
            // ToolsSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 426);
            this.Controls.Add(this.gbSetting);
            this.Controls.Add(this.tsAction);
            this.Controls.Add(this.tvTools);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToolsSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tools Setting";
            this.Load += new System.EventHandler(this.ToolsSetting_Load);
            this.tsAction.ResumeLayout(false);
            this.tsAction.PerformLayout();
            this.gbSetting.ResumeLayout(false);
            this.gbSetting.PerformLayout();
            this.gbOption.ResumeLayout(false);
            this.gbOption.PerformLayout();
            this.gbType.ResumeLayout(false);
            this.gbType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
	}
}
