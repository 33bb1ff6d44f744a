using System;
using System.Windows.Forms;

namespace iNotepad.Forms.Document
{
    /// <summary>
    /// A web page tab on the WinForms WebBrowser. The address is kept here, since the control may
    /// have no engine to report one (under Mono pages show blank).
    /// </summary>
    public class Browser : Window
    {
        private System.ComponentModel.IContainer components = null;
        private WebBrowser wbBrowser;
        private string url;

        public event EventHandler DocumentCompleted;
        public event WebBrowserProgressChangedEventHandler ProgressChanged;
        /// <summary>
        /// Raised with the WebBrowser as sender, so handlers can read its StatusText.
        /// </summary>
        public event EventHandler StatusTextChanged;

        public Browser(frmMain OwnerForm)
            : base()
        {
            InitializeComponent();
            this.url = string.Empty;
        }

        #region Properties

        /// <summary>
        /// The address last navigated to; "about:blank" for a page shown from text.
        /// </summary>
        public string URL
        {
            get { return this.url; }
        }

        #endregion

        #region Methods

        public void Navigate(string URLInfo)
        {
            this.url = URLInfo.Trim();
            this.Title = this.url;
            this.ToolTipText = this.url;
            this.wbBrowser.Navigate(this.url);
        }

        /// <summary>
        /// Shows the given text (HTML or plain) as the page.
        /// </summary>
        public void NavigateText(string TextInfo)
        {
            this.url = "about:blank";
            this.Title = this.url;
            this.ToolTipText = this.url;
            this.wbBrowser.DocumentText = TextInfo;
        }

        #endregion

        #region Events

        private void wbBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The tab takes the page's own title once it is known.
            if (!string.IsNullOrEmpty(this.wbBrowser.DocumentTitle))
            {
                this.Title = this.wbBrowser.DocumentTitle;
            }
            if (this.DocumentCompleted != null)
            {
                this.DocumentCompleted(this, e);
            }
        }

        private void wbBrowser_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(this, e);
            }
        }

        private void wbBrowser_StatusTextChanged(object sender, EventArgs e)
        {
            if (this.StatusTextChanged != null)
            {
                this.StatusTextChanged(this.wbBrowser, e);
            }
        }

        #endregion

        #region Designer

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
            this.wbBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            //
            // wbBrowser
            //
            this.wbBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbBrowser.Name = "wbBrowser";
            this.wbBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbBrowser_DocumentCompleted);
            this.wbBrowser.ProgressChanged += new System.Windows.Forms.WebBrowserProgressChangedEventHandler(this.wbBrowser_ProgressChanged);
            this.wbBrowser.StatusTextChanged += new System.EventHandler(this.wbBrowser_StatusTextChanged);
            //
            // Browser
            //
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.wbBrowser);
            this.Name = "Browser";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
