// Stand-in for Microsoft.Data.ConnectionUI.DataConnectionDialog (Visual Studio's connection dialog
// library, not served): a small SQL Server connection form (server, authentication, user, password,
// database) whose ConnectionString is built with SqlConnectionStringBuilder and read back for Modify.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Data.ConnectionUI
{
    public class DataConnectionDialog : Form
    {
        private readonly List<DataSource> dataSources = new List<DataSource>();
        private DataSource selectedDataSource;
        private DataProvider selectedDataProvider;
        /// <summary>
        /// The string last given, so keywords the form does not show (timeouts, pooling) survive
        /// a Modify.
        /// </summary>
        private SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

        private Label lblDataSource;
        private TextBox txtServer;
        private ComboBox cboAuthentication;
        private TextBox txtUserID;
        private TextBox txtPassword;
        private TextBox txtDatabase;

        public DataConnectionDialog()
        {
            this.Text = "Connection Properties";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(380, 200);
            this.Padding = new Padding(8);

            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Top;
            table.AutoSize = true;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            lblDataSource = new Label();
            lblDataSource.AutoSize = true;
            table.Controls.Add(lblDataSource, 0, 0);
            table.SetColumnSpan(lblDataSource, 2);
            table.RowCount = 1;

            txtServer = AddRow(table, "Server name:", new TextBox());
            cboAuthentication = AddRow(table, "Authentication:", new ComboBox());
            cboAuthentication.DropDownStyle = ComboBoxStyle.DropDownList;
            cboAuthentication.Items.AddRange(new object[] { "Windows Authentication", "SQL Server Authentication" });
            cboAuthentication.SelectedIndex = 0;
            cboAuthentication.SelectedIndexChanged += delegate { SetState(); };
            txtUserID = AddRow(table, "User name:", new TextBox());
            txtPassword = AddRow(table, "Password:", new TextBox());
            txtPassword.UseSystemPasswordChar = true;
            txtDatabase = AddRow(table, "Database name:", new TextBox());

            // Only OK and Cancel are shown here; the library's dialog also has Advanced and Test
            // Connection buttons.
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.AutoSize = true;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;

            this.Controls.Add(table);
            this.Controls.Add(buttons);
            SetState();
        }

        private static T AddRow<T>(TableLayoutPanel Table, string Caption, T Editor) where T : Control
        {
            Label label = new Label();
            label.Text = Caption;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            Editor.Dock = DockStyle.Fill;
            int row = Table.RowCount++;
            Table.Controls.Add(label, 0, row);
            Table.Controls.Add(Editor, 1, row);
            return Editor;
        }

        private void SetState()
        {
            // User name and password count only for SQL Server authentication.
            bool sqlAuthentication = cboAuthentication.SelectedIndex == 1;
            txtUserID.Enabled = sqlAuthentication;
            txtPassword.Enabled = sqlAuthentication;
            lblDataSource.Text = "Data source: " + selectedDataSource + (selectedDataProvider != null ? " (" + selectedDataProvider + ")" : "");
        }

        public ICollection<DataSource> DataSources
        {
            get { return dataSources; }
        }

        public DataSource SelectedDataSource
        {
            get { return selectedDataSource; }
            set { selectedDataSource = value; SetState(); }
        }

        public DataProvider SelectedDataProvider
        {
            get { return selectedDataProvider; }
            set { selectedDataProvider = value; SetState(); }
        }

        /// <summary>
        /// The connection string of the form's fields. Setting it fills the fields; a string the
        /// builder rejects throws ArgumentException.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                // The string is always built with SQL Server keywords, whichever data source or
                // provider is selected. In the library, the selected provider decides which
                // connection properties the dialog edits and what string it produces.
                SqlConnectionStringBuilder result = new SqlConnectionStringBuilder(builder.ConnectionString);
                result.DataSource = txtServer.Text.Trim();
                result.IntegratedSecurity = cboAuthentication.SelectedIndex == 0;
                if (result.IntegratedSecurity)
                {
                    result.Remove("User ID");
                    result.Remove("Password");
                }
                else
                {
                    result.UserID = txtUserID.Text;
                    result.Password = txtPassword.Text;
                }
                if (txtDatabase.Text.Trim().Length > 0)
                {
                    result.InitialCatalog = txtDatabase.Text.Trim();
                }
                else
                {
                    result.Remove("Initial Catalog");
                }
                return result.ConnectionString;
            }
            set
            {
                builder = new SqlConnectionStringBuilder(value ?? string.Empty);
                txtServer.Text = builder.DataSource;
                cboAuthentication.SelectedIndex = builder.IntegratedSecurity ? 0 : 1;
                txtUserID.Text = builder.UserID;
                txtPassword.Text = builder.Password;
                txtDatabase.Text = builder.InitialCatalog;
                SetState();
            }
        }

        /// <summary>
        /// Shows the dialog modal to its owner.
        /// </summary>
        public static DialogResult Show(DataConnectionDialog dialog, IWin32Window owner)
        {
            return dialog.ShowDialog(owner);
        }
    }
}
