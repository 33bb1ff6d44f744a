namespace iNotepad.SQLServer
{
    partial class FindInObjects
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
            this.lblFindWhat = new System.Windows.Forms.Label();
            this.txtFindWhat = new System.Windows.Forms.TextBox();
            this.chkMatchWholeWord = new System.Windows.Forms.CheckBox();
            this.pnlFindIn = new System.Windows.Forms.FlowLayoutPanel();
            this.chkTable = new System.Windows.Forms.CheckBox();
            this.chkView = new System.Windows.Forms.CheckBox();
            this.chkStoreProcedure = new System.Windows.Forms.CheckBox();
            this.chkUserDefinedFunction = new System.Windows.Forms.CheckBox();
            this.chkUserDefinedDataType = new System.Windows.Forms.CheckBox();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlFindIn.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // lblFindWhat
            //
            this.lblFindWhat.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFindWhat.Name = "lblFindWhat";
            this.lblFindWhat.Height = 20;
            this.lblFindWhat.Text = "Find what:";
            this.lblFindWhat.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            //
            // txtFindWhat
            //
            this.txtFindWhat.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFindWhat.Name = "txtFindWhat";
            this.txtFindWhat.TextChanged += new System.EventHandler(this.txtFindWhat_TextChanged);
            //
            // chkMatchWholeWord
            //
            this.chkMatchWholeWord.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkMatchWholeWord.Name = "chkMatchWholeWord";
            this.chkMatchWholeWord.Text = "Match whole word";
            //
            // pnlFindIn
            //
            this.pnlFindIn.AutoSize = true;
            this.pnlFindIn.Controls.Add(this.chkTable);
            this.pnlFindIn.Controls.Add(this.chkView);
            this.pnlFindIn.Controls.Add(this.chkStoreProcedure);
            this.pnlFindIn.Controls.Add(this.chkUserDefinedFunction);
            this.pnlFindIn.Controls.Add(this.chkUserDefinedDataType);
            this.pnlFindIn.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFindIn.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlFindIn.Name = "pnlFindIn";
            //
            // chkTable
            //
            this.chkTable.AutoSize = true;
            this.chkTable.Checked = true;
            this.chkTable.Name = "chkTable";
            this.chkTable.Text = "User Tables";
            //
            // chkView
            //
            this.chkView.AutoSize = true;
            this.chkView.Checked = true;
            this.chkView.Name = "chkView";
            this.chkView.Text = "Views";
            //
            // chkStoreProcedure
            //
            this.chkStoreProcedure.AutoSize = true;
            this.chkStoreProcedure.Checked = true;
            this.chkStoreProcedure.Name = "chkStoreProcedure";
            this.chkStoreProcedure.Text = "Stored Procedures";
            //
            // chkUserDefinedFunction
            //
            this.chkUserDefinedFunction.AutoSize = true;
            this.chkUserDefinedFunction.Checked = true;
            this.chkUserDefinedFunction.Name = "chkUserDefinedFunction";
            this.chkUserDefinedFunction.Text = "User Defined Functions";
            //
            // chkUserDefinedDataType
            //
            this.chkUserDefinedDataType.AutoSize = true;
            this.chkUserDefinedDataType.Checked = true;
            this.chkUserDefinedDataType.Name = "chkUserDefinedDataType";
            this.chkUserDefinedDataType.Text = "User Defined Data Types";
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
            this.btnCancel.Text = "Cancel";
            //
            // btnOK
            //
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            //
            // FindInObjects
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 240);
            this.Controls.Add(this.pnlFindIn);
            this.Controls.Add(this.chkMatchWholeWord);
            this.Controls.Add(this.txtFindWhat);
            this.Controls.Add(this.lblFindWhat);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindInObjects";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find in Objects";
            this.Shown += new System.EventHandler(this.FindInObjects_Shown);
            this.pnlFindIn.ResumeLayout(false);
            this.pnlFindIn.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFindWhat;
        private System.Windows.Forms.TextBox txtFindWhat;
        private System.Windows.Forms.CheckBox chkMatchWholeWord;
        private System.Windows.Forms.FlowLayoutPanel pnlFindIn;
        private System.Windows.Forms.CheckBox chkTable;
        private System.Windows.Forms.CheckBox chkView;
        private System.Windows.Forms.CheckBox chkStoreProcedure;
        private System.Windows.Forms.CheckBox chkUserDefinedFunction;
        private System.Windows.Forms.CheckBox chkUserDefinedDataType;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
