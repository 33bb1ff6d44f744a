/*
 * Builds a fixed dialog from resources and the application version; its two links open the shown
 * text, as a web target or as a mail address.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace iNotepad.Forms.Other
{
    /// <summary>
    /// 关于窗口（产品、版本、主页和作者）
    /// </summary>
    public partial class About : Form
    {
        public About(Form owner)
        {
            InitializeComponent();
            this.Owner = owner;
            this.Icon = ResourceHelper.LoadIcon("App");
            // The menu text without its access key, e.g. "关于(&A)" gives "关于".
            this.Text = Regex.Replace(ResourceHelper.GetString("tsmHelpAbout"), @"\(&.\)|&", "");
            // Takes its image from the icon set above, so this line must stay after that
            // assignment.
            this.picIcon.Image = this.Icon.ToBitmap();
            this.lblProduct.Text = ResourceHelper.GetString("AProductName");
            this.lblVersion.Text = Application.ProductVersion;
            this.lnkHomePage.Text = ResourceHelper.GetString("AHomePage");
            this.lnkAuthor.Text = ResourceHelper.GetString("AAuthorEmail");
        }

        private void lnkHomePage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The displayed text itself is the target, so that resource must hold an openable
            // address.
            Process.Start(this.lnkHomePage.Text);
        }

        private void lnkAuthor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The mailto: prefix turns the displayed address into a mail link.
            Process.Start("mailto:" + this.lnkAuthor.Text);
        }
    }
}
