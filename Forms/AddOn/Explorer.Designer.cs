namespace iNotepad.Forms.AddOn
{
    partial class Explorer
    {
        /// <summary>
        /// 必需的設計工具變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripSeparator tssBlank1;
        private System.Windows.Forms.ToolStripButton tsbProperty;
        private System.Windows.Forms.ToolStripButton tsbLocate;
        private System.Windows.Forms.ToolStripButton tsbReplaceInFiles;
        private System.Windows.Forms.ToolStripButton tsbFindInFiles;
        private System.Windows.Forms.ToolStripButton tsbOpenInEditor;
        private System.Windows.Forms.ToolStrip tsAction;
        private System.Windows.Forms.ToolStripSeparator tssBlank0;
        private System.Windows.Forms.ToolStripButton tsbDefaultOpen;
        private System.Windows.Forms.ToolStripButton tsbCopyFilename;
        private FileBrowser.Browser tvExplorer;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tssBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbProperty = new System.Windows.Forms.ToolStripButton();
            this.tsbLocate = new System.Windows.Forms.ToolStripButton();
            this.tsbReplaceInFiles = new System.Windows.Forms.ToolStripButton();
            this.tsbFindInFiles = new System.Windows.Forms.ToolStripButton();
            this.tsbOpenInEditor = new System.Windows.Forms.ToolStripButton();
            this.tsAction = new System.Windows.Forms.ToolStrip();
            this.tssBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDefaultOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbCopyFilename = new System.Windows.Forms.ToolStripButton();
            this.tvExplorer = new FileBrowser.Browser();
            this.tsAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // tssBlank1
            // 
            this.tssBlank1.Name = "tssBlank1";
            this.tssBlank1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbProperty
            // 
            this.tsbProperty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbProperty.Name = "tsbProperty";
            this.tsbProperty.Size = new System.Drawing.Size(23, 22);
            this.tsbProperty.Click += new System.EventHandler(this.tsbProperty_Click);
            // 
            // tsbLocate
            // 
            this.tsbLocate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLocate.Name = "tsbLocate";
            this.tsbLocate.Size = new System.Drawing.Size(23, 22);
            this.tsbLocate.Click += new System.EventHandler(this.tsbLocate_Click);
            // 
            // tsbReplaceInFiles
            // 
            this.tsbReplaceInFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbReplaceInFiles.Name = "tsbReplaceInFiles";
            this.tsbReplaceInFiles.Size = new System.Drawing.Size(23, 22);
            this.tsbReplaceInFiles.Click += new System.EventHandler(this.tsbReplace_Click);
            // 
            // tsbFindInFiles
            // 
            this.tsbFindInFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFindInFiles.Name = "tsbFindInFiles";
            this.tsbFindInFiles.Size = new System.Drawing.Size(23, 22);
            this.tsbFindInFiles.Click += new System.EventHandler(this.tsbSearch_Click);
            // 
            // tsbOpenInEditor
            // 
            this.tsbOpenInEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpenInEditor.Name = "tsbOpenInEditor";
            this.tsbOpenInEditor.Size = new System.Drawing.Size(23, 22);
            this.tsbOpenInEditor.Click += new System.EventHandler(this.tsbOpenInEditor_Click);
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpenInEditor,
            this.tssBlank0,
            this.tsbCopyFilename,
            this.tsbProperty,
            this.tsbLocate,
            this.tsbDefaultOpen,
            this.tssBlank1,
            this.tsbFindInFiles,
            this.tsbReplaceInFiles});
            this.tsAction.Location = new System.Drawing.Point(0, 0);
            this.tsAction.Name = "tsAction";
            this.tsAction.Size = new System.Drawing.Size(292, 25);
            this.tsAction.TabIndex = 2;
            // 
            // tssBlank0
            // 
            this.tssBlank0.Name = "tssBlank0";
            this.tssBlank0.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbDefaultOpen
            // 
            this.tsbDefaultOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDefaultOpen.Name = "tsbDefaultOpen";
            this.tsbDefaultOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbDefaultOpen.Click += new System.EventHandler(this.tsbDefaultOpen_Click);
            // 
            // tsbCopyFilename
            // 
            this.tsbCopyFilename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopyFilename.Name = "tsbCopyFilename";
            this.tsbCopyFilename.Size = new System.Drawing.Size(23, 22);
            this.tsbCopyFilename.Click += new System.EventHandler(this.tsbCopyFilename_Click);
            // 
            // tvExplorer
            // 
            this.tvExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvExplorer.Location = new System.Drawing.Point(0, 25);
            this.tvExplorer.Name = "tvExplorer";
            this.tvExplorer.Size = new System.Drawing.Size(292, 247);
            this.tvExplorer.TabIndex = 3;
            this.tvExplorer.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvExplorer_NodeMouseDoubleClick);
            // 
            // Explorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 272);
            this.Controls.Add(this.tvExplorer);
            this.Controls.Add(this.tsAction);
            this.Name = "Explorer";
            this.TabText = "Explorer";
            this.Text = "Explorer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Explorer_FormClosed);
            this.Load += new System.EventHandler(this.Explorer_Load);
            this.tsAction.ResumeLayout(false);
            this.tsAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
