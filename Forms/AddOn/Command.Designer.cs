namespace iNotepad.Forms.AddOn
{
    partial class Command
    {
        private System.ComponentModel.IContainer components = null;
        private iNotepad.CommandPrompt.CommandView cvCommand;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cvCommand = new iNotepad.CommandPrompt.CommandView();
            this.SuspendLayout();
            // 
            // cvCommand
            // 
            this.cvCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cvCommand.Location = new System.Drawing.Point(0, 0);
            this.cvCommand.Name = "cvCommand";
            this.cvCommand.Size = new System.Drawing.Size(292, 272);
            this.cvCommand.TabIndex = 0;
            // 
            // Command
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 272);
            this.Controls.Add(this.cvCommand);
            this.Name = "Command";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Command_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
