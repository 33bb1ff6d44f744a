/*
 * Rename dialog that starts with the old file name in both the label and the edit box. OK stays
 * disabled until the trimmed entry, with any directory part removed, is non-empty and differs from
 * the old name.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace iNotepad.Forms
{
    /// <summary>
    /// 文件重命名窗口（只处理文件名，不含路径）
    /// </summary>
    public partial class frmRename : Form
    {
        public frmRename()
        {
            InitializeComponent();
            // The menu text without its access key, e.g. "关于(&A)" gives "关于".
            this.Text = Regex.Replace(ResourceHelper.GetString("tsmFileActionRename"), @"\(&.\)|&", "");
            this.btnCancel.Text = ResourceHelper.GetString("FCancel");
        }

        /// <summary>
        /// 原文件名
        /// </summary>
        public string OldFilename
        {
            get { return this.lblOldFilename.Text; }
            set
            {
                this.lblOldFilename.Text = value;
                // Setting the text raises TextChanged, and since both names now match, OK stays
                // disabled.
                this.txtNewFilename.Text = value;
            }
        }

        /// <summary>
        /// 新文件名（输入中的路径部分被去掉）
        /// </summary>
        public string NewFilename
        {
            // Example: " sub\a.txt " is trimmed and stripped to "a.txt". An entry ending in a
            // separator yields an empty name.
            get { return Path.GetFileName(this.txtNewFilename.Text.Trim()); }
        }

        private void txtNewFilename_TextChanged(object sender, EventArgs e)
        {
            // The comparison is ordinal and case-sensitive, so a change in letter case alone
            // enables OK.
            this.btnOK.Enabled = NewFilename.Length > 0 && NewFilename != OldFilename;
        }
    }
}
