using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

// Declared in iNotepad.Forms, not AddOn: inside iNotepad.Forms the simple name Project would
// otherwise find the namespace iNotepad.Project before frmMain's using of iNotepad.Forms.AddOn.
namespace iNotepad.Forms
{
    /// <summary>
    /// Dock panel around ProjectView.
    /// </summary>
    public partial class Project : DockContent
    {
        private static Project Instance;

        public Project()
        {
            InitializeComponent();
            this.TabText = ResourceHelper.GetString("tsmViewWindowsProject");
            this.Text = this.TabText;
        }

        public static bool IsCreated
        {
            get { return Instance != null; }
        }

        /// <summary>
        /// The first call docks the panel on the left; later calls re-show the existing panel.
        /// </summary>
        public static Project ShowSingleInstance(DockPanel OwnerPanel)
        {
            if (Instance == null)
            {
                Instance = new Project();
                Instance.Show(OwnerPanel, DockState.DockLeft);
            }
            else
            {
                Instance.Show(OwnerPanel);
                Instance.Focus();
            }
            return Instance;
        }

        /// <summary>
        /// Opens the project or solution in the panel; nothing happens while it is not created.
        /// </summary>
        public static void OpenProject(string Filename)
        {
            if (Instance != null)
                Instance.pvProject.OpenProject(Filename);
        }

        private void Project_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
        }

        public event TreeNodeMouseClickEventHandler NodeMouseDoubleClick
        {
            add
            {
                pvProject.NodeMouseDoubleClick += value;
            }
            remove
            {
                pvProject.NodeMouseDoubleClick -= value;
            }
        }
    }
}
