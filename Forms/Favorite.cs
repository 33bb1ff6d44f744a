using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

// Declared in iNotepad.Forms, not AddOn: inside iNotepad.Forms the simple name Favorite would
// otherwise find the namespace iNotepad.Favorite before frmMain's using of iNotepad.Forms.AddOn.
namespace iNotepad.Forms
{
    /// <summary>
    /// Dock panel around FavoriteView.
    /// </summary>
    public partial class Favorite : DockContent
    {
        private static Favorite Instance;

        public Favorite()
        {
            InitializeComponent();
            this.TabText = ResourceHelper.GetString("FFavoriteTooltip");
            this.Text = this.TabText;
        }

        /// <summary>
        /// The first call docks the panel on the left; later calls re-show the existing panel.
        /// </summary>
        public static Favorite ShowSingleInstance(DockPanel OwnerPanel)
        {
            if (Instance == null)
            {
                Instance = new Favorite();
                Instance.Show(OwnerPanel, DockState.DockLeft);
            }
            else
            {
                Instance.Show(OwnerPanel);
                Instance.Focus();
            }
            return Instance;
        }

        private void Favorite_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
        }

        public event TreeNodeMouseClickEventHandler NodeMouseDoubleClick
        {
            add
            {
                fvFavorite.NodeMouseDoubleClick += value;
            }
            remove
            {
                fvFavorite.NodeMouseDoubleClick -= value;
            }
        }
    }
}
