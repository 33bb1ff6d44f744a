namespace iNotepad.Forms.Document
{
    partial class Difference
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsAction = new System.Windows.Forms.ToolStrip();
            this.tsbCompareText = new System.Windows.Forms.ToolStripButton();
            this.tsbCompareBinary = new System.Windows.Forms.ToolStripButton();
            this.tsbPrevious = new System.Windows.Forms.ToolStripButton();
            this.tsbNext = new System.Windows.Forms.ToolStripButton();
            this.tssBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tslAdded = new System.Windows.Forms.ToolStripLabel();
            this.tslChanged = new System.Windows.Forms.ToolStripLabel();
            this.tslDeleted = new System.Windows.Forms.ToolStripLabel();
            this.tsFiles = new System.Windows.Forms.ToolStrip();
            this.tscbLeft = new System.Windows.Forms.ToolStripComboBox();
            this.tsbSelectLeft = new System.Windows.Forms.ToolStripButton();
            this.tscbRight = new System.Windows.Forms.ToolStripComboBox();
            this.tsbSelectRight = new System.Windows.Forms.ToolStripButton();
            this.scClient = new System.Windows.Forms.SplitContainer();
            this.lvLeft = new iNotepad.Controls.ScrollListView(this.components);
            this.chLeftLine = new System.Windows.Forms.ColumnHeader();
            this.chLeftText = new System.Windows.Forms.ColumnHeader();
            this.lvRight = new iNotepad.Controls.ScrollListView(this.components);
            this.chRightLine = new System.Windows.Forms.ColumnHeader();
            this.chRightText = new System.Windows.Forms.ColumnHeader();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.txtRight = new System.Windows.Forms.TextBox();
            this.txtLeft = new System.Windows.Forms.TextBox();
            this.tssBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTab2 = new System.Windows.Forms.ToolStripButton();
            this.tsbTab4 = new System.Windows.Forms.ToolStripButton();
            this.tsbTab8 = new System.Windows.Forms.ToolStripButton();
            this.tddbEncoding = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmASCII = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUnicode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBigEndianUnicode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUTF7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUTF8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUTF16BE = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUTF32 = new System.Windows.Forms.ToolStripMenuItem();
            this.tssBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsAction.SuspendLayout();
            this.tsFiles.SuspendLayout();
            this.scClient.Panel1.SuspendLayout();
            this.scClient.Panel2.SuspendLayout();
            this.scClient.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCompareText,
            this.tsbCompareBinary,
            this.tsbPrevious,
            this.tsbNext,
            this.tssBlank0,
            this.tsbTab2,
            this.tsbTab4,
            this.tsbTab8,
            this.tssBlank2,
            this.tddbEncoding,
            this.tssBlank1,
            this.tslAdded,
            this.tslChanged,
            this.tslDeleted});
            this.tsAction.Location = new System.Drawing.Point(0, 0);
            this.tsAction.Name = "tsAction";
            this.tsAction.Size = new System.Drawing.Size(604, 25);
            this.tsAction.TabIndex = 0;
            // 
            // tsbCompareText
            // 
            this.tsbCompareText.Name = "tsbCompareText";
            this.tsbCompareText.Size = new System.Drawing.Size(23, 22);
            this.tsbCompareText.Click += new System.EventHandler(this.tsbCompareText_Click);
            // 
            // tsbCompareBinary
            // 
            this.tsbCompareBinary.Name = "tsbCompareBinary";
            this.tsbCompareBinary.Size = new System.Drawing.Size(23, 22);
            this.tsbCompareBinary.Click += new System.EventHandler(this.tsbCompareBinary_Click);
            // 
            // tsbPrevious
            // 
            this.tsbPrevious.Name = "tsbPrevious";
            this.tsbPrevious.Size = new System.Drawing.Size(23, 22);
            this.tsbPrevious.Click += new System.EventHandler(this.tsbPrevious_Click);
            // 
            // tsbNext
            // 
            this.tsbNext.Name = "tsbNext";
            this.tsbNext.Size = new System.Drawing.Size(23, 22);
            this.tsbNext.Click += new System.EventHandler(this.tsbNext_Click);
            // 
            // tssBlank0
            // 
            this.tssBlank0.Name = "tssBlank0";
            this.tssBlank0.Size = new System.Drawing.Size(6, 25);
            // 
            // tslAdded
            // 
            this.tslAdded.AutoSize = false;
            this.tslAdded.ForeColor = System.Drawing.Color.Green;
            this.tslAdded.Name = "tslAdded";
            this.tslAdded.Size = new System.Drawing.Size(100, 22);
            this.tslAdded.Text = "Added Text";
            // 
            // tslChanged
            // 
            this.tslChanged.AutoSize = false;
            this.tslChanged.ForeColor = System.Drawing.Color.Blue;
            this.tslChanged.Name = "tslChanged";
            this.tslChanged.Size = new System.Drawing.Size(100, 22);
            this.tslChanged.Text = "Changed Text";
            // 
            // tslDeleted
            // 
            this.tslDeleted.AutoSize = false;
            this.tslDeleted.ForeColor = System.Drawing.Color.Red;
            this.tslDeleted.Name = "tslDeleted";
            this.tslDeleted.Size = new System.Drawing.Size(100, 22);
            this.tslDeleted.Text = "Deleted Text";
            // 
            // tsFiles
            // 
            this.tsFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscbLeft,
            this.tsbSelectLeft,
            this.tscbRight,
            this.tsbSelectRight});
            this.tsFiles.Location = new System.Drawing.Point(0, 25);
            this.tsFiles.Name = "tsFiles";
            this.tsFiles.Size = new System.Drawing.Size(604, 26);
            this.tsFiles.TabIndex = 1;
            // 
            // tscbLeft
            // 
            this.tscbLeft.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tscbLeft.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.tscbLeft.Name = "tscbLeft";
            this.tscbLeft.Size = new System.Drawing.Size(320, 26);
            // 
            // tsbSelectLeft
            // 
            this.tsbSelectLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSelectLeft.Name = "tsbSelectLeft";
            this.tsbSelectLeft.Size = new System.Drawing.Size(23, 23);
            this.tsbSelectLeft.Click += new System.EventHandler(this.tsbSelectLeft_Click);
            // 
            // tscbRight
            // 
            this.tscbRight.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tscbRight.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.tscbRight.Name = "tscbRight";
            this.tscbRight.Size = new System.Drawing.Size(320, 22);
            // 
            // tsbSelectRight
            // 
            this.tsbSelectRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSelectRight.Name = "tsbSelectRight";
            this.tsbSelectRight.Size = new System.Drawing.Size(23, 4);
            this.tsbSelectRight.Click += new System.EventHandler(this.tsbSelectRight_Click);
            // 
            // scClient
            // 
            this.scClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scClient.Location = new System.Drawing.Point(0, 51);
            this.scClient.Name = "scClient";
            // 
            // scClient.Panel1
            // 
            this.scClient.Panel1.Controls.Add(this.lvLeft);
            // 
            // scClient.Panel2
            // 
            this.scClient.Panel2.Controls.Add(this.lvRight);
            this.scClient.Size = new System.Drawing.Size(604, 279);
            this.scClient.SplitterDistance = 293;
            this.scClient.SplitterWidth = 5;
            this.scClient.TabIndex = 2;
            // 
            // lvLeft
            // 
            this.lvLeft.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chLeftLine,
            this.chLeftText});
            this.lvLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvLeft.FullRowSelect = true;
            this.lvLeft.HideSelection = false;
            this.lvLeft.Location = new System.Drawing.Point(0, 0);
            this.lvLeft.MultiSelect = false;
            this.lvLeft.Name = "lvLeft";
            this.lvLeft.ShowItemToolTips = true;
            this.lvLeft.Size = new System.Drawing.Size(293, 279);
            this.lvLeft.TabIndex = 0;
            this.lvLeft.UseCompatibleStateImageBehavior = false;
            this.lvLeft.View = System.Windows.Forms.View.Details;
            this.lvLeft.VScroll += new System.EventHandler(this.lvView_VScroll);
            this.lvLeft.DoubleClick += new System.EventHandler(this.lvView_DoubleClick);
            this.lvLeft.SelectedIndexChanged += new System.EventHandler(this.lvView_SelectedIndexChanged);
            // 
            // chLeftLine
            // 
            this.chLeftLine.Text = "Line";
            this.chLeftLine.Width = 40;
            // 
            // chLeftText
            // 
            this.chLeftText.Text = "Text";
            this.chLeftText.Width = 450;
            // 
            // lvRight
            // 
            this.lvRight.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRightLine,
            this.chRightText});
            this.lvRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvRight.FullRowSelect = true;
            this.lvRight.HideSelection = false;
            this.lvRight.Location = new System.Drawing.Point(0, 0);
            this.lvRight.MultiSelect = false;
            this.lvRight.Name = "lvRight";
            this.lvRight.ShowItemToolTips = true;
            this.lvRight.Size = new System.Drawing.Size(306, 279);
            this.lvRight.TabIndex = 0;
            this.lvRight.UseCompatibleStateImageBehavior = false;
            this.lvRight.View = System.Windows.Forms.View.Details;
            this.lvRight.VScroll += new System.EventHandler(this.lvView_VScroll);
            this.lvRight.DoubleClick += new System.EventHandler(this.lvView_DoubleClick);
            this.lvRight.SelectedIndexChanged += new System.EventHandler(this.lvView_SelectedIndexChanged);
            // 
            // chRightLine
            // 
            this.chRightLine.Text = "Line";
            this.chRightLine.Width = 40;
            // 
            // chRightText
            // 
            this.chRightText.Text = "Text";
            this.chRightText.Width = 450;
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.txtRight);
            this.pnlInfo.Controls.Add(this.txtLeft);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInfo.Location = new System.Drawing.Point(0, 330);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(604, 46);
            this.pnlInfo.TabIndex = 3;
            // 
            // txtRight
            // 
            this.txtRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtRight.Location = new System.Drawing.Point(0, 22);
            this.txtRight.Name = "txtRight";
            this.txtRight.Size = new System.Drawing.Size(604, 22);
            this.txtRight.TabIndex = 1;
            // 
            // txtLeft
            // 
            this.txtLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtLeft.Location = new System.Drawing.Point(0, 0);
            this.txtLeft.Name = "txtLeft";
            this.txtLeft.Size = new System.Drawing.Size(604, 22);
            this.txtLeft.TabIndex = 0;
            // 
            // tssBlank1
            // 
            this.tssBlank1.Name = "tssBlank1";
            this.tssBlank1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbTab2
            // 
            this.tsbTab2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTab2.Name = "tsbTab2";
            this.tsbTab2.Size = new System.Drawing.Size(23, 22);
            this.tsbTab2.Text = "toolStripButton1";
            this.tsbTab2.Click += new System.EventHandler(this.tsbTab2_Click);
            // 
            // tsbTab4
            // 
            this.tsbTab4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTab4.Name = "tsbTab4";
            this.tsbTab4.Size = new System.Drawing.Size(23, 22);
            this.tsbTab4.Text = "toolStripButton2";
            this.tsbTab4.Click += new System.EventHandler(this.tsbTab4_Click);
            // 
            // tsbTab8
            // 
            this.tsbTab8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTab8.Name = "tsbTab8";
            this.tsbTab8.Size = new System.Drawing.Size(23, 22);
            this.tsbTab8.Text = "toolStripButton3";
            this.tsbTab8.Click += new System.EventHandler(this.tsbTab8_Click);
            // 
            // tddbEncoding
            // 
            this.tddbEncoding.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tddbEncoding.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDefault,
            this.tsmASCII,
            this.tsmUnicode,
            this.tsmBigEndianUnicode,
            this.tsmUTF7,
            this.tsmUTF8,
            this.tsmUTF16BE,
            this.tsmUTF32});
            this.tddbEncoding.Name = "tddbEncoding";
            this.tddbEncoding.Size = new System.Drawing.Size(13, 22);
            this.tddbEncoding.Text = "toolStripDropDownButton1";
            // 
            // tsmDefault
            // 
            this.tsmDefault.Name = "tsmDefault";
            this.tsmDefault.Size = new System.Drawing.Size(186, 22);
            this.tsmDefault.Tag = "Default";
            this.tsmDefault.Text = "&Default";
            this.tsmDefault.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmASCII
            // 
            this.tsmASCII.Name = "tsmASCII";
            this.tsmASCII.Size = new System.Drawing.Size(186, 22);
            this.tsmASCII.Tag = "ASCII";
            this.tsmASCII.Text = "&ASCII";
            this.tsmASCII.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmUnicode
            // 
            this.tsmUnicode.Name = "tsmUnicode";
            this.tsmUnicode.Size = new System.Drawing.Size(186, 22);
            this.tsmUnicode.Tag = "Unicode";
            this.tsmUnicode.Text = "&Unicode";
            this.tsmUnicode.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmBigEndianUnicode
            // 
            this.tsmBigEndianUnicode.Name = "tsmBigEndianUnicode";
            this.tsmBigEndianUnicode.Size = new System.Drawing.Size(186, 22);
            this.tsmBigEndianUnicode.Tag = "UnicodeFFFE";
            this.tsmBigEndianUnicode.Text = "&BigEndian Unicode";
            this.tsmBigEndianUnicode.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmUTF7
            // 
            this.tsmUTF7.Name = "tsmUTF7";
            this.tsmUTF7.Size = new System.Drawing.Size(186, 22);
            this.tsmUTF7.Tag = "UTF-7";
            this.tsmUTF7.Text = "UTF-&7";
            this.tsmUTF7.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmUTF8
            // 
            this.tsmUTF8.Name = "tsmUTF8";
            this.tsmUTF8.Size = new System.Drawing.Size(186, 22);
            this.tsmUTF8.Tag = "UTF-8";
            this.tsmUTF8.Text = "UTF-&8";
            this.tsmUTF8.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmUTF16BE
            // 
            this.tsmUTF16BE.Name = "tsmUTF16BE";
            this.tsmUTF16BE.Size = new System.Drawing.Size(186, 22);
            this.tsmUTF16BE.Tag = "UTF-16BE";
            this.tsmUTF16BE.Text = "UTF-&16 BigEndian";
            this.tsmUTF16BE.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tsmUTF32
            // 
            this.tsmUTF32.Name = "tsmUTF32";
            this.tsmUTF32.Size = new System.Drawing.Size(186, 22);
            this.tsmUTF32.Tag = "UTF-32";
            this.tsmUTF32.Text = "UTF-&32";
            this.tsmUTF32.Click += new System.EventHandler(this.tsmEncoding_Click);
            // 
            // tssBlank2
            // 
            this.tssBlank2.Name = "tssBlank2";
            this.tssBlank2.Size = new System.Drawing.Size(6, 25);
            // 
            // Difference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 376);
            this.Controls.Add(this.scClient);
            this.Controls.Add(this.tsFiles);
            this.Controls.Add(this.tsAction);
            this.Controls.Add(this.pnlInfo);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Difference";
            this.Text = "Difference";
            this.Load += new System.EventHandler(this.Difference_Load);
            this.tsAction.ResumeLayout(false);
            this.tsAction.PerformLayout();
            this.tsFiles.ResumeLayout(false);
            this.tsFiles.PerformLayout();
            this.scClient.Panel1.ResumeLayout(false);
            this.scClient.Panel2.ResumeLayout(false);
            this.scClient.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip tsAction;
        private System.Windows.Forms.ToolStripButton tsbCompareText;
        private System.Windows.Forms.ToolStripButton tsbNext;
        private System.Windows.Forms.ToolStripButton tsbPrevious;
        private System.Windows.Forms.ToolStripLabel tslChanged;
        private System.Windows.Forms.ToolStripLabel tslAdded;
        private System.Windows.Forms.ToolStripLabel tslDeleted;
        private System.Windows.Forms.ToolStrip tsFiles;
        private System.Windows.Forms.ToolStripComboBox tscbLeft;
        private System.Windows.Forms.ToolStripButton tsbSelectLeft;
        private System.Windows.Forms.ToolStripComboBox tscbRight;
        private System.Windows.Forms.ToolStripButton tsbSelectRight;
        private System.Windows.Forms.SplitContainer scClient;
        private System.Windows.Forms.ToolStripSeparator tssBlank0;
        private iNotepad.Controls.ScrollListView lvLeft;
        private System.Windows.Forms.ColumnHeader chLeftLine;
        private System.Windows.Forms.ColumnHeader chLeftText;
        private iNotepad.Controls.ScrollListView lvRight;
        private System.Windows.Forms.ColumnHeader chRightLine;
        private System.Windows.Forms.ColumnHeader chRightText;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.TextBox txtRight;
        private System.Windows.Forms.TextBox txtLeft;
        private System.Windows.Forms.ToolStripButton tsbCompareBinary;
        private System.Windows.Forms.ToolStripSeparator tssBlank1;
        private System.Windows.Forms.ToolStripButton tsbTab2;
        private System.Windows.Forms.ToolStripButton tsbTab4;
        private System.Windows.Forms.ToolStripButton tsbTab8;
        private System.Windows.Forms.ToolStripSeparator tssBlank2;
        private System.Windows.Forms.ToolStripDropDownButton tddbEncoding;
        private System.Windows.Forms.ToolStripMenuItem tsmDefault;
        private System.Windows.Forms.ToolStripMenuItem tsmASCII;
        private System.Windows.Forms.ToolStripMenuItem tsmUnicode;
        private System.Windows.Forms.ToolStripMenuItem tsmBigEndianUnicode;
        private System.Windows.Forms.ToolStripMenuItem tsmUTF7;
        private System.Windows.Forms.ToolStripMenuItem tsmUTF8;
        private System.Windows.Forms.ToolStripMenuItem tsmUTF16BE;
        private System.Windows.Forms.ToolStripMenuItem tsmUTF32;
    }
}
