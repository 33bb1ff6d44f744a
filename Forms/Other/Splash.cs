/*
 * Startup window showing the application icon, product name, version and a status line. StatusInfo
 * may be set from another thread: the value is stored at once and copied to the label on the
 * splash window's own thread.
 */
using System;
using System.Windows.Forms;

namespace iNotepad.Forms.Other
{
    /// <summary>
    /// 启动画面（在自己的线程上运行，由 Splasher 显示、更新状态和关闭）
    /// </summary>
    public partial class Splash : Form
    {
        private string statusInfo = string.Empty;

        public Splash()
        {
            InitializeComponent();
            // The icon resource is converted to a bitmap because the PictureBox shows an Image.
            this.picIcon.Image = ResourceHelper.LoadIcon("App").ToBitmap();
            this.lblProduct.Text = ResourceHelper.GetString("AProductName");
            this.lblVersion.Text = Application.ProductVersion;
        }

        /// <summary>
        /// 状态信息（可从主线程设置，显示在启动画面的线程上进行）
        /// </summary>
        public string StatusInfo
        {
            get { return statusInfo; }
            set
            {
                statusInfo = value;
                // Before the window exists, Load shows the value instead.
                if (IsHandleCreated)
                {
                    // BeginInvoke runs ShowStatus on the thread that owns the window and does not
                    // block the thread that set the value.
                    BeginInvoke((MethodInvoker)ShowStatus);
                }
            }
        }

        private void ShowStatus()
        {
            this.lblStatus.Text = statusInfo;
        }

        private void Splash_Load(object sender, EventArgs e)
        {
            ShowStatus();
        }
    }
}
