/*
 * Wraps one SQL Server connection string and builds an explorer tree from the catalog tables
 * sysobjects, syscolumns, systypes, sysusers, syscomments and sysfiles. Every query opens its own
 * connection through OpenConnection and Query. The connection targets the database found by
 * climbing from a node to its Database ancestor. A node's kind is stored in ImageIndex and an
 * object's owner in Tag, and expandable nodes start with a placeholder child that the Load methods
 * replace. Export methods turn a node into script text and report failure through Message,
 * database tasks run in master through RunTask, and the Find methods fill result groups by LIKE
 * filtering plus an optional whole-word check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iNotepad.Common;

namespace iNotepad.SQLServer
{
    /// <summary>
    /// SQL Server连接：读取目录、生成脚本、执行数据库任务
    /// </summary>
    public class Server
    {
        #region Field
        /// <summary>
        /// 连接字符串
        /// </summary>
        private string connectionString;
        /// <summary>
        /// 默认数据库
        /// </summary>
        private string defaultDatabase;
        /// <summary>
        /// 带长度的数据类型
        /// </summary>
        private static readonly string[] SizedTypes = { "char", "varchar", "nchar", "nvarchar", "binary", "varbinary" };
        /// <summary>
        /// 表和视图的列、存储过程和函数的参数
        /// </summary>
        private const string ColumnSQL =
            "SELECT c.name, t.name AS type, c.length, c.isnullable, c.isoutparam, c.iscomputed, " +
            "COLUMNPROPERTY(c.id, c.name, 'IsIdentity') AS isidentity, ISNULL(c.collation, '') AS collation, " +
            "ISNULL(d.name, '') AS defaultname, ISNULL(m.text, '') AS defaulttext " +
            "FROM syscolumns c INNER JOIN systypes t ON c.xusertype = t.xusertype " +
            "LEFT JOIN sysobjects d ON d.id = c.cdefault AND d.parent_obj = c.id " +
            "LEFT JOIN syscomments m ON m.id = d.id AND m.colid = 1 " +
            "WHERE c.id = OBJECT_ID(@object) ORDER BY c.colid";
        /// <summary>
        /// 指定类型的对象
        /// </summary>
        private const string ObjectSQL =
            "SELECT u.name AS owner, o.name FROM sysobjects o INNER JOIN sysusers u ON o.uid = u.uid " +
            "WHERE o.xtype IN (@type1, @type2, @type3) AND o.parent_obj = 0 ORDER BY u.name, o.name";
        /// <summary>
        /// 用户自定义数据类型
        /// </summary>
        private const string TypeSQL =
            "SELECT u.name AS owner, t.name FROM systypes t INNER JOIN sysusers u ON t.uid = u.uid " +
            "WHERE t.xusertype > 256 ORDER BY u.name, t.name";
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ConnectionString">连接字符串</param>
        public Server(string ConnectionString)
        {
            // Parsing here makes a bad string throw at once. Nothing connects until a list is
            // loaded or a script is run.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ConnectionString);
            // The builder's own string is stored, so every later copy starts from the same parsed
            // form.
            connectionString = builder.ConnectionString;
            // InitialCatalog is an empty string when the connection string names no database.
            defaultDatabase = builder.InitialCatalog;
        }
        #endregion

        #region Property
        /// <summary>
        /// 默认数据库（执行SQL时未指定数据库则使用它）
        /// </summary>
        public string DefaultDatabase
        {
            get { return defaultDatabase; }
            // There is no check here: an empty value makes ExecuteSQL fall back to the database in
            // the connection string.
            set { defaultDatabase = value; }
        }
        #endregion

        #region Private Function
        /// <summary>
        /// 打开到指定数据库的连接（空时为连接字符串中的数据库）
        /// </summary>
        private SqlConnection OpenConnection(string Database)
        {
            // A fresh builder on each call leaves the stored connection string unchanged when the
            // catalog is swapped.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            if (!String.IsNullOrEmpty(Database))
            {
                builder.InitialCatalog = Database;
            }
            SqlConnection connection = new SqlConnection(builder.ConnectionString);
            // The connection is returned open, and the caller must dispose it.
            connection.Open();
            return connection;
        }
        /// <summary>
        /// 在指定数据库上查询
        /// </summary>
        private DataTable Query(string Database, string SQL, params SqlParameter[] Parameters)
        {
            DataTable table = new DataTable();
            // Invariant locale keeps sorting and comparisons in the table independent of the
            // user's regional settings.
            table.Locale = CultureInfo.InvariantCulture;
            using (SqlConnection connection = OpenConnection(Database))
            using (SqlCommand command = new SqlCommand(SQL, connection))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                // With no parameters, the params array is empty and nothing is added.
                command.Parameters.AddRange(Parameters);
                adapter.Fill(table);
            }
            return table;
        }
        /// <summary>
        /// 在master上执行数据库任务并显示结果
        /// </summary>
        private bool RunTask(string SQL, params SqlParameter[] Parameters)
        {
            try
            {
                // Pooled connections of this program would keep the database in use.
                SqlConnection.ClearAllPools();
                // Running in master keeps this connection from holding the database that the task
                // acts on.
                using (SqlConnection connection = OpenConnection("master"))
                using (SqlCommand command = new SqlCommand(SQL, connection))
                {
                    // Backup and restore can take longer than the default 30 seconds.
                    command.CommandTimeout = 0;
                    command.Parameters.AddRange(Parameters);
                    command.ExecuteNonQuery();
                }
                // Both outcomes are shown to the user, so callers only need the returned flag.
                Functions.ShowMessageInfo(ResourceHelper.GetString("SCommandFinishedSuccessfully"));
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a failed connection, is shown and turned into false, and
                // nothing is thrown.
                Functions.ShowMessageInfo(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// 所有数据库的名称
        /// </summary>
        private List<string> GetDatabaseNames()
        {
            List<string> names = new List<string>();
            // A null database connects to the catalog in the connection string. The query names
            // master explicitly, so it works from any catalog.
            foreach (DataRow row in Query(null, "SELECT name FROM master.dbo.sysdatabases ORDER BY name").Rows)
            {
                names.Add(row["name"].ToString());
            }
            return names;
        }
        /// <summary>
        /// 标识符加方括号
        /// </summary>
        private static string QuoteName(string Name)
        {
            // Closing brackets are doubled so the name cannot end the identifier early, e.g. a]b
            // becomes [a]]b].
            return "[" + Name.Replace("]", "]]") + "]";
        }
        /// <summary>
        /// 生成Unicode字符串常量
        /// </summary>
        private static string QuoteString(string Value)
        {
            // Single quotes are doubled, e.g. O'Neil becomes N'O''Neil'.
            return "N'" + Value.Replace("'", "''") + "'";
        }
        /// <summary>
        /// 节点所在的数据库（向上找到数据库节点）
        /// </summary>
        private string GetDatabase(TreeNode Node)
        {
            // Example: a Column node climbs to its table, then to the group, then to the Database
            // node, whose text is the database name.
            for (TreeNode node = Node; node != null; node = node.Parent)
            {
                if (node.ImageIndex == (int)SQLServerType.Database)
                {
                    return node.Text;
                }
            }
            // Nodes with no Database ancestor, such as the server node, use the default database.
            return defaultDatabase;
        }
        /// <summary>
        /// 对象节点的名称，形如[owner].[name]（对象节点的Text为owner.name，Tag为owner）
        /// </summary>
        private static string GetObjectName(TreeNode Node)
        {
            // Only nodes made from an owner column carry the owner in Tag. Users, roles and
            // catalogs have a null Tag.
            string owner = Node.Tag as string;
            if (owner == null)
            {
                return QuoteName(Node.Text);
            }
            // Example: Text "dbo.Orders" and Tag "dbo" give Substring(4) = "Orders", so the result
            // is [dbo].[Orders]. Cutting by the owner's length still works when the owner or the
            // name contains a dot.
            return QuoteName(owner) + "." + QuoteName(Node.Text.Substring(owner.Length + 1));
        }
        /// <summary>
        /// 添加子节点
        /// </summary>
        private static TreeNode AddNode(TreeNode Parent, string Text, SQLServerType Type, object Tag, bool Expandable)
        {
            TreeNode node = new TreeNode(Text);
            node.ImageIndex = (int)Type;
            // The same index for the selected image keeps the icon from changing when the node is
            // selected.
            node.SelectedImageIndex = node.ImageIndex;
            node.Tag = Tag;
            if (Expandable)
            {
                // The placeholder gives the node an expand glyph; BeforeExpand replaces it.
                node.Nodes.Add(ResourceHelper.GetString("SLoading"));
            }
            Parent.Nodes.Add(node);
            return node;
        }
        /// <summary>
        /// 节点是否仍只有加载占位节点
        /// </summary>
        private static bool IsNotLoaded(TreeNode Node)
        {
            // A placeholder is added by text alone, so its ImageIndex stays -1. A single real
            // child has an index of 0 or more and is not mistaken for a placeholder.
            return Node.Nodes.Count == 1 && Node.Nodes[0].ImageIndex < 0;
        }
        /// <summary>
        /// 用查询结果(owner, name)填充分组节点
        /// </summary>
        private void LoadGroup(TreeNode GroupNode, SQLServerType Type, bool Expandable, string SQL, params SqlParameter[] Parameters)
        {
            try
            {
                // The query runs before the old children go, so a failure leaves the node as it
                // was and it can be expanded again.
                DataTable table = Query(GetDatabase(GroupNode), SQL, Parameters);
                // Clearing also removes the placeholder, so a group with no objects ends with no
                // children and no expand glyph.
                GroupNode.Nodes.Clear();
                foreach (DataRow row in table.Rows)
                {
                    // ObjectSQL and TypeSQL return an owner column; the user, role and full-text
                    // queries return only name.
                    if (table.Columns.Contains("owner"))
                    {
                        string owner = row["owner"].ToString();
                        // The text shows owner.name and Tag keeps the owner, which is what
                        // GetObjectName needs to split the two again.
                        AddNode(GroupNode, owner + "." + row["name"].ToString(), Type, owner, Expandable);
                    }
                    else
                    {
                        AddNode(GroupNode, row["name"].ToString(), Type, null, Expandable);
                    }
                }
            }
            catch (Exception ex)
            {
                Functions.ShowMessageInfo(ex.Message);
            }
        }
        /// <summary>
        /// 对象类型参数（最多三个类型，不足的重复第一个）
        /// </summary>
        private static SqlParameter[] TypeParameters(params string[] Types)
        {
            // ObjectSQL always has three IN slots, so missing types repeat the first. ("U") gives
            // U, U, U, and ("FN", "IF", "TF") fills all three. Types needs at least one entry, or
            // Types[0] throws.
            return new SqlParameter[] {
                new SqlParameter("@type1", Types[0]),
                new SqlParameter("@type2", Types[Types.Length > 1 ? 1 : 0]),
                new SqlParameter("@type3", Types[Types.Length > 2 ? 2 : 0]) };
        }
        /// <summary>
        /// 对象的列或参数
        /// </summary>
        private DataTable GetColumnTable(TreeNode Node)
        {
            // The bracket-quoted [owner].[name] is passed to OBJECT_ID as a parameter. The same
            // query returns columns for tables and views and parameters for procedures and
            // functions.
            return Query(GetDatabase(Node), ColumnSQL, new SqlParameter("@object", GetObjectName(Node)));
        }
        /// <summary>
        /// 由列信息生成列对象
        /// </summary>
        private static List<Column> GetColumns(DataTable Table)
        {
            List<Column> columns = new List<Column>();
            foreach (DataRow row in Table.Rows)
            {
                Column column = new Column();
                // ID is the 1-based position in the result, which is ordered by colid.
                column.ID = columns.Count + 1;
                column.Name = row["name"].ToString();
                column.Type = row["type"].ToString();
                // Only the six sized types get Flag 1 and a Length. Other types leave both as the
                // Column object sets them.
                if (Array.IndexOf(SizedTypes, column.Type.ToLowerInvariant()) >= 0)
                {
                    // syscolumns.length counts bytes: two a character for nchar and nvarchar, and
                    // -1 for the 2005 (max) types.
                    int length = Convert.ToInt32(row["length"]);
                    column.Flag = 1;
                    // Example: nvarchar with length 100 gives 50, varchar with 100 gives 100, and
                    // nvarchar(max) with -1 stays -1. Among the sized types, only nchar and
                    // nvarchar start with n.
                    column.Length = (length > 0 && column.Type.StartsWith("n", StringComparison.OrdinalIgnoreCase)) ? length / 2 : length;
                }
                column.AllowNull = Convert.ToInt32(row["isnullable"]) != 0;
                column.Collation = row["collation"].ToString();
                column.DefaultValueName = row["defaultname"].ToString();
                column.DefaultValue = row["defaulttext"].ToString();
                columns.Add(column);
            }
            return columns;
        }
        /// <summary>
        /// 列是否可写（不是标识列、计算列或timestamp）
        /// </summary>
        private static bool IsWritable(DataRow Row)
        {
            // A column is writable only when it is not computed, not an identity column and not
            // timestamp. The INSERT and UPDATE templates list only these.
            return Convert.ToInt32(Row["iscomputed"]) == 0 && !IsIdentity(Row) &&
                !String.Equals(Row["type"].ToString(), "timestamp", StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// 列是否为标识列
        /// </summary>
        private static bool IsIdentity(DataRow Row)
        {
            // A NULL from COLUMNPROPERTY counts as not identity.
            return Row["isidentity"] != DBNull.Value && Convert.ToInt32(Row["isidentity"]) == 1;
        }
        /// <summary>
        /// 模板参数，形如&lt;Name, nvarchar(50),&gt;
        /// </summary>
        private static string TemplateValue(Column Column)
        {
            string type = Column.Type;
            if (Column.Flag == 1)
            {
                // A Length of -1 becomes max. Example: Name nvarchar with Length 50 gives "<Name,
                // nvarchar(50),>", and an int column Age gives "<Age, int,>" because Flag stays
                // unset.
                type += "(" + (Column.Length < 0 ? "max" : Column.Length.ToString()) + ")";
            }
            return "<" + Column.Name + ", " + type + ",>";
        }
        /// <summary>
        /// 由列对象生成CREATE TABLE脚本
        /// </summary>
        /// <param name="ObjectName">已加方括号的表名</param>
        /// <param name="Columns">列</param>
        internal static string GetCreateTableScript(string ObjectName, List<Column> Columns)
        {
            StringBuilder script = new StringBuilder();
            // ObjectName is used as given, so the caller must already have bracket-quoted it.
            script.AppendFormat("CREATE TABLE {0} (\r\n", ObjectName);
            for (int i = 0; i < Columns.Count; i++)
            {
                script.Append("\t").Append(Columns[i].ToString());
                // A comma follows every column but the last, so the list inside the parentheses
                // stays valid.
                script.Append(i < Columns.Count - 1 ? ",\r\n" : "\r\n");
            }
            script.Append(")\r\n");
            return script.ToString();
        }
        /// <summary>
        /// CREATE DATABASE脚本（数据文件和日志文件取自sysfiles）
        /// </summary>
        private string GetCreateDatabaseScript(string Database)
        {
            // Query connects to the named database, so sysfiles lists that database's own files.
            DataTable table = Query(Database, "SELECT name, filename, size, maxsize, growth, status FROM sysfiles ORDER BY fileid");
            List<string> data = new List<string>();
            List<string> log = new List<string>();
            foreach (DataRow row in table.Rows)
            {
                int status = Convert.ToInt32(row["status"]);
                int maxsize = Convert.ToInt32(row["maxsize"]);
                int growth = Convert.ToInt32(row["growth"]);
                // size, maxsize and growth count 8 KB pages; growth is a percentage when status has
                // 0x100000. Log files have 0x40.
                StringBuilder file = new StringBuilder();
                // Example: a size of 128 pages is written as SIZE = 1024KB.
                file.AppendFormat("(NAME = {0}, FILENAME = {1}, SIZE = {2}KB",
                    QuoteString(row["name"].ToString().Trim()), QuoteString(row["filename"].ToString().Trim()),
                    Convert.ToInt64(row["size"]) * 8);
                // -1 means no limit. A maxsize of 0 adds no MAXSIZE clause at all.
                if (maxsize == -1)
                {
                    file.Append(", MAXSIZE = UNLIMITED");
                }
                else if (maxsize > 0)
                {
                    file.AppendFormat(", MAXSIZE = {0}KB", (long)maxsize * 8);
                }
                // Example: a growth of 10 with the percent bit set gives FILEGROWTH = 10%, while a
                // growth of 128 without it gives FILEGROWTH = 1024KB.
                file.AppendFormat((status & 0x100000) != 0 ? ", FILEGROWTH = {0}%)" : ", FILEGROWTH = {0}KB)",
                    (status & 0x100000) != 0 ? growth : (long)growth * 8);
                ((status & 0x40) != 0 ? log : data).Add(file.ToString());
            }
            StringBuilder script = new StringBuilder("CREATE DATABASE " + QuoteName(Database));
            if (data.Count > 0)
            {
                // Data files follow ON and log files follow LOG ON, each list joined with a comma
                // and an indented new line. If a list is empty, its clause is left out.
                script.Append("\r\nON ").Append(String.Join(",\r\n   ", data.ToArray()));
            }
            if (log.Count > 0)
            {
                script.Append("\r\nLOG ON ").Append(String.Join(",\r\n   ", log.ToArray()));
            }
            return script.Append("\r\n").ToString();
        }
        /// <summary>
        /// 视图、存储过程、函数的定义文本（取自syscomments）
        /// </summary>
        private string GetObjectText(TreeNode Node, out string Message)
        {
            Message = string.Empty;
            // Long definitions are split over several syscomments rows, and ordering by colid puts
            // the pieces back together in order.
            DataTable table = Query(GetDatabase(Node), "SELECT text FROM syscomments WHERE id = OBJECT_ID(@object) ORDER BY colid",
                new SqlParameter("@object", GetObjectName(Node)));
            StringBuilder text = new StringBuilder();
            foreach (DataRow row in table.Rows)
            {
                // A NULL chunk adds nothing instead of the text DBNull.ToString would give.
                text.Append(row["text"] == DBNull.Value ? "" : row["text"].ToString());
            }
            if (text.Length == 0)
            {
                // Encrypted objects keep no readable text.
                Message = String.Format(ResourceHelper.GetString("SObjectTextNotFound"), Node.Text);
                return string.Empty;
            }
            // The trailing new line lets scripts be appended to one another.
            return text.Append("\r\n").ToString();
        }
        /// <summary>
        /// 数据值的SQL常量
        /// </summary>
        private static string GetSQLValue(object Value)
        {
            // Turns one cell value into a T-SQL literal for the INSERT statements built by
            // ExportDataScript.
            if (Value == null || Value == DBNull.Value)
                return "NULL";
            if (Value is bool)
                return (bool)Value ? "1" : "0";
            if (Value is DateTime)
                return "'" + ((DateTime)Value).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
            if (Value is byte[])
                return "0x" + BitConverter.ToString((byte[])Value).Replace("-", "");
            if (Value is double)
                return ((double)Value).ToString("R", CultureInfo.InvariantCulture);
            if (Value is float)
                return ((float)Value).ToString("R", CultureInfo.InvariantCulture);
            if (Value is byte || Value is short || Value is int || Value is long || Value is decimal)
                return Convert.ToString(Value, CultureInfo.InvariantCulture);
            if (Value is Guid)
                return "'" + Value.ToString() + "'";
            // Everything else, including strings, is written as a Unicode literal with quotes
            // doubled.
            return QuoteString(Convert.ToString(Value, CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// 按节点类型加载子节点（与SQLTreeView展开节点时相同）
        /// </summary>
        private void LoadChildren(TreeNode Node)
        {
            // Kinds with no loader, such as Database, Column or FindResult, load nothing and keep
            // their current children.
            switch ((SQLServerType)Node.ImageIndex)
            {
                case SQLServerType.Server: LoadDatabaseList(Node); break;
                case SQLServerType.UserTableGroup: LoadUserTableGroup(Node); break;
                case SQLServerType.SystemTableGroup: LoadSystemTableGroup(Node); break;
                case SQLServerType.ViewGroup: LoadViewGroup(Node); break;
                case SQLServerType.StoreProcedureGroup: LoadStoreProcedureGroup(Node); break;
                case SQLServerType.UserDefinedFunctionGroup: LoadFunctionGroup(Node); break;
                case SQLServerType.UserDefinedDataTypeGroup: LoadUserDefinedTypeGroup(Node); break;
                case SQLServerType.DefaultValueGroup: LoadDefaultValueGroup(Node); break;
                case SQLServerType.UserGroup: LoadUserGroup(Node); break;
                case SQLServerType.RoleGroup: LoadRoleGroup(Node); break;
                case SQLServerType.FullTextGroup: LoadFullTextGroup(Node); break;
                case SQLServerType.UserTable:
                case SQLServerType.SystemTable:
                case SQLServerType.View: LoadColumnList(Node); break;
                case SQLServerType.StoreProcedure:
                case SQLServerType.Function: LoadParameterList(Node); break;
            }
        }
        /// <summary>
        /// 查找对象：先用LIKE在服务器上筛选，全字匹配时再按单词边界检查
        /// </summary>
        /// <param name="SQL">返回owner, name, text的查询，含@pattern</param>
        private void FindObjects(TreeNode GroupNode, SQLServerType Type, string FindWhat, bool MatchWholeWord, string SQL, params SqlParameter[] Parameters)
        {
            // Without text there is nothing to search, and the group is left untouched.
            if (String.IsNullOrEmpty(FindWhat))
                return;

            // [, % and _ are LIKE wildcards; in brackets they match themselves.
            string pattern = "%" + FindWhat.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]") + "%";
            List<SqlParameter> parameters = new List<SqlParameter>(Parameters);
            parameters.Add(new SqlParameter("@pattern", pattern));
            // Lookarounds are used instead of \b so the text can begin or end with a non-word
            // character. Example: "@id" matches in "WHERE @id =" but not in "@idx".
            Regex word = new Regex(@"(?<!\w)" + Regex.Escape(FindWhat) + @"(?!\w)", RegexOptions.IgnoreCase);
            List<string> found = new List<string>();
            // The queries join one row per column or per syscomments chunk, so the same object can
            // come back several times.
            foreach (DataRow row in Query(GetDatabase(GroupNode), SQL, parameters.ToArray()).Rows)
            {
                string owner = row["owner"].ToString();
                string name = owner + "." + row["name"].ToString();
                // Each object is added once, keyed by owner.name.
                if (found.Contains(name))
                    continue;
                // LIKE only found a substring, so whole-word mode checks this row's name and text
                // again. A rejected row is not recorded in found, so a later row of the same
                // object can still qualify.
                if (MatchWholeWord && !word.IsMatch(row["name"].ToString()) && !word.IsMatch(row["text"].ToString()))
                    continue;
                found.Add(name);
                // Found data types get no placeholder, and every other kind can be expanded like
                // the nodes in the normal groups.
                AddNode(GroupNode, name, Type, owner, Type != SQLServerType.UserDefinedDataType);
            }
        }
        #endregion

        #region Public Function
        /// <summary>
        /// 在指定数据库上执行SQL脚本
        /// </summary>
        /// <param name="SQLInfo">SQL脚本</param>
        /// <param name="Database">数据库，空时使用默认数据库</param>
        /// <param name="DataSetInfo">返回的结果集</param>
        /// <returns>执行完成；出错时抛出异常，由调用方显示信息</returns>
        public bool ExecuteSQL(string SQLInfo, string Database, out DataSet DataSetInfo)
        {
            DataSetInfo = new DataSet();
            DataSetInfo.Locale = CultureInfo.InvariantCulture;
            // An empty Database falls back to the default database, and if that is also empty,
            // OpenConnection keeps the catalog from the connection string.
            using (SqlConnection connection = OpenConnection(String.IsNullOrEmpty(Database) ? defaultDatabase : Database))
            using (SqlDataAdapter adapter = new SqlDataAdapter(SQLInfo, connection))
            {
                // A timeout of 0 lets a long script run without limit.
                adapter.SelectCommand.CommandTimeout = 0;
                // Each result set becomes one table in the DataSet. Statements that return no rows
                // add no table.
                adapter.Fill(DataSetInfo);
            }
            return true;
        }
        /// <summary>
        /// 加载数据库列表到服务器节点
        /// </summary>
        /// <param name="ServerNode">服务器节点</param>
        public void LoadDatabaseList(TreeNode ServerNode)
        {
            try
            {
                // The names are read before Clear, so a failed query leaves the existing database
                // nodes in place.
                List<string> names = GetDatabaseNames();
                ServerNode.Nodes.Clear();
                foreach (string name in names)
                {
                    // Database nodes are not expandable because their groups are added right away.
                    // Each group gets its own placeholder.
                    TreeNode database = AddNode(ServerNode, name, SQLServerType.Database, null, false);
                    AddNode(database, ResourceHelper.GetString("SUserTables"), SQLServerType.UserTableGroup, null, true);
                    AddNode(database, ResourceHelper.GetString("SSystemTables"), SQLServerType.SystemTableGroup, null, true);
                    AddNode(database, ResourceHelper.GetString("SViews"), SQLServerType.ViewGroup, null, true);
                    AddNode(database, ResourceHelper.GetString("SStoredProcedures"), SQLServerType.StoreProcedureGroup, null, true);
                    AddNode(database, ResourceHelper.GetString("SUserDefinedFunctions"), SQLServerType.UserDefinedFunctionGroup, null, true);
                    AddNode(database, ResourceHelper.GetString("SUserDefinedDataTypes"), SQLServerType.UserDefinedDataTypeGroup, null, true);
                    AddNode(database, ResourceHelper.GetString("SDefaults"), SQLServerType.DefaultValueGroup, null, true);
                    AddNode(database, ResourceHelper.GetString("SUsers"), SQLServerType.UserGroup, null, true);
                    AddNode(database, ResourceHelper.GetString("SRoles"), SQLServerType.RoleGroup, null, true);
                    AddNode(database, ResourceHelper.GetString("SFullTextCatalogs"), SQLServerType.FullTextGroup, null, true);

                    // Find in Objects fills these five groups in this order. SlateGray keeps
                    // BeforeExpand from loading the whole catalog into them.
                    TreeNode find = AddNode(database, ResourceHelper.GetString("SFindResults"), SQLServerType.FindResult, null, false);
                    find.ForeColor = Color.SlateGray;
                    // These result groups reuse the normal group kinds, so the same context
                    // commands apply to them.
                    AddNode(find, ResourceHelper.GetString("SUserTables"), SQLServerType.UserTableGroup, null, false).ForeColor = Color.SlateGray;
                    AddNode(find, ResourceHelper.GetString("SViews"), SQLServerType.ViewGroup, null, false).ForeColor = Color.SlateGray;
                    AddNode(find, ResourceHelper.GetString("SStoredProcedures"), SQLServerType.StoreProcedureGroup, null, false).ForeColor = Color.SlateGray;
                    AddNode(find, ResourceHelper.GetString("SUserDefinedFunctions"), SQLServerType.UserDefinedFunctionGroup, null, false).ForeColor = Color.SlateGray;
                    AddNode(find, ResourceHelper.GetString("SUserDefinedDataTypes"), SQLServerType.UserDefinedDataTypeGroup, null, false).ForeColor = Color.SlateGray;
                }
            }
            catch (Exception ex)
            {
                Functions.ShowMessageInfo(ex.Message);
            }
        }
        /// <summary>
        /// 加载数据库列表到下拉框，并选中默认数据库
        /// </summary>
        /// <param name="DatabaseList">数据库下拉框</param>
        public void LoadDatabaseList(ref ToolStripComboBox DatabaseList)
        {
            try
            {
                List<string> names = GetDatabaseNames();
                DatabaseList.Items.Clear();
                DatabaseList.Items.AddRange(names.ToArray());
                // Text is set even when the default database is not in the list, and it may be
                // empty.
                DatabaseList.Text = defaultDatabase;
            }
            catch (Exception ex)
            {
                // The tree node load reports the same failure to the user.
                LogManager.WriteLog(ex.Message);
            }
        }
        /// <summary>
        /// 加载用户表
        /// </summary>
        public void LoadUserTableGroup(TreeNode GroupNode)
        {
            // U selects user tables in sysobjects.xtype, S system tables, V views, P procedures
            // and D defaults.
            LoadGroup(GroupNode, SQLServerType.UserTable, true, ObjectSQL, TypeParameters("U"));
        }
        /// <summary>
        /// 加载系统表
        /// </summary>
        public void LoadSystemTableGroup(TreeNode GroupNode)
        {
            LoadGroup(GroupNode, SQLServerType.SystemTable, true, ObjectSQL, TypeParameters("S"));
        }
        /// <summary>
        /// 加载视图
        /// </summary>
        public void LoadViewGroup(TreeNode GroupNode)
        {
            LoadGroup(GroupNode, SQLServerType.View, true, ObjectSQL, TypeParameters("V"));
        }
        /// <summary>
        /// 加载存储过程
        /// </summary>
        public void LoadStoreProcedureGroup(TreeNode GroupNode)
        {
            LoadGroup(GroupNode, SQLServerType.StoreProcedure, true, ObjectSQL, TypeParameters("P"));
        }
        /// <summary>
        /// 加载用户自定义函数（标量、内联表值、多语句表值）
        /// </summary>
        public void LoadFunctionGroup(TreeNode GroupNode)
        {
            // All three function types fill the three IN slots.
            LoadGroup(GroupNode, SQLServerType.Function, true, ObjectSQL, TypeParameters("FN", "IF", "TF"));
        }
        /// <summary>
        /// 加载用户自定义数据类型
        /// </summary>
        public void LoadUserDefinedTypeGroup(TreeNode GroupNode)
        {
            // TypeSQL takes no parameters, so none are passed. Data types are not expandable.
            LoadGroup(GroupNode, SQLServerType.UserDefinedDataType, false, TypeSQL);
        }
        /// <summary>
        /// 加载默认值对象（不含列上的默认值约束）
        /// </summary>
        public void LoadDefaultValueGroup(TreeNode GroupNode)
        {
            // Only stand-alone default objects are listed, because ObjectSQL keeps rows whose
            // parent_obj is 0.
            LoadGroup(GroupNode, SQLServerType.DefaultValue, false, ObjectSQL, TypeParameters("D"));
        }
        /// <summary>
        /// 加载用户
        /// </summary>
        public void LoadUserGroup(TreeNode GroupNode)
        {
            // These queries return only a name, so the nodes get a null Tag and show the bare
            // name.
            LoadGroup(GroupNode, SQLServerType.User, false,
                "SELECT name FROM sysusers WHERE issqlrole = 0 AND isapprole = 0 AND hasdbaccess = 1 ORDER BY name");
        }
        /// <summary>
        /// 加载角色（数据库角色和应用程序角色）
        /// </summary>
        public void LoadRoleGroup(TreeNode GroupNode)
        {
            LoadGroup(GroupNode, SQLServerType.Role, false,
                "SELECT name FROM sysusers WHERE issqlrole = 1 OR isapprole = 1 ORDER BY name");
        }
        /// <summary>
        /// 加载全文目录
        /// </summary>
        public void LoadFullTextGroup(TreeNode GroupNode)
        {
            LoadGroup(GroupNode, SQLServerType.FullText, false, "SELECT name FROM sysfulltextcatalogs ORDER BY name");
        }
        /// <summary>
        /// 加载表或视图的列
        /// </summary>
        public void LoadColumnList(TreeNode ObjectNode)
        {
            try
            {
                // The query runs before Clear, so on failure the placeholder stays and the node
                // can be expanded again.
                DataTable table = GetColumnTable(ObjectNode);
                ObjectNode.Nodes.Clear();
                foreach (DataRow row in table.Rows)
                {
                    AddNode(ObjectNode, row["name"].ToString(), SQLServerType.Column, null, false);
                }
            }
            catch (Exception ex)
            {
                Functions.ShowMessageInfo(ex.Message);
            }
        }
        /// <summary>
        /// 加载存储过程或函数的参数
        /// </summary>
        public void LoadParameterList(TreeNode ObjectNode)
        {
            try
            {
                DataTable table = GetColumnTable(ObjectNode);
                ObjectNode.Nodes.Clear();
                foreach (DataRow row in table.Rows)
                {
                    // A function's return value has an empty name and the columns a table-valued
                    // function returns have no @; only parameters are listed.
                    string name = row["name"].ToString();
                    // Example: "@CustomerID" is listed, while a blank return-value row or a
                    // returned column such as "Total" is skipped.
                    if (name.StartsWith("@"))
                    {
                        AddNode(ObjectNode, name, SQLServerType.Parameter, null, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Functions.ShowMessageInfo(ex.Message);
            }
        }
        /// <summary>
        /// 附加数据库（选择主数据文件）
        /// </summary>
        /// <param name="DatabaseName">附加后的数据库名称</param>
        public bool AttachDatabase(string DatabaseName)
        {
            string filename = Functions.GetOpenFilename("SQL Server Database Files (*.mdf)|*.mdf");
            // An empty name returns false before anything runs.
            if (filename.Length <= 0)
                return false;
            // The database name and the file path both go in as parameters of the system
            // procedure.
            return RunTask("EXEC sp_attach_db @dbname = @dbname, @filename1 = @filename1",
                new SqlParameter("@dbname", DatabaseName), new SqlParameter("@filename1", filename));
        }
        /// <summary>
        /// 分离数据库
        /// </summary>
        public bool DetachDatabase(string DatabaseName)
        {
            return RunTask("EXEC sp_detach_db @dbname = @dbname", new SqlParameter("@dbname", DatabaseName));
        }
        /// <summary>
        /// 备份数据库（选择备份文件）
        /// </summary>
        public bool BackupDatabase(string DatabaseName)
        {
            string filename = Functions.GetSaveFilename("Backup Files (*.bak)|*.bak", DatabaseName + ".bak");
            if (filename.Length <= 0)
                return false;
            // The database name is bracket-quoted into the text and the file path goes in as a
            // parameter. WITH INIT overwrites any backup sets already in the file.
            return RunTask("BACKUP DATABASE " + QuoteName(DatabaseName) + " TO DISK = @filename WITH INIT",
                new SqlParameter("@filename", filename));
        }
        /// <summary>
        /// 还原数据库（选择备份文件）
        /// </summary>
        public bool RestoreDatabase(string DatabaseName)
        {
            string filename = Functions.GetOpenFilename("Backup Files (*.bak)|*.bak");
            if (filename.Length <= 0)
                return false;
            // WITH REPLACE lets the restore overwrite an existing database of that name.
            return RunTask("RESTORE DATABASE " + QuoteName(DatabaseName) + " FROM DISK = @filename WITH REPLACE",
                new SqlParameter("@filename", filename));
        }
        /// <summary>
        /// 收缩数据库
        /// </summary>
        public bool ShrinkDatabase(string DatabaseName)
        {
            return RunTask("DBCC SHRINKDATABASE (" + QuoteName(DatabaseName) + ")");
        }
        /// <summary>
        /// 生成CREATE脚本（数据库、用户表、视图、存储过程、函数）
        /// </summary>
        public bool ExportCreateScript(TreeNode Node, out string Script, out string Message)
        {
            Script = string.Empty;
            Message = string.Empty;
            try
            {
                // Kinds not listed leave Script empty, so the method returns false with an empty
                // Message.
                switch ((SQLServerType)Node.ImageIndex)
                {
                    case SQLServerType.Database:
                        Script = GetCreateDatabaseScript(Node.Text);
                        break;
                    case SQLServerType.UserTable:
                        // The table script is built only from the column list read from
                        // syscolumns.
                        Script = GetCreateTableScript(GetObjectName(Node), GetColumns(GetColumnTable(Node)));
                        break;
                    case SQLServerType.View:
                    case SQLServerType.StoreProcedure:
                    case SQLServerType.Function:
                        Script = GetObjectText(Node, out Message);
                        break;
                }
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            // Success means text was produced. An encrypted object returns false with the message
            // from GetObjectText, and a query failure returns false with the exception text.
            return Script.Length > 0;
        }
        /// <summary>
        /// 生成ALTER脚本（视图、存储过程、函数：定义中的第一个CREATE换成ALTER）
        /// </summary>
        public bool ExportAlterScript(TreeNode Node, out string Script, out string Message)
        {
            Script = string.Empty;
            Message = string.Empty;
            try
            {
                switch ((SQLServerType)Node.ImageIndex)
                {
                    case SQLServerType.View:
                    case SQLServerType.StoreProcedure:
                    case SQLServerType.Function:
                        // Only the first match is replaced, and $1 keeps the original spacing and
                        // keyword. Example: "CREATE PROCEDURE dbo.x" becomes "ALTER PROCEDURE
                        // dbo.x", and a later "create" in the body stays as it is.
                        Script = new Regex(@"\bCREATE(\s+(PROC|PROCEDURE|VIEW|FUNCTION)\b)", RegexOptions.IgnoreCase)
                            .Replace(GetObjectText(Node, out Message), "ALTER$1", 1);
                        break;
                }
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return Script.Length > 0;
        }
        /// <summary>
        /// 生成DROP脚本
        /// </summary>
        public bool ExportDropScript(TreeNode Node, out string Script, out string Message)
        {
            Script = string.Empty;
            Message = string.Empty;
            // Only strings are built here and nothing touches the server, so there is no try
            // block. Other kinds return false.
            switch ((SQLServerType)Node.ImageIndex)
            {
                case SQLServerType.Database:
                    Script = "DROP DATABASE " + QuoteName(Node.Text) + "\r\n";
                    break;
                case SQLServerType.UserTable:
                    Script = "DROP TABLE " + GetObjectName(Node) + "\r\n";
                    break;
                case SQLServerType.View:
                    Script = "DROP VIEW " + GetObjectName(Node) + "\r\n";
                    break;
                case SQLServerType.StoreProcedure:
                    Script = "DROP PROCEDURE " + GetObjectName(Node) + "\r\n";
                    break;
                case SQLServerType.Function:
                    Script = "DROP FUNCTION " + GetObjectName(Node) + "\r\n";
                    break;
            }
            return Script.Length > 0;
        }
        /// <summary>
        /// 生成SELECT脚本（表、视图）
        /// </summary>
        public bool ExportSelectScript(TreeNode Node, out string Script, out string Message)
        {
            Script = string.Empty;
            Message = string.Empty;
            try
            {
                List<string> names = new List<string>();
                // Column names come from the catalog in colid order and are each bracket-quoted.
                foreach (Column column in GetColumns(GetColumnTable(Node)))
                {
                    names.Add(QuoteName(column.Name));
                }
                // Example: columns ID and Name of dbo.T give "SELECT [ID],\r\n\t[Name]\r\nFROM
                // [dbo].[T]".
                Script = "SELECT " + String.Join(",\r\n\t", names.ToArray()) + "\r\nFROM " + GetObjectName(Node) + "\r\n";
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return Script.Length > 0;
        }
        /// <summary>
        /// 生成INSERT脚本（跳过标识列、计算列和timestamp列）
        /// </summary>
        public bool ExportInsertScript(TreeNode Node, out string Script, out string Message)
        {
            Script = string.Empty;
            Message = string.Empty;
            try
            {
                DataTable table = GetColumnTable(Node);
                List<Column> columns = GetColumns(table);
                List<string> names = new List<string>();
                List<string> values = new List<string>();
                for (int i = 0; i < columns.Count; i++)
                {
                    // GetColumns adds one Column per row in row order, so table.Rows[i] describes
                    // columns[i].
                    if (IsWritable(table.Rows[i]))
                    {
                        names.Add(QuoteName(columns[i].Name));
                        values.Add(TemplateValue(columns[i]));
                    }
                }
                // Example: columns ID (identity) and Name nvarchar(50) give INSERT INTO [dbo].[T]
                // ([Name]) VALUES (<Name, nvarchar(50),>).
                Script = "INSERT INTO " + GetObjectName(Node) + " (" + String.Join(", ", names.ToArray()) + ")\r\n" +
                    "VALUES (" + String.Join(", ", values.ToArray()) + ")\r\n";
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return Script.Length > 0;
        }
        /// <summary>
        /// 生成UPDATE脚本（跳过标识列、计算列和timestamp列）
        /// </summary>
        public bool ExportUpdateScript(TreeNode Node, out string Script, out string Message)
        {
            Script = string.Empty;
            Message = string.Empty;
            try
            {
                DataTable table = GetColumnTable(Node);
                List<Column> columns = GetColumns(table);
                List<string> sets = new List<string>();
                for (int i = 0; i < columns.Count; i++)
                {
                    if (IsWritable(table.Rows[i]))
                    {
                        sets.Add(QuoteName(columns[i].Name) + " = " + TemplateValue(columns[i]));
                    }
                }
                // The WHERE clause is left as a template placeholder for the user to fill in.
                Script = "UPDATE " + GetObjectName(Node) + "\r\nSET " + String.Join(",\r\n\t", sets.ToArray()) +
                    "\r\nWHERE <Search Conditions,,>\r\n";
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return Script.Length > 0;
        }
        /// <summary>
        /// 生成DELETE脚本
        /// </summary>
        public bool ExportDeleteScript(TreeNode Node, out string Script, out string Message)
        {
            // No catalog query is needed, so this always returns true for any node.
            Script = "DELETE FROM " + GetObjectName(Node) + "\r\nWHERE <Search Conditions,,>\r\n";
            Message = string.Empty;
            return Script.Length > 0;
        }
        /// <summary>
        /// 把用户表的数据导出为INSERT脚本；系统表导出其列信息
        /// </summary>
        public bool ExportDataScript(TreeNode Node, out string Script, out string Message)
        {
            Script = string.Empty;
            Message = string.Empty;
            try
            {
                DataTable columnTable = GetColumnTable(Node);
                // A system table returns its column layout as a CREATE TABLE script instead of its
                // rows.
                if (Node.ImageIndex == (int)SQLServerType.SystemTable)
                {
                    Script = GetCreateTableScript(GetObjectName(Node), GetColumns(columnTable));
                    return Script.Length > 0;
                }

                // Computed and timestamp columns cannot be inserted; identity values are kept with
                // IDENTITY_INSERT.
                List<string> names = new List<string>();
                bool identity = false;
                foreach (DataRow row in columnTable.Rows)
                {
                    // One identity column is enough to wrap all the INSERTs in IDENTITY_INSERT ON
                    // and OFF.
                    identity |= IsIdentity(row);
                    // Unlike IsWritable, identity columns stay in the list so their values are
                    // kept.
                    if (Convert.ToInt32(row["iscomputed"]) == 0 && !String.Equals(row["type"].ToString(), "timestamp", StringComparison.OrdinalIgnoreCase))
                    {
                        names.Add(QuoteName(row["name"].ToString()));
                    }
                }
                string objectName = GetObjectName(Node);
                string columnList = String.Join(", ", names.ToArray());
                // The SELECT uses the same columnList as the INSERTs, so each row's ItemArray
                // lines up with the column names.
                DataTable data = Query(GetDatabase(Node), "SELECT " + columnList + " FROM " + objectName);

                StringBuilder script = new StringBuilder();
                if (identity)
                    script.Append("SET IDENTITY_INSERT " + objectName + " ON\r\n");
                foreach (DataRow row in data.Rows)
                {
                    List<string> values = new List<string>();
                    foreach (object value in row.ItemArray)
                    {
                        values.Add(GetSQLValue(value));
                    }
                    // One INSERT is written per row. For an empty table, the script holds only the
                    // IDENTITY_INSERT lines, or nothing at all, which returns false with an empty
                    // Message.
                    script.Append("INSERT INTO " + objectName + " (" + columnList + ") VALUES (" + String.Join(", ", values.ToArray()) + ")\r\n");
                }
                if (identity)
                    script.Append("SET IDENTITY_INSERT " + objectName + " OFF\r\n");
                Script = script.ToString();
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return Script.Length > 0;
        }
        /// <summary>
        /// 子项列表，一行一项（未展开的节点先从服务器加载）
        /// </summary>
        public bool ExportChildListScript(TreeNode Node, out string Script, out string Message)
        {
            Script = string.Empty;
            Message = string.Empty;
            try
            {
                // A node still holding its placeholder is loaded first, so the list works without
                // expanding the node in the tree.
                if (IsNotLoaded(Node))
                {
                    LoadChildren(Node);
                }
                StringBuilder script = new StringBuilder();
                foreach (TreeNode child in Node.Nodes)
                {
                    // The placeholder has ImageIndex -1 and is skipped. It can remain when the
                    // node has no loader or the load failed, because the Load methods show their
                    // errors instead of throwing.
                    if (child.ImageIndex >= 0)
                    {
                        script.Append(child.Text).Append("\r\n");
                    }
                }
                Script = script.ToString();
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return Script.Length > 0;
        }
        /// <summary>
        /// 查找名称或列名含有指定文本的用户表
        /// </summary>
        public void FindInTables(TreeNode GroupNode, string FindWhat, bool MatchWholeWord)
        {
            // One row comes back per column, and text holds the column name. The whole-word check
            // therefore accepts a table when its name or any of its column names matches.
            FindObjects(GroupNode, SQLServerType.UserTable, FindWhat, MatchWholeWord,
                "SELECT u.name AS owner, o.name, c.name AS text FROM sysobjects o INNER JOIN sysusers u ON o.uid = u.uid " +
                "INNER JOIN syscolumns c ON c.id = o.id WHERE o.xtype IN (@type1, @type2, @type3) " +
                "AND (o.name LIKE @pattern OR c.name LIKE @pattern) ORDER BY u.name, o.name", TypeParameters("U"));
        }
        /// <summary>
        /// 查找名称或定义含有指定文本的视图
        /// </summary>
        public void FindInViews(TreeNode GroupNode, string FindWhat, bool MatchWholeWord)
        {
            FindInText(GroupNode, SQLServerType.View, FindWhat, MatchWholeWord, "V");
        }
        /// <summary>
        /// 查找名称或定义含有指定文本的存储过程
        /// </summary>
        public void FindInStoredProcedures(TreeNode GroupNode, string FindWhat, bool MatchWholeWord)
        {
            FindInText(GroupNode, SQLServerType.StoreProcedure, FindWhat, MatchWholeWord, "P");
        }
        /// <summary>
        /// 查找名称或定义含有指定文本的用户自定义函数
        /// </summary>
        public void FindInUserDefinedFunctions(TreeNode GroupNode, string FindWhat, bool MatchWholeWord)
        {
            FindInText(GroupNode, SQLServerType.Function, FindWhat, MatchWholeWord, "FN", "IF", "TF");
        }
        /// <summary>
        /// 查找名称含有指定文本的用户自定义数据类型
        /// </summary>
        public void FindInUserDefinedDataTypes(TreeNode GroupNode, string FindWhat, bool MatchWholeWord)
        {
            // text repeats the type name, so whole-word mode checks only the name.
            FindObjects(GroupNode, SQLServerType.UserDefinedDataType, FindWhat, MatchWholeWord,
                "SELECT u.name AS owner, t.name, t.name AS text FROM systypes t INNER JOIN sysusers u ON t.uid = u.uid " +
                "WHERE t.xusertype > 256 AND t.name LIKE @pattern ORDER BY u.name, t.name");
        }
        /// <summary>
        /// 在对象的名称和定义文本(syscomments)中查找
        /// </summary>
        private void FindInText(TreeNode GroupNode, SQLServerType Type, string FindWhat, bool MatchWholeWord, params string[] Types)
        {
            // text is one syscomments chunk of the definition, so each chunk is filtered and
            // checked separately.
            FindObjects(GroupNode, Type, FindWhat, MatchWholeWord,
                "SELECT u.name AS owner, o.name, m.text FROM sysobjects o INNER JOIN sysusers u ON o.uid = u.uid " +
                "INNER JOIN syscomments m ON m.id = o.id WHERE o.xtype IN (@type1, @type2, @type3) " +
                "AND (o.name LIKE @pattern OR m.text LIKE @pattern) ORDER BY u.name, o.name", TypeParameters(Types));
        }
        #endregion
    }
}
