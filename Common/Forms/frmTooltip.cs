/*
 * Non-modal notice window whose public fields must be set before it is shown. The Load handler
 * copies them into the labels, puts the window at the bottom-right of the primary screen's working
 * area and, when miInterval is positive, starts the close timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iNotepad.Common.Forms
{
    /// <summary>
    /// 提示信息窗口（右下角显示，非模态）
    /// </summary>
    public partial class frmTooltip : Form
    {
        /// <summary>
        /// 提示信息
        /// </summary>
        public string msInfo = string.Empty;
        /// <summary>
        /// 标题
        /// </summary>
        public string msTitle = string.Empty;
        /// <summary>
        /// 显示时长（毫秒，0 表示直到关闭）
        /// </summary>
        public int miInterval = 0;

        public frmTooltip()
        {
            InitializeComponent();
        }

        private void frmTooltip_Load(object sender, EventArgs e)
        {
            this.Text = msTitle;
            this.lblTitle.Text = msTitle;
            this.lblInfo.Text = msInfo;

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);

            if (miInterval > 0)
            {
                this.tmrClose.Interval = miInterval;
                this.tmrClose.Start();
            }
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps the timer from ticking again while the form closes. With
            // miInterval 0 the timer never starts, so only the close button ends the window.
            this.tmrClose.Stop();
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
