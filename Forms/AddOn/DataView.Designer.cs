namespace iNotepad.Forms.AddOn
{
    partial class DataView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tcTables;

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
            this.tcTables = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // tcTables
            // 
            this.tcTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcTables.Location = new System.Drawing.Point(0, 0);
            this.tcTables.Name = "tcTables";
            this.tcTables.Size = new System.Drawing.Size(492, 172);
            this.tcTables.TabIndex = 0;
            // 
            // DataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 172);
            this.Controls.Add(this.tcTables);
            this.Name = "DataView";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DataView_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
