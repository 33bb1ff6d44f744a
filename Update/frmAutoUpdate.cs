/*
 * A dialog that, once shown, reads the newest version number from the address in the UpdateURL
 * setting and compares it with this assembly's version. It fills one label with each version and a
 * third with the verdict. The Shown handler runs CheckUpdate on the UI thread under a wait cursor,
 * so the window does not respond until the download finishes or fails. Any failure to read or
 * parse the version only puts the exception message in the result label.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iNotepad.Setting;

namespace iNotepad.Update
{
    /// <summary>
    /// 检查更新窗口：从配置 UpdateURL 所指的地址（网址或本机文件）读取最新版本号，
    /// 与正在运行的版本比较（不负责下载）
    /// </summary>
    public partial class frmAutoUpdate : Form
    {
        /// <summary>
        /// 配置中没有 UpdateURL 时使用的地址，文件的第一行是最新版本号，如 2.1.0
        /// </summary>
        private const string DefaultUpdateURL = "http://www.example.com/iNotepad/version.txt";

        public frmAutoUpdate()
        {
            InitializeComponent();
            this.Icon = ResourceHelper.LoadIcon("App");
            // The menu text without its access key, e.g. "关于(&A)" gives "关于".
            this.Text = Regex.Replace(ResourceHelper.GetString("tsmHelpCheckUpdate"), @"\(&.\)|&", "");
        }

        /// <summary>
        /// 读取最新版本并与当前版本比较
        /// </summary>
        /// <returns>true:有新版本 false:已是最新或读取失败</returns>
        public bool CheckUpdate()
        {
            Version current = typeof(frmAutoUpdate).Assembly.GetName().Version;
            this.lblCurrent.Text = string.Format(ResourceHelper.GetString("SCurrentVersion"), current);
            try
            {
                string address = new AppConfig().GetValue("UpdateURL", DefaultUpdateURL);
                using (WebClient client = new WebClient())
                using (StringReader reader = new StringReader(client.DownloadString(address)))
                {
                    // An empty download makes ReadLine return null, so Trim throws. Version needs
                    // two to four dot-separated numbers, so a line such as "2" also throws. Both
                    // end in the catch below.
                    Version latest = new Version(reader.ReadLine().Trim());
                    this.lblLatest.Text = string.Format(ResourceHelper.GetString("SLatestVersion"), latest);
                    bool isNewer = latest > current;
                    this.lblResult.Text = ResourceHelper.GetString(isNewer ? "SNewVersionFound" : "SNoNewVersion");
                    return isNewer;
                }
            }
            catch (Exception ex)
            {
                // An unreachable address or a file that holds no version number.
                this.lblResult.Text = ex.Message;
                return false;
            }
        }

        private void frmAutoUpdate_Shown(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Paints the form before the blocking check; without this call it would stay blank
            // until the download ends.
            Refresh();
            CheckUpdate();
            Cursor = Cursors.Default;
        }
    }
}
