using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace iNotepad.Forms.AddOn
{
    /// <summary>
    /// Dock panel around CommandView.
    /// </summary>
    public partial class Command : DockContent
    {
        private static Command Instance;

        public Command()
        {
            InitializeComponent();
            this.TabText = ResourceHelper.GetString("tsmViewWindowsCommand");
            this.Text = this.TabText;
        }

        /// <summary>
        /// The first call docks the panel at the bottom; later calls re-show the existing panel.
        /// </summary>
        public static Command ShowSingleInstance(DockPanel OwnerPanel)
        {
            if (Instance == null)
            {
                Instance = new Command();
                Instance.Show(OwnerPanel, DockState.DockBottom);
            }
            else
            {
                Instance.Show(OwnerPanel);
                Instance.Focus();
            }
            return Instance;
        }

        private void Command_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
        }
    }
}
