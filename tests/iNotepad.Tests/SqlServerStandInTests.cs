using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using iNotepad.Favorite;
using iNotepad.SQLServer;
using Xunit;

namespace iNotepad.Tests
{
    /// <summary>
    /// Builds and starts the SQL Server stand-in (stubs/SqlServer) with a PostgreSQL cluster of its
    /// own in the temp folder, and stops both after the tests. A stand-in already listening on
    /// 127.0.0.1:1433 is used as it is.
    /// </summary>
    public sealed class SqlServerStandIn : IDisposable
    {
        /// <summary>
        /// Address, user and password used by every helper and test; each call adds its own
        /// InitialCatalog.
        /// </summary>
        public const string Connection = "Data Source=127.0.0.1;User ID=sa;Password=x";
        /// <summary>
        /// Stays null when a server was already listening, which tells Dispose there is nothing to
        /// stop.
        /// </summary>
        private readonly Process process;
        /// <summary>
        /// Data folder for the PostgreSQL cluster, named with the first 8 hex digits of a new GUID.
        /// </summary>
        private readonly string pgData = Path.Combine(Path.GetTempPath(), "inotepad-tests-pg-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        /// <summary>
        /// Collects stdout and stderr of both dotnet runs and is shown if the server exits during
        /// start-up.
        /// </summary>
        private readonly StringBuilder output = new StringBuilder();

        public SqlServerStandIn()
        {
            if (Listening())
                return;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder until it reaches the folder holding
            // iNotepad.csproj.
            while (!File.Exists(Path.Combine(dir, "iNotepad.csproj")))
                dir = Path.GetDirectoryName(dir);
            string project = Path.Combine(dir, "stubs", "SqlServer");
            // The build is waited on before the built dll is started.
            Run("build \"" + Path.Combine(project, "SqlServer.csproj") + "\" -nologo -v q").WaitForExit();
            process = Run("\"" + Path.Combine(project, "bin", "Debug", "net10.0", "SqlServer.dll") + "\" --pgdata \"" + pgData + "\"");
            // Waits up to 1200 times 100 ms, two minutes in all, for port 1433. An early exit of
            // the process fails at once with the output gathered so far.
            for (int i = 0; i < 1200 && !Listening(); i++)
            {
                if (process.HasExited)
                    throw new Exception("The SQL Server stand-in did not start: " + output);
                Thread.Sleep(100);
            }
        }

        private Process Run(string arguments)
        {
            // Both streams are redirected so their output can be kept, which requires shell
            // execute to be off.
            var info = new ProcessStartInfo("dotnet", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            var p = Process.Start(info);
            // The handlers run on pool threads and may overlap, so appends take a lock on the
            // builder.
            p.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            p.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            // Reading asynchronously also keeps the child from blocking on a full pipe.
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        private static bool Listening()
        {
            // A successful connect shows that something is listening; the client is closed at
            // once.
            try { using (new TcpClient("127.0.0.1", 1433)) return true; }
            catch (SocketException) { return false; }
        }

        public void Dispose()
        {
            if (process == null)
                return;
            // SIGTERM lets the stand-in stop its PostgreSQL cluster before it exits.
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            // Waits at most 60 seconds for the process to stop.
            process.WaitForExit(60000);
            // The folder may still be in use or already gone; the IOException is ignored so that
            // Dispose does not fail.
            try { Directory.Delete(pgData, true); } catch (IOException) { }
        }

        /// <summary>Runs test data SQL (a batch, with parameters) on a database of the stand-in.</summary>
        public static void Exec(string database, string sql, params SqlParameter[] parameters)
        {
            // The database is chosen by setting InitialCatalog on a builder made from Connection.
            var builder = new SqlConnectionStringBuilder(Connection) { InitialCatalog = database };
            using (var connection = new SqlConnection(builder.ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                // Parameters are added before execution. ExecuteNonQuery runs the whole batch,
                // including several statements separated by line breaks.
                connection.Open();
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Makes (anew) a database.</summary>
        public static void NewDatabase(string name)
        {
            // The name is matched in lower case through a parameter, while the DROP text puts it
            // in brackets as given.
            Exec("master", "IF EXISTS (SELECT * FROM master.dbo.sysdatabases WHERE name = @name) DROP DATABASE [" + name + "]",
                new SqlParameter("@name", name.ToLowerInvariant()));
            // Clears pooled connections so that none still points at the dropped database when it
            // is made again.
            SqlConnection.ClearAllPools();
            Exec("master", "CREATE DATABASE [" + name + "]");
        }

        /// <summary>Sets (or with null removes) settings in the config beside the test host.</summary>
        public static void Settings(params string[] keysAndValues)
        {
            // Opens the config file of the running host executable, where the application reads
            // its appSettings.
            var config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            // Arguments come in key, value pairs, so an even count is expected.
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                // Removing first means Add never meets an existing key; a null value leaves the
                // key removed.
                config.AppSettings.Settings.Remove(keysAndValues[i]);
                if (keysAndValues[i + 1] != null)
                    config.AppSettings.Settings.Add(keysAndValues[i], keysAndValues[i + 1]);
            }
            // Full mode writes every setting to the file, so code that reads the file later sees
            // the change.
            config.Save(ConfigurationSaveMode.Full);
        }

        /// <summary>Runs the body on an STA thread with the control shown in a form.</summary>
        public static void Shown<T>(Func<T> create, Action<T> body) where T : Control
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                using (var form = new Form())
                {
                    // Exceptions are caught inside the using, so the form is disposed before the
                    // error is rethrown after Join.
                    try
                    {
                        // create runs on the STA thread, so the control belongs to the thread that
                        // shows it.
                        T control = create();
                        control.Dock = DockStyle.Fill;
                        form.Controls.Add(control);
                        form.Show();
                        body(control);
                    }
                    catch (Exception ex) { error = ex; }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw new Exception("in the shown control", error);
        }

        /// <summary>Runs an action that opens a modal dialog, and answers the dialog from a timer.</summary>
        public static void Answer(Action open, Action<Form> answer)
        {
            // A WinForms timer ticks on this thread's message loop. The modal dialog's own loop
            // keeps it ticking while open() is blocked.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Looks for the first visible modal form; ticks before the dialog appears return
                // without acting.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (dialog == null)
                    return;
                // The timer is stopped before answering, so the answer runs only once even if it
                // takes longer than a tick.
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
            // open blocks until the dialog closes, and the timer is disposed even if open throws.
            try { open(); }
            finally { timer.Dispose(); }
        }

        /// <summary>
        /// Lists every control below parent depth-first, each followed by its own descendants;
        /// parent itself is not included.
        /// </summary>
        public static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    /// <summary>
    /// xUnit creates one SqlServerStandIn for all classes in this collection and disposes it after
    /// their last test.
    /// </summary>
    [CollectionDefinition("SQL Server stand-in")]
    public class SqlServerStandInCollection : ICollectionFixture<SqlServerStandIn> { }

    /// <summary>The SQL Server pane (SQLTreeView through Server) run on the stand-in.</summary>
    [Collection("SQL Server stand-in")]
    public class SQLServerPaneTests
    {
        /// <summary>
        /// Ten ConnectionString keys with null values; passing them to Settings removes every saved
        /// server.
        /// </summary>
        private static readonly string[] Slots = Enumerable.Range(0, 10).SelectMany(i => new[] { "ConnectionString" + i, null }).ToArray();

        /// <summary>A database with two tables (a default, a nullable column), a view and a function.</summary>
        private static void MakeShop(string db)
        {
            SqlServerStandIn.NewDatabase(db);
            // In this data the first customer takes the city default, the second has an explicit
            // NULL city, and the single order's amount of 150.5 is above 100, so big_orders
            // returns it.
            SqlServerStandIn.Exec(db,
                "CREATE TABLE customer (id int IDENTITY(1,1) NOT NULL, name nvarchar(40) NOT NULL, city varchar(30) NULL DEFAULT ('Paris'))\r\n" +
                "CREATE TABLE orders (order_id int NOT NULL, customer_id int NOT NULL, amount decimal(10,2) NULL)\r\n" +
                "INSERT INTO customer (name) VALUES (N'Ann')\r\nINSERT INTO customer (name, city) VALUES (N'Bo', NULL)\r\n" +
                "INSERT INTO orders VALUES (1, 1, 150.5)");
            SqlServerStandIn.Exec(db, "CREATE VIEW big_orders AS SELECT order_id, amount FROM orders WHERE amount > 100");
            SqlServerStandIn.Exec(db, "CREATE FUNCTION add_tax (@amount decimal(10,2), @rate int)\r\nRETURNS decimal(10,2)\r\nAS\r\nBEGIN\r\n  RETURN @amount * (100 + @rate) / 100\r\nEND");
        }

        private static TreeView Tree(SQLTreeView view) => view.Controls.OfType<TreeView>().Single();

        private static ToolStripItem Item(SQLTreeView view, string name)
        {
            // A local recursive function that flattens the items together with the items of their
            // drop-downs.
            IEnumerable<ToolStripItem> all(ToolStripItemCollection items) => items.Cast<ToolStripItem>()
                .SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? all(d.DropDownItems) : new ToolStripItem[0]));
            // Searches the tree's context menu and the view's toolbar; Single fails if the name is
            // missing or found twice.
            return all(Tree(view).ContextMenuStrip.Items).Concat(all(view.Controls.OfType<ToolStrip>().Single().Items)).Single(i => i.Name == name);
        }

        /// <summary>
        /// Matches on ImageIndex as the node kind, and also on text when text is given.
        /// </summary>
        private static TreeNode Child(TreeNode node, SQLServerType type, string text = null) =>
            node.Nodes.Cast<TreeNode>().Single(n => n.ImageIndex == (int)type && (text == null || n.Text == text));

        private static string Texts(TreeNode node) => string.Join(",", node.Nodes.Cast<TreeNode>().Select(n => n.Text));

        /// <summary>Adds the server through the connection form and hands on the database node.</summary>
        private static void WithDatabase(string db, Action<SQLTreeView, TreeNode> body)
        {
            MakeShop(db);
            // Starts with no saved servers, so the server added below is the only root node.
            SqlServerStandIn.Settings(Slots);
            try
            {
                SqlServerStandIn.Shown(() => new SQLTreeView(), view =>
                {
                    // Clicking Add server opens the connection dialog modally; the answer sets the
                    // connection string and accepts it.
                    SqlServerStandIn.Answer(() => Item(view, "tsbAddServer").PerformClick(), dialog =>
                    {
                        ((Microsoft.Data.ConnectionUI.DataConnectionDialog)dialog).ConnectionString = SqlServerStandIn.Connection;
                        ((Button)dialog.AcceptButton).PerformClick();
                    });
                    TreeNode server = Tree(view).Nodes.Cast<TreeNode>().Single();
                    // The server node is named after the Data Source.
                    Assert.Equal("127.0.0.1", server.Text);
                    body(view, Child(server, SQLServerType.Database, db));
                });
            }
            finally
            {
                // Clears the saved servers again, then clears pooled connections so the DROP can
                // run.
                SqlServerStandIn.Settings(Slots);
                SqlConnection.ClearAllPools();
                SqlServerStandIn.Exec("master", "DROP DATABASE [" + db + "]");
            }
        }

        private static string Export(SQLTreeView view, TreeNode node, string item)
        {
            string script = null;
            // The handler keeps the last script raised; the method returns null if the click
            // raises nothing.
            ScriptExportedEventHandler handler = (s, e) => script = e.Script;
            view.ScriptExported += handler;
            Tree(view).SelectedNode = node;
            Item(view, item).PerformClick();
            // Unsubscribing stops a later Export from also writing into this call's variable.
            view.ScriptExported -= handler;
            return script;
        }

        private static DataTable Run(SQLTreeView view, string db, string sql)
        {
            // The error message becomes the assertion message. Tables[0] is the first result set,
            // and null is returned for statements that produce none.
            Assert.True(view.ExecuteSQL(sql, db, out DataSet data, out string message), message);
            return data.Tables.Count > 0 ? data.Tables[0] : null;
        }

        [Fact]
        public void AddedServerListsDatabasesObjectsAndColumns()
        {
            WithDatabase("shop_browse", (view, db) =>
            {
                TreeNode tables = Child(db, SQLServerType.UserTableGroup);
                tables.Expand();
                // Tables are listed under schema-qualified names.
                Assert.Equal("dbo.customer,dbo.orders", Texts(tables));
                TreeNode customer = Child(tables, SQLServerType.UserTable, "dbo.customer");
                customer.Expand();
                // Columns appear in the order the table declares them.
                Assert.Equal("id,name,city", Texts(customer));
                TreeNode views = Child(db, SQLServerType.ViewGroup);
                views.Expand();
                Assert.Equal("dbo.big_orders", Texts(views));
                TreeNode functions = Child(db, SQLServerType.UserDefinedFunctionGroup);
                functions.Expand();
                TreeNode function = Child(functions, SQLServerType.Function, "dbo.add_tax");
                function.Expand();
                // A function node's children are its parameters.
                Assert.Equal("@amount,@rate", Texts(function));
                TreeNode system = Child(db, SQLServerType.SystemTableGroup);
                system.Expand();
                // The system group holds several tables, among them dbo.sysobjects.
                Assert.Contains("dbo.sysobjects", Texts(system).Split(','));
            });
        }

        [Fact]
        public void TableScriptsAndExportedDataRunBack()
        {
            WithDatabase("shop_scripts", (view, db) =>
            {
                TreeNode tables = Child(db, SQLServerType.UserTableGroup);
                tables.Expand();
                TreeNode customer = Child(tables, SQLServerType.UserTable, "dbo.customer");
                // Both scripts arrive through ScriptExported: the CREATE script and the table's
                // rows as INSERT statements.
                string create = Export(view, customer, "tsmScriptCreate");
                string data = Export(view, customer, "tsmExportDataToSQLText");
                // One INSERT per row, counted at line starts; the second row's NULL city is
                // written as NULL.
                Assert.Equal(2, Regex.Matches(data, @"^INSERT INTO \[dbo\]\.\[customer\] ", RegexOptions.Multiline).Count);
                Assert.Contains("N'Bo', NULL)", data);

                // The table made again from its script takes back its exported rows.
                Run(view, "shop_scripts", "DROP TABLE [dbo].[customer]");
                // Recreates the dropped table from its exported script, then loads the exported
                // rows back into it.
                Run(view, "shop_scripts", create);
                Run(view, "shop_scripts", data);
                // The insert template holds <...> placeholders. The id placeholder becomes 3, the
                // name placeholder a Unicode string literal and any other DEFAULT, so city takes
                // its default.
                string insert = Regex.Replace(Export(view, customer, "tsmScriptInsert"), "<[^>]*>", 
                    m => m.Value.StartsWith("<id,") ? "3" : m.Value.StartsWith("<name,") ? "N'Cy'" : "DEFAULT");
                Run(view, "shop_scripts", insert);
                DataTable rows = Run(view, "shop_scripts", Export(view, customer, "tsmScriptSelect"));
                // Expects the two rows restored from the export, then the new row with the default
                // city. The second row's NULL city prints as an empty field and leaves a trailing
                // space.
                Assert.Equal("1 Ann Paris,2 Bo ,3 Cy Paris", string.Join(",", rows.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray))));
            });
        }

        [Fact]
        public void ExecuteSqlGivesRowsOrTheError()
        {
            WithDatabase("shop_execute", (view, db) =>
            {
                // The filter is expected to return both customers, one through the name pattern
                // and the other through its NULL city.
                Assert.Equal(2, Run(view, "shop_execute", "select * from customer where name like 'a%' or city is null").Rows.Count);
                // On failure ExecuteSQL returns false and puts the server's error text, which
                // names the missing table, in message.
                Assert.False(view.ExecuteSQL("select * from no_such_table", "shop_execute", out DataSet data, out string message));
                Assert.Contains("no_such_table", message);
            });
        }

        [Fact]
        public void FindInObjectsFindsAColumnName()
        {
            WithDatabase("shop_find", (view, db) =>
            {
                Tree(view).SelectedNode = db;
                SqlServerStandIn.Answer(() => Item(view, "tsmFindInObjects").PerformClick(), dialog =>
                {
                    // The find dialog's txtFindWhat box receives a column name that only orders
                    // has.
                    SqlServerStandIn.All(dialog).OfType<TextBox>().Single(t => t.Name == "txtFindWhat").Text = "customer_id";
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                // Results go into a FindResult node added under the database; its first child
                // lists the tables found.
                TreeNode found = db.Nodes.Cast<TreeNode>().Single(n => n.ImageIndex == (int)SQLServerType.FindResult);
                Assert.Equal("dbo.orders", Texts(found.Nodes[0]));
            });
        }

        [Fact]
        public void BackupWritesTheChosenFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "shop_backup_" + Guid.NewGuid().ToString("N") + ".bak");
            WithDatabase("shop_backup", (view, db) =>
            {
                Tree(view).SelectedNode = db;
                SqlServerStandIn.Answer(() => Item(view, "tsmBackupDatabase").PerformClick(), dialog =>
                {
                    // The combo box with DropDown style is the editable one that takes the file
                    // path.
                    SqlServerStandIn.All(dialog).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    ((Button)dialog.AcceptButton).PerformClick();
                });
            });
            // Checked after WithDatabase has closed the view and dropped the database; the file is
            // deleted either way.
            try { Assert.True(new FileInfo(file).Length > 0); }
            finally { File.Delete(file); }
        }
    }

    /// <summary>The Favorites bug tree filled from the SDR database on the stand-in.</summary>
    [Collection("SQL Server stand-in")]
    public class FavoriteBugTreeTests
    {
        [Fact]
        public void BugTreeFillsItsGroupsFromTheSDRDatabase()
        {
            SqlServerStandIn.NewDatabase("FSWebStar");
            // The SDR rows combine status O or C, priority P1, P2 or empty, and a log date of now
            // or 40 days earlier. All but 1006 are assigned to u7, and 1004 is logged twice.
            SqlServerStandIn.Exec("FSWebStar",
                "CREATE TABLE WS_User (userid varchar(20) NOT NULL, username nvarchar(50) NULL, email varchar(100) NULL)\r\n" +
                "CREATE TABLE WS_SDRInfo (SDRNumber varchar(20) NOT NULL, Status char(1) NULL, Priority varchar(10) NULL, CustWaiting int NULL)\r\n" +
                "CREATE TABLE WS_SDRLog (SDRNumber varchar(20) NOT NULL, AssignedTo varchar(20) NULL, EntryDate datetime NULL)\r\n" +
                "INSERT INTO WS_User VALUES ('u7', N'Alice', 'alice@example.com')\r\n" +
                "INSERT INTO WS_SDRInfo VALUES ('1001', 'O', 'P1', 1)\r\nINSERT INTO WS_SDRInfo VALUES ('1002', 'O', 'P2', 0)\r\n" +
                "INSERT INTO WS_SDRInfo VALUES ('1003', 'O', '', 0)\r\nINSERT INTO WS_SDRInfo VALUES ('1004', 'C', '', 0)\r\n" +
                "INSERT INTO WS_SDRInfo VALUES ('1005', 'C', 'P1', 0)\r\nINSERT INTO WS_SDRInfo VALUES ('1006', 'O', 'P1', 1)\r\n" +
                "INSERT INTO WS_SDRLog VALUES ('1001', 'u7', @today)\r\nINSERT INTO WS_SDRLog VALUES ('1002', 'u7', @old)\r\n" +
                "INSERT INTO WS_SDRLog VALUES ('1003', 'u7', @today)\r\nINSERT INTO WS_SDRLog VALUES ('1004', 'u7', @old)\r\n" +
                "INSERT INTO WS_SDRLog VALUES ('1004', 'u7', @today)\r\nINSERT INTO WS_SDRLog VALUES ('1005', 'u7', @old)\r\n" +
                "INSERT INTO WS_SDRLog VALUES ('1006', 'u8', @today)",
                new SqlParameter("@today", DateTime.Now), new SqlParameter("@old", DateTime.Now.AddDays(-40)));
            try
            {
                var config = new iNotepad.Setting.AppConfig();
                // SetValue returns true on success; both settings must be written before the view
                // is created.
                Assert.True(config.SetValue("UserGroup", "u7") && config.SetValue("SDRServer", "127.0.0.1"));
                SqlServerStandIn.Shown(() => new FavoriteView(), view =>
                {
                    // The bug tree is the second root node, and its text includes the user name
                    // from WS_User.
                    TreeNode root = view.Controls.OfType<TreeView>().Single().Nodes[1];
                    Assert.Contains("Alice", root.Text);
                    // Lists only the BugNode children of a node and skips group nodes.
                    string dump(TreeNode n) => string.Join(",", n.Nodes.Cast<TreeNode>().Where(c => c is BugNode).Select(c => c.Text));
                    // Open bugs fall under the root's third child and closed bugs under its
                    // fourth.
                    TreeNode open = root.Nodes[2], closed = root.Nodes[3];
                    // 1001 (open, P1) sits under the first open group's first child and 1002
                    // (open, P2) under its second. 1003 (open, no priority) sits under the second
                    // open group. 1004 (closed, no priority) sits directly under closed and 1005
                    // (closed, P1) under its fourth child. 1006, assigned to u8, appears nowhere.
                    Assert.Equal("1001", dump(open.Nodes[0].Nodes[0]));
                    Assert.Equal("1002", dump(open.Nodes[0].Nodes[1]));
                    Assert.Equal("1003", dump(open.Nodes[1]));
                    Assert.Equal("1004", dump(closed));
                    Assert.Equal("1005", dump(closed.Nodes[3]));
                    // The link node under 1001 carries a URL built from SDRServer and the SDR
                    // number.
                    Assert.Equal("http://127.0.0.1/wipstar/sdrwip.aspx?sdr=1001", ((BugLinkNode)open.Nodes[0].Nodes[0].Nodes[0].Nodes[0]).URL);
                });
            }
            finally
            {
                // Removes the two settings from the host config again.
                SqlServerStandIn.Settings("UserGroup", null, "SDRServer", null);
                SqlConnection.ClearAllPools();
                SqlServerStandIn.Exec("master", "DROP DATABASE [FSWebStar]");
            }
        }
    }
}
