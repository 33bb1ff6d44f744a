/*
 * Dialog that asks for a line or a block of text, and can treat that text as a date format string.
 * Every text change calls ShowPreview, which fills the preview label with the current time in that
 * format. In date mode InfoText returns that preview instead of the typed text.
 */
using System;
using System.Windows.Forms;

namespace iNotepad.Common.Forms
{
    /// <summary>
    /// 输入文本窗口
    /// </summary>
    public partial class TextInfo : Form
    {
        private bool dateFormat = false;

        public TextInfo()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
            this.btnCancel.Text = ResourceHelper.GetString("FCancel");
        }

        /// <summary>
        /// 输入的是否为日期格式（显示按该格式格式化的当前时间）
        /// </summary>
        public bool DateFormat
        {
            get { return dateFormat; }
            set
            {
                dateFormat = value;
                this.lblPreview.Visible = value;
                // Refreshes at once, so text set through InfoText before date mode was turned on
                // is previewed too.
                ShowPreview();
            }
        }

        /// <summary>
        /// 输入的文本（日期格式时为预览的日期）
        /// </summary>
        public string InfoText
        {
            get { return dateFormat ? this.lblPreview.Text : this.txtInfo.Text; }
            set { this.txtInfo.Text = value; }
        }

        /// <summary>
        /// 是否多行输入
        /// </summary>
        public bool Multiline
        {
            get { return this.txtInfo.Multiline; }
            set
            {
                this.txtInfo.Multiline = value;
                this.txtInfo.AcceptsReturn = value;
                this.txtInfo.ScrollBars = value ? ScrollBars.Both : ScrollBars.None;
                // Changes the form height by the change in text box height, so turning multiline
                // on adds 139 pixels (160 minus 21) and the buttons keep their space.
                this.Height += (value ? 160 : 21) - this.txtInfo.Height;
                this.txtInfo.Height = value ? 160 : 21;
                // With no accept button, Enter adds a new line in the text box instead of closing
                // the dialog.
                this.AcceptButton = value ? null : this.btnOK;
            }
        }

        private void ShowPreview()
        {
            if (!dateFormat)
            {
                return;
            }
            try
            {
                // An empty format gives an empty preview, and a pattern such as yyyy-MM-dd shows
                // today's date. An invalid pattern throws FormatException, which is caught below.
                this.lblPreview.Text = this.txtInfo.Text.Length == 0 ? string.Empty : DateTime.Now.ToString(this.txtInfo.Text);
            }
            catch (FormatException)
            {
                this.lblPreview.Text = string.Empty;
            }
        }

        private void txtInfo_TextChanged(object sender, EventArgs e)
        {
            ShowPreview();
        }
    }
}
