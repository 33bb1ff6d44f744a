using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace iNotepad.Forms.Document
{
    /// <summary>
    /// Base of every document tab. The document kinds override what they support; the base keeps
    /// the file name, title and view font, and does nothing where there is nothing to do.
    /// </summary>
    public class Window : DockContent
    {
        #region < Variables >

        private string filename;
        private string fontName;
        private float fontSize;

        #endregion

        #region < Constructor >

        public Window()
            : base()
        {
            this.filename = string.Empty;
            this.fontName = this.Font.Name;
            this.fontSize = this.Font.Size;
            this.Load += new EventHandler(this.Window_Load);
        }

        #endregion

        #region < Property >

        /// <summary>
        /// The document's file, or an empty string when it has none.
        /// </summary>
        public virtual string Filename
        {
            get { return this.filename; }
            set { this.filename = (value == null) ? string.Empty : value; }
        }

        /// <summary>
        /// Sets the caption and the tab text together.
        /// </summary>
        public virtual string Title
        {
            get { return this.Text; }
            set
            {
                this.Text = value;
                this.TabText = value;
            }
        }

        public string FontName
        {
            get { return this.fontName; }
            set { this.fontName = value; }
        }

        public float FontSize
        {
            get { return this.fontSize; }
            set { this.fontSize = value; }
        }

        #endregion

        #region < Public method >

        /// <summary>
        /// Nothing to save in the base, so Save All passes over it.
        /// </summary>
        public virtual bool Save()
        {
            return true;
        }

        public virtual bool SaveAs()
        {
            return false;
        }

        public virtual bool Rename(string NewFilename)
        {
            return false;
        }

        /// <summary>
        /// Closes the window. Returns false when the close is refused.
        /// </summary>
        public virtual bool UnLoad()
        {
            this.Close();
            return true;
        }

        public virtual void Print()
        {
        }

        public virtual void PrintPreview()
        {
        }

        public virtual void PrintSetting()
        {
        }

        public virtual void SetViewFont()
        {
        }

        public virtual void IncreaseFontSize()
        {
        }

        public virtual void DecreaseFontSize()
        {
        }

        /// <summary>
        /// Loads the images and localized text of the window; called when the window loads.
        /// </summary>
        public virtual void LoadResource()
        {
        }

        #endregion

        #region < Event handler >

        /// <summary>
        /// Mono disposes a closed MDI child inside its own Closed handler, the dock panel then
        /// clears MdiParent, and the handler reads it: without the catch FormClosed never comes.
        /// The handler would then have refreshed the window list of the main menu; that is done
        /// here.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            Form parent = this.MdiParent;
            try
            {
                base.OnClosed(e);
            }
            catch (NullReferenceException) when (this.MdiParent == null)
            {
                MenuStrip menu = parent.MainMenuStrip;
                if (menu != null)
                {
                    ToolStripMenuItem list = menu.MdiWindowListItem;
                    menu.MdiWindowListItem = null;
                    menu.MdiWindowListItem = list;
                }
            }
        }

        private void Window_Load(object sender, EventArgs e)
        {
            this.LoadResource();
        }

        #endregion
    }
}
