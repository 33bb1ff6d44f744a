namespace iNotepad.Forms.AddOn
{
    partial class SQLServer
    {
        private System.ComponentModel.IContainer components = null;
        private iNotepad.SQLServer.SQLTreeView stvServer;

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
            this.stvServer = new iNotepad.SQLServer.SQLTreeView();
            this.SuspendLayout();
            // 
            // stvServer
            // 
            this.stvServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stvServer.Location = new System.Drawing.Point(0, 0);
            this.stvServer.Name = "stvServer";
            this.stvServer.Size = new System.Drawing.Size(292, 272);
            this.stvServer.TabIndex = 0;
            // 
            // SQLServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 272);
            this.Controls.Add(this.stvServer);
            this.Name = "SQLServer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SQLServer_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
