namespace iNotepad.Forms.AddOn
{
    partial class Output
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip tsAction;
        private System.Windows.Forms.ToolStripComboBox tscbFilter;
        private System.Windows.Forms.TextBox txtOutput;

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
            this.tsAction = new System.Windows.Forms.ToolStrip();
            this.tscbFilter = new System.Windows.Forms.ToolStripComboBox();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.tsAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscbFilter});
            this.tsAction.Location = new System.Drawing.Point(0, 0);
            this.tsAction.Name = "tsAction";
            this.tsAction.Size = new System.Drawing.Size(492, 25);
            this.tsAction.TabIndex = 0;
            // 
            // tscbFilter
            // 
            this.tscbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbFilter.Name = "tscbFilter";
            this.tscbFilter.Size = new System.Drawing.Size(160, 25);
            this.tscbFilter.SelectedIndexChanged += new System.EventHandler(this.tscbFilter_SelectedIndexChanged);
            // 
            // txtOutput
            // 
            this.txtOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOutput.Location = new System.Drawing.Point(0, 25);
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtOutput.Size = new System.Drawing.Size(492, 147);
            this.txtOutput.TabIndex = 1;
            this.txtOutput.WordWrap = false;
            this.txtOutput.DoubleClick += new System.EventHandler(this.txtOutput_DoubleClick);
            // 
            // Output
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 172);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.tsAction);
            this.Name = "Output";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Output_FormClosed);
            this.tsAction.ResumeLayout(false);
            this.tsAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
