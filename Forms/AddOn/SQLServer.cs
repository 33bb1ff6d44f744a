/*
 * Wraps stvServer in a dockable panel that exists at most once through the static Instance.
 * ShowSingleInstance creates and docks it on the left on the first call and only re-shows it
 * afterwards. Closing the form clears Instance, so the next call builds a fresh panel. ExecuteSQL
 * and both events pass straight through to stvServer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using iNotepad.SQLServer;

namespace iNotepad.Forms.AddOn
{
    /// <summary>
    /// Dock panel around SQLTreeView.
    /// </summary>
    public partial class SQLServer : DockContent
    {
        /// <summary>
        /// Cleared in SQLServer_FormClosed, so a closed panel is not handed out again.
        /// </summary>
        private static SQLServer Instance;

        public SQLServer()
        {
            InitializeComponent();
            this.TabText = ResourceHelper.GetString("tsmViewWindowsSQLServer");
            this.Text = this.TabText;
        }

        /// <summary>
        /// The first call docks the panel on the left; later calls re-show the existing panel.
        /// </summary>
        public static SQLServer ShowSingleInstance(DockPanel OwnerPanel)
        {
            if (Instance == null)
            {
                Instance = new SQLServer();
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
        /// Runs the script on the server and database picked in the panel.
        /// </summary>
        public bool ExecuteSQL(string SQLInfo, out DataSet DataSetInfo, out string MessageInfo)
        {
            // The result and both out values come from stvServer unchanged.
            return stvServer.ExecuteSQL(SQLInfo, out DataSetInfo, out MessageInfo);
        }

        private void SQLServer_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
        }

        /// <summary>
        /// Handlers are stored on stvServer itself, not on this panel.
        /// </summary>
        public event EventHandler ExecuteSQLClick
        {
            add
            {
                stvServer.ExecuteSQLClick += value;
            }
            remove
            {
                stvServer.ExecuteSQLClick -= value;
            }
        }

        public event ScriptExportedEventHandler ScriptExported
        {
            add
            {
                stvServer.ScriptExported += value;
            }
            remove
            {
                stvServer.ScriptExported -= value;
            }
        }
    }
}
