namespace iNotepad.Favorite
{
    partial class CommandProperty
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tlpFields = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblFilename = new System.Windows.Forms.Label();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.lblArguments = new System.Windows.Forms.Label();
            this.txtArguments = new System.Windows.Forms.TextBox();
            this.lblInitialDirectory = new System.Windows.Forms.Label();
            this.txtInitialDirectory = new System.Windows.Forms.TextBox();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tlpFields.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // tlpFields
            //
            this.tlpFields.ColumnCount = 2;
            this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFields.Controls.Add(this.lblTitle, 0, 0);
            this.tlpFields.Controls.Add(this.txtTitle, 1, 0);
            this.tlpFields.Controls.Add(this.lblFilename, 0, 1);
            this.tlpFields.Controls.Add(this.txtFilename, 1, 1);
            this.tlpFields.Controls.Add(this.lblArguments, 0, 2);
            this.tlpFields.Controls.Add(this.txtArguments, 1, 2);
            this.tlpFields.Controls.Add(this.lblInitialDirectory, 0, 3);
            this.tlpFields.Controls.Add(this.txtInitialDirectory, 1, 3);
            this.tlpFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFields.Name = "tlpFields";
            this.tlpFields.RowCount = 4;
            //
            // lblTitle
            //
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Name = "lblTitle";
            //
            // txtTitle
            //
            this.txtTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTitle.Name = "txtTitle";
            //
            // lblFilename
            //
            this.lblFilename.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFilename.AutoSize = true;
            this.lblFilename.Name = "lblFilename";
            //
            // txtFilename
            //
            this.txtFilename.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFilename.Name = "txtFilename";
            //
            // lblArguments
            //
            this.lblArguments.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblArguments.AutoSize = true;
            this.lblArguments.Name = "lblArguments";
            //
            // txtArguments
            //
            this.txtArguments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtArguments.Name = "txtArguments";
            //
            // lblInitialDirectory
            //
            this.lblInitialDirectory.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInitialDirectory.AutoSize = true;
            this.lblInitialDirectory.Name = "lblInitialDirectory";
            //
            // txtInitialDirectory
            //
            this.txtInitialDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInitialDirectory.Name = "txtInitialDirectory";
            //
            // pnlButtons
            //
            this.pnlButtons.AutoSize = true;
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Name = "pnlButtons";
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            //
            // btnOK
            //
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // CommandProperty
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.Controls.Add(this.tlpFields);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommandProperty";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.tlpFields.ResumeLayout(false);
            this.tlpFields.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpFields;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblFilename;
        private System.Windows.Forms.TextBox txtFilename;
        private System.Windows.Forms.Label lblArguments;
        private System.Windows.Forms.TextBox txtArguments;
        private System.Windows.Forms.Label lblInitialDirectory;
        private System.Windows.Forms.TextBox txtInitialDirectory;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
