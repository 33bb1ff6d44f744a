/*
 * Shows a pick-list dialog. Callers set Title, Tip and AllowAddNew, fill the list with AddInfo,
 * show the dialog, and read SelectedInfoText when the result is OK. Double-clicking a selected
 * entry also closes it with OK. The add button only forwards its click through NewButtonClick, so
 * a subscriber must call AddInfo itself for anything to appear.
 */
using System;
using System.Windows.Forms;

namespace iNotepad.Forms.Other
{
    /// <summary>
    /// 自动信息选择窗口（GUID、日期时间等）
    /// </summary>
    public partial class AutoInfo : Form
    {
        /// <summary>
        /// Raised by the new-entry button, which is the sender.
        /// </summary>
        public event EventHandler NewButtonClick;

        public AutoInfo()
        {
            InitializeComponent();
            // This is the default title until a caller sets Title, which writes the same Text.
            this.Text = Application.ProductName;
            this.btnCancel.Text = ResourceHelper.GetString("FCancel");
            this.btnNew.Text = ResourceHelper.GetString("FAdd");
        }

        /// <summary>
        /// 窗口标题
        /// </summary>
        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// 列表上方的提示
        /// </summary>
        public string Tip
        {
            get { return this.lblTip.Text; }
            set { this.lblTip.Text = value; }
        }

        /// <summary>
        /// 是否允许添加新项
        /// </summary>
        public bool AllowAddNew
        {
            get { return this.btnNew.Visible; }
            set { this.btnNew.Visible = value; }
        }

        /// <summary>
        /// 选中项的文本，未选中时为空字符串
        /// </summary>
        public string SelectedInfoText
        {
            get { return (this.lstInfo.SelectedItem == null) ? string.Empty : this.lstInfo.SelectedItem.ToString(); }
        }

        /// <summary>
        /// Adds an entry and selects it when it is the first.
        /// </summary>
        public void AddInfo(string InfoText)
        {
            this.lstInfo.Items.Add(InfoText);
            // Only the first add finds no selection (index -1) and selects index 0; later adds
            // keep the current choice.
            if (this.lstInfo.SelectedIndex < 0)
            {
                this.lstInfo.SelectedIndex = 0;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // With no subscriber, the visible add button does nothing.
            if (this.NewButtonClick != null)
            {
                this.NewButtonClick(sender, e);
            }
        }

        private void lstInfo_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with nothing selected leaves the dialog open; setting DialogResult
            // closes a modal dialog.
            if (this.lstInfo.SelectedItem != null)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
