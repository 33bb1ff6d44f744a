using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace iNotepad.CommandPrompt
{ 
    partial class CommandView
    {
        IContainer components;

        ToolStrip tsAction;
        ToolStripButton tsbCopy;
        ToolStripButton tsbPaste;
        ToolStripSeparator tssBlank0;
        ToolStripButton tsbClear;
        ToolStripSeparator tssBlank1;
        ToolStripButton tsbChangePath;
        ToolStripButton tsbFileList;
        ToolStripButton tsbHistory;
        ToolStripSeparator tssBlank2;
        ToolStripButton tsbTerminate;
        ToolStripSeparator tssBlank3;
        ToolStripButton tsbExport;

        ShellTextBox stxtCommand;
        IconicListBox lbFiles;
        ImageList ilFile;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandView));
            this.tsAction = new System.Windows.Forms.ToolStrip();
            this.tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbPaste = new System.Windows.Forms.ToolStripButton();
            this.tssBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClear = new System.Windows.Forms.ToolStripButton();
            this.tssBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbChangePath = new System.Windows.Forms.ToolStripButton();
            this.tsbFileList = new System.Windows.Forms.ToolStripButton();
            this.tsbHistory = new System.Windows.Forms.ToolStripButton();
            this.tssBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTerminate = new System.Windows.Forms.ToolStripButton();
            this.tssBlank3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.lbFiles = new iNotepad.CommandPrompt.IconicListBox();
            this.stxtCommand = new iNotepad.CommandPrompt.ShellTextBox();
            this.ilFile = new System.Windows.Forms.ImageList(this.components);
            this.tsAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCopy,
            this.tsbPaste,
            this.tssBlank0,
            this.tsbClear,
            this.tssBlank1,
            this.tsbChangePath,
            this.tsbFileList,
            this.tsbHistory,
            this.tssBlank2,
            this.tsbTerminate,
            this.tssBlank3,
            this.tsbExport});
            this.tsAction.Location = new System.Drawing.Point(0, 0);
            this.tsAction.Name = "tsAction";
            this.tsAction.Size = new System.Drawing.Size(263, 25);
            this.tsAction.TabIndex = 2;
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbCopy.Text = "Copy";
            this.tsbCopy.Click += new System.EventHandler(this.tsbCopy_Click);
            // 
            // tsbPaste
            // 
            this.tsbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPaste.Name = "tsbPaste";
            this.tsbPaste.Size = new System.Drawing.Size(23, 22);
            this.tsbPaste.Text = "Paste";
            this.tsbPaste.Click += new System.EventHandler(this.tsbPaste_Click);
            // 
            // tssBlank0
            // 
            this.tssBlank0.Name = "tssBlank0";
            this.tssBlank0.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbClear
            // 
            this.tsbClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbClear.Name = "tsbClear";
            this.tsbClear.Size = new System.Drawing.Size(23, 22);
            this.tsbClear.Text = "Clear";
            this.tsbClear.Click += new System.EventHandler(this.tsbClear_Click);
            // 
            // tssBlank1
            // 
            this.tssBlank1.Name = "tssBlank1";
            this.tssBlank1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbChangePath
            // 
            this.tsbChangePath.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbChangePath.Name = "tsbChangePath";
            this.tsbChangePath.Size = new System.Drawing.Size(23, 22);
            this.tsbChangePath.Text = "Change Path";
            this.tsbChangePath.Click += new System.EventHandler(this.tsbChangePath_Click);
            // 
            // tsbFileList
            // 
            this.tsbFileList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFileList.Name = "tsbFileList";
            this.tsbFileList.Size = new System.Drawing.Size(23, 22);
            this.tsbFileList.Text = "File List";
            this.tsbFileList.Click += new System.EventHandler(this.tsbFileList_Click);
            // 
            // tsbHistory
            // 
            this.tsbHistory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHistory.Name = "tsbHistory";
            this.tsbHistory.Size = new System.Drawing.Size(23, 22);
            this.tsbHistory.Text = "History";
            this.tsbHistory.Click += new System.EventHandler(this.tsbHistory_Click);
            // 
            // tssBlank2
            // 
            this.tssBlank2.Name = "tssBlank2";
            this.tssBlank2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbTerminate
            // 
            this.tsbTerminate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTerminate.Name = "tsbTerminate";
            this.tsbTerminate.Size = new System.Drawing.Size(23, 22);
            this.tsbTerminate.Text = "Terminate";
            this.tsbTerminate.Click += new System.EventHandler(this.tsbTerminate_Click);
            // 
            // tssBlank3
            // 
            this.tssBlank3.Name = "tssBlank3";
            this.tssBlank3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(23, 22);
            this.tsbExport.Text = "Save";
            this.tsbExport.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // lbFiles
            // 
            this.lbFiles.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbFiles.FormattingEnabled = true;
            this.lbFiles.ImageList = this.ilFile;
            this.lbFiles.Location = new System.Drawing.Point(128, 36);
            this.lbFiles.Name = "lbFiles";
            this.lbFiles.Size = new System.Drawing.Size(320, 86);
            this.lbFiles.TabIndex = 4;
            this.lbFiles.Visible = false;
            this.lbFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbFiles_KeyDown);
            this.lbFiles.Click += new System.EventHandler(this.lbFiles_Click);
            // 
            // ilFile
            // 
            this.ilFile.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilFile.ImageStream")));
            this.ilFile.TransparentColor = System.Drawing.Color.Transparent;
            this.ilFile.Images.SetKeyName(0, "Open.png");
            this.ilFile.Images.SetKeyName(1, "Outline.png");
            // 
            // stxtCommand
            // 
            this.stxtCommand.AcceptsReturn = true;
            this.stxtCommand.BackColor = System.Drawing.Color.Black;
            this.stxtCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stxtCommand.ForeColor = System.Drawing.Color.LawnGreen;
            this.stxtCommand.Location = new System.Drawing.Point(0, 25);
            this.stxtCommand.MaxLength = 0;
            this.stxtCommand.Multiline = true;
            this.stxtCommand.Name = "stxtCommand";
            this.stxtCommand.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.stxtCommand.Size = new System.Drawing.Size(263, 164);
            this.stxtCommand.TabIndex = 3;
            this.stxtCommand.TabKeyPress += new System.Windows.Forms.KeyEventHandler(this.stxtCommand_TabKeyPress);
            // 
            // CommandView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbFiles);
            this.Controls.Add(this.stxtCommand);
            this.Controls.Add(this.tsAction);
            this.Name = "CommandView";
            this.Size = new System.Drawing.Size(263, 189);
            this.Load += new System.EventHandler(this.CommandPrompt_Load);
            this.tsAction.ResumeLayout(false);
            this.tsAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
