namespace iNotepad.Favorite
{
    partial class FavoriteView
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsAction = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbAddGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbAddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbAddProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbAddURL = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbAddCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tssBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbProperty = new System.Windows.Forms.ToolStripButton();
            this.tssBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbImport = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.tssBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbLocate = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbDefaultOpen = new System.Windows.Forms.ToolStripButton();
            this.tvFavorite = new System.Windows.Forms.TreeView();
            this.cmsActions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddURL = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmImport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmLocate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDefaultOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.ilIcon = new System.Windows.Forms.ImageList(this.components);
            this.tsAction.SuspendLayout();
            this.cmsActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpen,
            this.tsbProperty,
            this.tssBlank0,
            this.tsbAdd,
            this.tsbDelete,
            this.tssBlank1,
            this.tsbImport,
            this.tsbExport,
            this.tssBlank2,
            this.tsbLocate,
            this.tsbDefaultOpen});
            this.tsAction.Location = new System.Drawing.Point(0, 0);
            this.tsAction.Name = "tsAction";
            this.tsAction.Size = new System.Drawing.Size(295, 25);
            this.tsAction.TabIndex = 4;
            this.tsAction.Text = "toolStrip1";
            // 
            // tsbAdd
            // 
            this.tsbAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddGroup,
            this.tsbAddFolder,
            this.tsbAddFile,
            this.tsbAddProject,
            this.tsbAddURL,
            this.tsbAddCommand});
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(13, 22);
            this.tsbAdd.Text = "Add";
            // 
            // tsbAddGroup
            // 
            this.tsbAddGroup.Name = "tsbAddGroup";
            this.tsbAddGroup.Size = new System.Drawing.Size(136, 22);
            this.tsbAddGroup.Text = "&Group";
            this.tsbAddGroup.Click += new System.EventHandler(this.tsbAddGroup_Click);
            // 
            // tsbAddFolder
            // 
            this.tsbAddFolder.Name = "tsbAddFolder";
            this.tsbAddFolder.Size = new System.Drawing.Size(136, 22);
            this.tsbAddFolder.Text = "Fol&der";
            this.tsbAddFolder.Click += new System.EventHandler(this.tsbAddFolder_Click);
            // 
            // tsbAddFile
            // 
            this.tsbAddFile.Name = "tsbAddFile";
            this.tsbAddFile.Size = new System.Drawing.Size(136, 22);
            this.tsbAddFile.Text = "&File";
            this.tsbAddFile.Click += new System.EventHandler(this.tsbAddFile_Click);
            // 
            // tsbAddProject
            // 
            this.tsbAddProject.Name = "tsbAddProject";
            this.tsbAddProject.Size = new System.Drawing.Size(136, 22);
            this.tsbAddProject.Text = "&Project";
            this.tsbAddProject.Click += new System.EventHandler(this.tsbAddProject_Click);
            // 
            // tsbAddURL
            // 
            this.tsbAddURL.Name = "tsbAddURL";
            this.tsbAddURL.Size = new System.Drawing.Size(136, 22);
            this.tsbAddURL.Text = "&URL";
            this.tsbAddURL.Click += new System.EventHandler(this.tsbAddURL_Click);
            // 
            // tsbAddCommand
            // 
            this.tsbAddCommand.Name = "tsbAddCommand";
            this.tsbAddCommand.Size = new System.Drawing.Size(136, 22);
            this.tsbAddCommand.Text = "&Command";
            this.tsbAddCommand.Click += new System.EventHandler(this.tsbAddCommand_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // tssBlank0
            // 
            this.tssBlank0.Name = "tssBlank0";
            this.tssBlank0.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbProperty
            // 
            this.tsbProperty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbProperty.Name = "tsbProperty";
            this.tsbProperty.Size = new System.Drawing.Size(23, 22);
            this.tsbProperty.Click += new System.EventHandler(this.tsbProperty_Click);
            // 
            // tssBlank1
            // 
            this.tssBlank1.Name = "tssBlank1";
            this.tssBlank1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbImport
            // 
            this.tsbImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbImport.Name = "tsbImport";
            this.tsbImport.Size = new System.Drawing.Size(23, 22);
            this.tsbImport.Click += new System.EventHandler(this.tsbImport_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(23, 22);
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // tssBlank2
            // 
            this.tssBlank2.Name = "tssBlank2";
            this.tssBlank2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbLocate
            // 
            this.tsbLocate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLocate.Name = "tsbLocate";
            this.tsbLocate.Size = new System.Drawing.Size(23, 22);
            this.tsbLocate.Click += new System.EventHandler(this.tsbLocate_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbDefaultOpen
            // 
            this.tsbDefaultOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDefaultOpen.Name = "tsbDefaultOpen";
            this.tsbDefaultOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbDefaultOpen.Click += new System.EventHandler(this.tsbDefaultOpen_Click);
            // 
            // tvFavorite
            // 
            this.tvFavorite.AllowDrop = true;
            this.tvFavorite.ContextMenuStrip = this.cmsActions;
            this.tvFavorite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvFavorite.HideSelection = false;
            this.tvFavorite.ImageIndex = 0;
            this.tvFavorite.ImageList = this.ilIcon;
            this.tvFavorite.Location = new System.Drawing.Point(0, 25);
            this.tvFavorite.Name = "tvFavorite";
            this.tvFavorite.SelectedImageIndex = 0;
            this.tvFavorite.ShowNodeToolTips = true;
            this.tvFavorite.Size = new System.Drawing.Size(295, 207);
            this.tvFavorite.TabIndex = 5;
            this.tvFavorite.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvFavorite_NodeMouseDoubleClick);
            this.tvFavorite.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvFavorite_DragDrop);
            this.tvFavorite.DragOver += new System.Windows.Forms.DragEventHandler(this.tvFavorite_DragOver);
            this.tvFavorite.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFavorite_AfterSelect);
            this.tvFavorite.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvFavorite_ItemDrag);
            // 
            // cmsActions
            // 
            this.cmsActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAdd,
            this.tsmDelete,
            this.tsmBlank0,
            this.tsmProperty,
            this.tsmBlank1,
            this.tsmImport,
            this.tsmExport,
            this.tsmBlank2,
            this.tsmLocate,
            this.tsmOpen,
            this.tsmDefaultOpen});
            this.cmsActions.Name = "cmsActions";
            this.cmsActions.Size = new System.Drawing.Size(154, 198);
            this.cmsActions.Opening += new System.ComponentModel.CancelEventHandler(this.cmsActions_Opening);
            // 
            // tsmAdd
            // 
            this.tsmAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAddGroup,
            this.tsmAddFolder,
            this.tsmAddFile,
            this.tsmAddProject,
            this.tsmAddURL,
            this.tsmAddCommand});
            this.tsmAdd.Name = "tsmAdd";
            this.tsmAdd.Size = new System.Drawing.Size(153, 22);
            this.tsmAdd.Text = "&Add";
            // 
            // tsmAddGroup
            // 
            this.tsmAddGroup.Name = "tsmAddGroup";
            this.tsmAddGroup.Size = new System.Drawing.Size(152, 22);
            this.tsmAddGroup.Text = "&Group";
            this.tsmAddGroup.Click += new System.EventHandler(this.tsmAddGroup_Click);
            // 
            // tsmAddFolder
            // 
            this.tsmAddFolder.Name = "tsmAddFolder";
            this.tsmAddFolder.Size = new System.Drawing.Size(152, 22);
            this.tsmAddFolder.Text = "&Folder";
            this.tsmAddFolder.Click += new System.EventHandler(this.tsmAddFolder_Click);
            // 
            // tsmAddFile
            // 
            this.tsmAddFile.Name = "tsmAddFile";
            this.tsmAddFile.Size = new System.Drawing.Size(152, 22);
            this.tsmAddFile.Text = "&File";
            this.tsmAddFile.Click += new System.EventHandler(this.tsmAddFile_Click);
            // 
            // tsmAddProject
            // 
            this.tsmAddProject.Name = "tsmAddProject";
            this.tsmAddProject.Size = new System.Drawing.Size(152, 22);
            this.tsmAddProject.Text = "&Project";
            this.tsmAddProject.Click += new System.EventHandler(this.tsmAddProject_Click);
            // 
            // tsmAddURL
            // 
            this.tsmAddURL.Name = "tsmAddURL";
            this.tsmAddURL.Size = new System.Drawing.Size(152, 22);
            this.tsmAddURL.Text = "&URL";
            this.tsmAddURL.Click += new System.EventHandler(this.tsmAddURL_Click);
            // 
            // tsmAddCommand
            // 
            this.tsmAddCommand.Name = "tsmAddCommand";
            this.tsmAddCommand.Size = new System.Drawing.Size(152, 22);
            this.tsmAddCommand.Text = "&Command";
            this.tsmAddCommand.Click += new System.EventHandler(this.tsmAddCommand_Click);
            // 
            // tsmDelete
            // 
            this.tsmDelete.Name = "tsmDelete";
            this.tsmDelete.Size = new System.Drawing.Size(153, 22);
            this.tsmDelete.Text = "&Delete";
            this.tsmDelete.Click += new System.EventHandler(this.tsmDelete_Click);
            // 
            // tsmBlank0
            // 
            this.tsmBlank0.Name = "tsmBlank0";
            this.tsmBlank0.Size = new System.Drawing.Size(150, 6);
            // 
            // tsmProperty
            // 
            this.tsmProperty.Name = "tsmProperty";
            this.tsmProperty.Size = new System.Drawing.Size(153, 22);
            this.tsmProperty.Text = "&Property";
            this.tsmProperty.Click += new System.EventHandler(this.tsmProperty_Click);
            // 
            // tsmBlank1
            // 
            this.tsmBlank1.Name = "tsmBlank1";
            this.tsmBlank1.Size = new System.Drawing.Size(150, 6);
            // 
            // tsmImport
            // 
            this.tsmImport.Name = "tsmImport";
            this.tsmImport.Size = new System.Drawing.Size(153, 22);
            this.tsmImport.Text = "&Import";
            this.tsmImport.Click += new System.EventHandler(this.tsmImport_Click);
            // 
            // tsmExport
            // 
            this.tsmExport.Name = "tsmExport";
            this.tsmExport.Size = new System.Drawing.Size(153, 22);
            this.tsmExport.Text = "&Export";
            this.tsmExport.Click += new System.EventHandler(this.tsmExport_Click);
            // 
            // tsmBlank2
            // 
            this.tsmBlank2.Name = "tsmBlank2";
            this.tsmBlank2.Size = new System.Drawing.Size(150, 6);
            // 
            // tsmLocate
            // 
            this.tsmLocate.Name = "tsmLocate";
            this.tsmLocate.Size = new System.Drawing.Size(153, 22);
            this.tsmLocate.Text = "&Locate";
            this.tsmLocate.Click += new System.EventHandler(this.tsmLocate_Click);
            // 
            // tsmOpen
            // 
            this.tsmOpen.Name = "tsmOpen";
            this.tsmOpen.Size = new System.Drawing.Size(153, 22);
            this.tsmOpen.Text = "&Open";
            this.tsmOpen.Click += new System.EventHandler(this.tsmOpen_Click);
            // 
            // tsmDefaultOpen
            // 
            this.tsmDefaultOpen.Name = "tsmDefaultOpen";
            this.tsmDefaultOpen.Size = new System.Drawing.Size(153, 22);
            this.tsmDefaultOpen.Text = "&Default Open";
            this.tsmDefaultOpen.Click += new System.EventHandler(this.tsmDefaultOpen_Click);
            // 
            // ilIcon
            // 
            this.ilIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilIcon.ImageSize = new System.Drawing.Size(16, 16);
            this.ilIcon.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FavoriteView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvFavorite);
            this.Controls.Add(this.tsAction);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FavoriteView";
            this.Size = new System.Drawing.Size(295, 232);
            this.Load += new System.EventHandler(this.FavoriteView_Load);
            this.tsAction.ResumeLayout(false);
            this.tsAction.PerformLayout();
            this.cmsActions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsAction;
        private System.Windows.Forms.ToolStripDropDownButton tsbAdd;
        private System.Windows.Forms.ToolStripButton tsbProperty;
        private System.Windows.Forms.TreeView tvFavorite;
        private System.Windows.Forms.ToolStripMenuItem tsbAddFolder;
        private System.Windows.Forms.ToolStripMenuItem tsbAddFile;
        private System.Windows.Forms.ToolStripMenuItem tsbAddProject;
        private System.Windows.Forms.ToolStripMenuItem tsbAddURL;
        private System.Windows.Forms.ToolStripMenuItem tsbAddCommand;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripSeparator tssBlank0;
        private System.Windows.Forms.ToolStripSeparator tssBlank1;
        private System.Windows.Forms.ToolStripButton tsbImport;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripSeparator tssBlank2;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbDefaultOpen;
        private System.Windows.Forms.ImageList ilIcon;
        private System.Windows.Forms.ToolStripMenuItem tsbAddGroup;
        private System.Windows.Forms.ContextMenuStrip cmsActions;
        private System.Windows.Forms.ToolStripMenuItem tsmAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmAddGroup;
        private System.Windows.Forms.ToolStripMenuItem tsmAddFolder;
        private System.Windows.Forms.ToolStripMenuItem tsmAddFile;
        private System.Windows.Forms.ToolStripMenuItem tsmAddProject;
        private System.Windows.Forms.ToolStripMenuItem tsmAddURL;
        private System.Windows.Forms.ToolStripMenuItem tsmAddCommand;
        private System.Windows.Forms.ToolStripMenuItem tsmDelete;
        private System.Windows.Forms.ToolStripSeparator tsmBlank0;
        private System.Windows.Forms.ToolStripMenuItem tsmProperty;
        private System.Windows.Forms.ToolStripSeparator tsmBlank1;
        private System.Windows.Forms.ToolStripMenuItem tsmImport;
        private System.Windows.Forms.ToolStripMenuItem tsmExport;
        private System.Windows.Forms.ToolStripSeparator tsmBlank2;
        private System.Windows.Forms.ToolStripMenuItem tsmOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmDefaultOpen;
        private System.Windows.Forms.ToolStripButton tsbLocate;
        private System.Windows.Forms.ToolStripMenuItem tsmLocate;
    }
}
