using System;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace iNotepad.Forms.AddOn
{
    /// <summary>
    /// Shows the tables of a query result, one grid per table on its own tab.
    /// </summary>
    public partial class DataView : DockContent
    {
        private static DataView Instance;

        public DataView()
        {
            InitializeComponent();
            this.TabText = ResourceHelper.GetString("SDataView");
            this.Text = this.TabText;
        }

        /// <summary>
        /// The first call docks the panel at the bottom; later calls re-show the existing panel.
        /// </summary>
        public static DataView ShowSingleInstance(DockPanel OwnerPanel)
        {
            if (Instance == null)
            {
                Instance = new DataView();
                Instance.Show(OwnerPanel, DockState.DockBottom);
            }
            else
            {
                Instance.Show(OwnerPanel);
                Instance.Focus();
            }
            return Instance;
        }

        /// <summary>
        /// Replaces the tabs with one grid per table of DataSetInfo.
        /// </summary>
        public void ShowDataSet(DataSet DataSetInfo)
        {
            tcTables.SuspendLayout();
            foreach (TabPage page in tcTables.TabPages)
                page.Dispose();
            tcTables.TabPages.Clear();
            if (DataSetInfo != null)
            {
                foreach (DataTable table in DataSetInfo.Tables)
                {
                    TabPage page = new TabPage(table.TableName);
                    DataGridView grid = new DataGridView();
                    grid.Dock = DockStyle.Fill;
                    grid.ReadOnly = true;
                    grid.AllowUserToAddRows = false;
                    grid.AllowUserToDeleteRows = false;
                    grid.DataSource = table;
                    page.Controls.Add(grid);
                    tcTables.TabPages.Add(page);
                }
            }
            tcTables.ResumeLayout();
        }

        private void DataView_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
        }
    }
}
