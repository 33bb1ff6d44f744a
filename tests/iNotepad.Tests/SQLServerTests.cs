/*
 * Checks three SQL Server pieces: the CREATE TABLE text that Server builds from Column objects,
 * how the connection dialog rewrites a connection string, and loading a table group when the
 * second of two saved servers cannot be reached. Membership in the named collection gives the
 * class the shared SqlServerStandIn fixture and runs it serially with the other classes in that
 * collection.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using iNotepad.SQLServer;
using Microsoft.Data.ConnectionUI;
using Xunit;

namespace iNotepad.Tests
{
    [Collection("SQL Server stand-in")]
    public class SQLServerTests
    {
        [Fact]
        public void CreateTableScriptIsBuiltFromColumns()
        {
            Column id = new Column { Name = "Id", Type = "int", AllowNull = false };
            Column name = new Column
            {
                Name = "Name", Type = "nvarchar", Flag = 1, Length = 50, Collation = "Latin1_General_CI_AS",
                DefaultValueName = "DF_Customer_Name", DefaultValue = "(N'')"
            };
            // A Length of -1 renders as (max).
            Column notes = new Column { Name = "Notes", Type = "varchar", Flag = 1, Length = -1 };

            string script = Server.GetCreateTableScript("[dbo].[Customer]", new List<Column> { id, name, notes });

            // Id has no Flag or Length, so its length and collation parts are empty and leave
            // three spaces before NOT NULL. Name has Flag 1 and Length 50, giving (50), then its
            // collation, then DEFAULT with the value alone and no constraint name. Name leaves
            // AllowNull unset and still comes out NULL. Every column but the last ends with a
            // comma.
            Assert.Equal("CREATE TABLE [dbo].[Customer] (\r\n" +
                "\t[Id] [int]   NOT NULL ,\r\n" +
                "\t[Name] [nvarchar] (50) COLLATE Latin1_General_CI_AS NULL DEFAULT (N''),\r\n" +
                "\t[Notes] [varchar] (max)  NULL \r\n" +
                ")\r\n", script);
        }

        [Fact]
        public void ConnectionFormReadsBackItsString()
        {
            using (DataConnectionDialog dlg = new DataConnectionDialog())
            {
                // Each part of the string must survive a round trip through the dialog, checked
                // through SqlConnectionStringBuilder.
                dlg.ConnectionString = "Data Source=db1;Initial Catalog=Shop;User ID=sa;Password=p;Connect Timeout=5";
                SqlConnectionStringBuilder sql = new SqlConnectionStringBuilder(dlg.ConnectionString);
                Assert.Equal("db1", sql.DataSource);
                Assert.Equal("Shop", sql.InitialCatalog);
                Assert.False(sql.IntegratedSecurity);
                Assert.Equal("sa", sql.UserID);
                Assert.Equal("p", sql.Password);
                Assert.Equal(5, sql.ConnectTimeout);

                // Windows authentication drops the user and password; a blank database drops the catalog.
                dlg.ConnectionString = "Data Source=.;Integrated Security=True;User ID=sa";
                SqlConnectionStringBuilder integrated = new SqlConnectionStringBuilder(dlg.ConnectionString);
                Assert.True(integrated.IntegratedSecurity);
                Assert.Equal(string.Empty, integrated.UserID);
                Assert.Equal(string.Empty, integrated.InitialCatalog);
            }
        }

        [Fact]
        public void GroupUnderTheFirstOfTwoSavedServersLoadsFromItsOwnServer()
        {
            SqlServerStandIn.NewDatabase("two_servers");
            SqlServerStandIn.Exec("two_servers", "CREATE TABLE item (id int NOT NULL)");
            // The second saved server is down: nothing listens on a port just freed.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // A 2-second connect timeout keeps the failed connection attempt short.
            SqlConnectionStringBuilder down = new SqlConnectionStringBuilder(SqlServerStandIn.Connection) { ConnectTimeout = 2 };
            // Port 0 lets the system pick a free port, and Stop frees it right after. DataSource
            // takes the host,port form.
            down.DataSource += "," + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Twenty entries alternating key and value for ConnectionString0 to ConnectionString9,
            // with every value null. Slot 1 then holds the first server and slot 3 the second.
            string[] slots = Enumerable.Range(0, 10).SelectMany(i => new[] { "ConnectionString" + i, null }).ToArray();
            slots[1] = SqlServerStandIn.Connection;
            slots[3] = down.ConnectionString;
            SqlServerStandIn.Settings(slots);
            try
            {
                // Both servers expand at load; the group under the first loads after the second.
                SqlServerStandIn.Shown(() => new SQLTreeView(), view =>
                {
                    // Nodes[0] is the first saved server; its database node is found by text.
                    TreeNode db = view.Controls.OfType<TreeView>().Single().Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "two_servers");
                    // A node's kind is read from its ImageIndex, which holds a SQLServerType
                    // value.
                    TreeNode tables = db.Nodes.Cast<TreeNode>().Single(n => n.ImageIndex == (int)SQLServerType.UserTableGroup);
                    tables.Expand();
                    Assert.Equal("dbo.item", string.Join(",", tables.Nodes.Cast<TreeNode>().Select(n => n.Text)));
                    // Any frmTooltip forms still open are disposed on this thread, which created
                    // them, before the host form closes.
                    foreach (Form tip in Application.OpenForms.OfType<iNotepad.Common.Forms.frmTooltip>().ToArray())
                        tip.Dispose();
                });
            }
            finally
            {
                // Keeps the keys and sets every value to null, which removes all ten settings.
                SqlServerStandIn.Settings(slots.Select((v, i) => i % 2 == 0 ? v : null).ToArray());
                // Pooled connections would keep the database in use and block the DROP.
                SqlConnection.ClearAllPools();
                SqlServerStandIn.Exec("master", "DROP DATABASE [two_servers]");
            }
        }
    }
}
