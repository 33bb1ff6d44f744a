/*
 * A Windows Forms control that lists SQL Server connections as a tree, with a toolbar and a
 * context menu that act on the selected node. Each root node stands for one server: its Tag holds
 * the connection string, which is saved to and restored from AppConfig under numbered keys. Child
 * nodes are loaded lazily in BeforeExpand, where the node's ImageIndex, cast to SQLServerType,
 * picks the loader. The MSSQLServer field, replaced whenever a server node is expanded or
 * left-clicked, is the target of ExecuteSQL and of the database task, script, export,
 * copy-child-list and find actions. Generated scripts and messages leave the control through the
 * ScriptExported event, and execution requests through ExecuteSQLClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using iNotepad.Common;
using iNotepad.Resource;
using iNotepad.Setting;
using Microsoft.Data.ConnectionUI;

namespace iNotepad.SQLServer
{
    /// <summary>
    /// SQL Server的树结构
    /// </summary>
    public class SQLTreeView : UserControl
    {
        #region Field
        /// <summary>
        /// SQL Server连接引用
        /// </summary>
        private Server MSSQLServer;
        /// <summary>
        /// 应用程序设置引用
        /// </summary>
        private AppConfig Config;
        #endregion

        #region Event
        /// <summary>
        /// 点击了执行SQL
        /// </summary>
        public event EventHandler ExecuteSQLClick;
        /// <summary>
        /// SQL脚本导出
        /// </summary>
        public event ScriptExportedEventHandler ScriptExported;
        #endregion

        #region Constructor
        /// <summary>
        /// 控制类的构造函数
        /// </summary>
        public SQLTreeView()
        {
            // Builds every designer control and wires the event handlers; resources and saved
            // connections wait for the Load event, by which time these controls exist.
            InitializeComponent();

            // Stays null until a server node is first expanded or left-clicked; ExecuteSQL and the
            // menu handlers call through it without a null check.
            MSSQLServer = null;
            // One settings object serves the control's whole lifetime; LoadConfig reads it and
            // SaveConfig writes it under the keys ConnectionString0 to ConnectionString9.
            Config = new AppConfig();
        }
        #endregion

        #region Private Function
        /// <summary>
        /// 加载资源
        /// </summary>
        private void LoadResource()
        {
            // Replaces the designer's fixed English texts and empty images with localized strings
            // and bitmaps looked up by key; it runs once, from the Load handler.
            this.tsbAddServer.Image = ResourceHelper.LoadBitmap("AddServer");
            this.tsbExecute.Image = ResourceHelper.LoadBitmap("ExecuteSQL");
            // The Execute button is drawn with both image and text (DisplayStyle ImageAndText), so
            // this text decides its width.
            this.tsbExecute.Text = ResourceHelper.GetString("FExecuteSQL");
            this.tsbAddServer.ToolTipText = ResourceHelper.GetString("FAddServerTooltip");
            this.tscbDatabase.ToolTipText = ResourceHelper.GetString("FDefaultDatabaseTooltip");
            this.tsbExecute.ToolTipText = ResourceHelper.GetString("FExecuteTooltip");
            // The text widens the button: Mono lays the tool strip out again only when told.
            this.tsAction.PerformLayout();

            // Each image goes on a top-level context menu entry; the submenu items such as Attach
            // or Create get text only.
            this.tsmModifyConnection.Image = ResourceHelper.LoadBitmap("SQLServer");
            this.tsmRemoveConnection.Image = ResourceHelper.LoadBitmap("Delete");
            this.tsmDatabaseTasks.Image = ResourceHelper.LoadBitmap("DatabaseTasks");
            this.tsmScript.Image = ResourceHelper.LoadBitmap("Script");
            this.tsmExportData.Image = ResourceHelper.LoadBitmap("ExportData");
            this.tsmCopy.Image = ResourceHelper.LoadBitmap("ChildList");
            this.tsmFindInObjects.Image = ResourceHelper.LoadBitmap("Find");
            // These texts overwrite the designer defaults, which carry '&' mnemonics such as
            // "&Modify Connection"; the localized strings decide whether mnemonics remain.
            this.tsmModifyConnection.Text = ResourceHelper.GetString("FModifyConnection");
            this.tsmRemoveConnection.Text = ResourceHelper.GetString("FRemoveConnection");
            this.tsmDatabaseTasks.Text = ResourceHelper.GetString("FDatabaseTasks");
            this.tsmAttachDatabase.Text = ResourceHelper.GetString("FAttachDatabase");
            this.tsmDetachDatabase.Text = ResourceHelper.GetString("FDetachDatabase");
            this.tsmBackupDatabase.Text = ResourceHelper.GetString("FBackupDatabase");
            this.tsmRestoreDatabase.Text = ResourceHelper.GetString("FRestoreDatabase");
            this.tsmShrinkDatabase.Text = ResourceHelper.GetString("FShrinkDatabase");
            this.tsmScript.Text = ResourceHelper.GetString("FScript");
            this.tsmScriptCreate.Text = ResourceHelper.GetString("FScriptCreate");
            this.tsmScriptAlter.Text = ResourceHelper.GetString("FScriptAlter");
            this.tsmScriptDrop.Text = ResourceHelper.GetString("FScriptDrop");
            this.tsmScriptSelect.Text = ResourceHelper.GetString("FScriptSelect");
            this.tsmScriptInsert.Text = ResourceHelper.GetString("FScriptInsert");
            this.tsmScriptUpdate.Text = ResourceHelper.GetString("FScriptUpdate");
            this.tsmScriptDelete.Text = ResourceHelper.GetString("FScriptDelete");
            this.tsmExportData.Text = ResourceHelper.GetString("FExportData");
            this.tsmExportDataToSQLText.Text = ResourceHelper.GetString("FExportDataToSQLText");
            this.tsmExportDataToSQLFile.Text = ResourceHelper.GetString("FExportDataToSQLFile");
            this.tsmCopy.Text = ResourceHelper.GetString("FCopy");
            this.tsmCopyText.Text = ResourceHelper.GetString("FCopyText");
            this.tsmCopyChildList.Text = ResourceHelper.GetString("FChildListToClipboard");
            this.tsmCopyChildListAndPasteIntoEditor.Text = ResourceHelper.GetString("FChildListToText");
            this.tsmFindInObjects.Text = ResourceHelper.GetString("FFindInObjects");            
        }
        /// <summary>
        /// 加载配置
        /// </summary>
        private void LoadConfig()
        {
            // Scans exactly ten slots. A missing or empty slot is skipped rather than ending the
            // loop, so a gap, for example slots 0 and 2 filled and 1 empty, still loads both
            // servers.
            for (int i = 0; i < 10; i++)
            {
                string strConnectionString = Config.GetValue("ConnectionString" + i.ToString(), "");
                if (!String.IsNullOrEmpty(strConnectionString))
                {
                    // Each saved string goes through the same path as a newly added one: a root
                    // node is created, selected and expanded, so the last server loaded becomes
                    // MSSQLServer.
                    this.AddSQLServer(strConnectionString);
                }
            }
        }
        /// <summary>
        /// 保存配置
        /// </summary>
        private void SaveConfig()
        {
            // Blanking all ten slots first keeps removed connections from lingering: with three
            // saved and one removed, slots 0 and 1 are rewritten and slot 2 stays empty.
            for (int i = 0; i < 10; i++)
            {
                Config.SetValue("ConnectionString" + i.ToString(), "");
            }

            // n counts only slots actually written, so the saved list is compacted with no gaps
            // whatever the order of the nodes.
            int n = 0;
            // Only root nodes are visited; each root's Tag holds the connection string set by
            // AddSQLServer or ModifySQLServer.
            foreach (TreeNode node in this.tvExplorer.Nodes)
            {
                if (node.Tag != null)
                {
                    // A root whose Tag is null or converts to an empty string is left out, and n
                    // does not advance for it.
                    string strConnectionString = node.Tag.ToString();
                    if (!String.IsNullOrEmpty(strConnectionString))
                    {
                        Config.SetValue("ConnectionString" + n.ToString(), strConnectionString);
                        n++;
                    }
                }
            }
        }
        /// <summary>
        /// 刷新菜单状态
        /// </summary>
        private void SetState()
        {
            // Enabled only records whether something is selected; every rule below also tests
            // ImageIndex, which this control uses as the node's SQLServerType.
            bool Enabled = this.tvExplorer.SelectedNode != null ? true : false;
            // Modify and Remove apply only to server nodes, which the two click handlers check
            // again as root nodes with a Tag.
            this.tsmModifyConnection.Enabled = (Enabled && this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.Server);
            this.tsmRemoveConnection.Enabled = this.tsmModifyConnection.Enabled;

            // The Database Tasks parent opens for any selection, while its children split by type:
            // Attach on a server node, Detach, Backup, Restore and Shrink on a database node.
            this.tsmDatabaseTasks.Enabled = Enabled;
            this.tsmAttachDatabase.Enabled = (Enabled && this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.Server);
            this.tsmDetachDatabase.Enabled = (Enabled && this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.Database);
            this.tsmBackupDatabase.Enabled = this.tsmDetachDatabase.Enabled;
            this.tsmRestoreDatabase.Enabled = this.tsmDetachDatabase.Enabled;
            this.tsmShrinkDatabase.Enabled = this.tsmDetachDatabase.Enabled;
           
            // The Script parent opens for databases, user and system tables, views, stored
            // procedures and functions; each child below narrows that set.
            this.tsmScript.Enabled = (Enabled && (this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.Database ||
                this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.UserTable ||
                this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.SystemTable || 
                this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.View ||
                this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.StoreProcedure || 
                this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.Function));
            // Create and Drop cover the same set as the parent except system tables.
            this.tsmScriptCreate.Enabled = (Enabled && (this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.Database ||
               this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.UserTable ||
               this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.View ||
               this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.StoreProcedure ||
               this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.Function));
            // Alter is offered only for stored procedures, views and functions.
            this.tsmScriptAlter.Enabled = (Enabled && (this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.StoreProcedure ||
               this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.View ||
               this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.Function));
            this.tsmScriptDrop.Enabled = (Enabled && (this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.Database ||
               this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.UserTable ||
               this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.View ||
               this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.StoreProcedure ||
               this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.Function));
            // Select works on any table, user or system, and on views.
            this.tsmScriptSelect.Enabled = (Enabled && (this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.UserTable ||
               this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.SystemTable ||
               this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.View));
            // Insert, Update and Delete are limited to user tables.
            this.tsmScriptInsert.Enabled = (Enabled && (this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.UserTable));
            this.tsmScriptUpdate.Enabled = this.tsmScriptInsert.Enabled;
            this.tsmScriptDelete.Enabled = this.tsmScriptInsert.Enabled;

            // && binds tighter than ||, so this reads as Enabled and (user table or system table);
            // both Text and File below follow it.
            this.tsmExportData.Enabled = (Enabled && this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.UserTable ||
                (Enabled && this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.SystemTable));
            this.tsmExportDataToSQLText.Enabled = this.tsmExportData.Enabled;
            this.tsmExportDataToSQLFile.Enabled = this.tsmExportData.Enabled;

            // Copy needs at least one child node; for a node with none, Copy Child List would have
            // nothing to produce.
            this.tsmCopy.Enabled = Enabled && (this.tvExplorer.SelectedNode.Nodes.Count > 0);
            // Mirrors the guard at the top of tsmFindInObjects_Click, which also accepts only
            // database nodes.
            this.tsmFindInObjects.Enabled = (Enabled && this.tvExplorer.SelectedNode.ImageIndex == (int)SQLServerType.Database);
        }
        /// <summary>
        /// 添加SQL Server
        /// </summary>
        /// <returns></returns>
        private bool AddSQLServer()
        {
            // The dialog is limited to the SQL Server data source and provider; the dialog is
            // disposed when the using block ends, whatever the result.
            using (DataConnectionDialog dlg = new DataConnectionDialog())
            {
                dlg.DataSources.Add(DataSource.SqlDataSource);
                dlg.SelectedDataSource = DataSource.SqlDataSource;
                dlg.SelectedDataProvider = DataProvider.SqlDataProvider;
                if (DataConnectionDialog.Show(dlg, this) == DialogResult.OK)
                {
                    // The overload's result, not the dialog result alone, decides whether
                    // tsbConnect_Click saves the settings; Cancel falls through to false.
                    return AddSQLServer(dlg.ConnectionString);
                }
            }
            return false;
        }
        /// <summary>
        /// 添加SQL Server
        /// </summary>
        /// <param name="ConnectionString">链接字符串</param>
        /// <returns></returns>
        private bool AddSQLServer(string ConnectionString)
        {
            bool boolFlag = false;
            // Null or empty input returns false without any message, which is what lets LoadConfig
            // pass blank slots harmlessly.
            if (String.IsNullOrEmpty(ConnectionString))
                return boolFlag;

            try
            {
                // Whitespace-only input trims to length 0 and also returns false silently.
                string strConnectionString = ConnectionString.Trim();
                if (strConnectionString.Length <= 0)
                    return boolFlag;
                // An OLE DB style string loses everything up to and including its first ';', e.g.
                // "Provider=SQLOLEDB;Data Source=srv;Initial Catalog=db" becomes "Data
                // Source=srv;Initial Catalog=db". Without a ';', IndexOf gives -1, Substring(0)
                // keeps the whole string, and the parser below rejects the Provider keyword.
                if (strConnectionString.StartsWith("Provider="))
                {
                    strConnectionString = strConnectionString.Substring(strConnectionString.IndexOf(";") + 1);
                }
                // A malformed string or unsupported keyword makes SqlConnectionStringBuilder
                // throw; the catch shows the message and the method returns false with no node
                // added.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(strConnectionString);
                // With no data source the node caption becomes "(local)"; the builder is not
                // written back, so the Tag keeps strConnectionString as parsed.
                if (builder.DataSource.Length <= 0)
                    builder.DataSource = "(local)";

                TreeNode newServerNode = new TreeNode();
                newServerNode.Text = builder.DataSource;
                newServerNode.ImageIndex = (int)SQLServerType.Server;
                newServerNode.SelectedImageIndex = newServerNode.ImageIndex;
                // The Tag is the only place the connection string lives: SaveConfig persists it
                // and BeforeExpand reads it from the root for every descendant.
                newServerNode.Tag = strConnectionString;
                // A placeholder child gives the node an expand glyph, so the TreeView raises
                // BeforeExpand for it; its text is the localized loading message.
                newServerNode.Nodes.Add(ResourceHelper.GetString("SLoading"));
                this.tvExplorer.Nodes.Add(newServerNode);
                this.tvExplorer.SelectedNode = newServerNode;
                // Expanding raises BeforeExpand with a Server node, which creates MSSQLServer from
                // this Tag and fills both the tree and the database combo.
                newServerNode.Expand(); 
                
                // Reached only after the node was added, selected and expanded without an
                // exception from the steps above.
                boolFlag = true;
            }
            catch (Exception ex)
            {
                Functions.ShowMessageInfo(ex.Message);
            }
            return boolFlag;
        }
        /// <summary>
        /// 修改SQL Server
        /// </summary>
        /// <param name="ServerNode">要修改的SQL Server节点</param>
        /// <returns></returns>
        private bool ModifySQLServer(TreeNode ServerNode)
        {
            // Anything but a server node returns false at once, before any dialog is shown.
            if (ServerNode == null || ServerNode.ImageIndex != (int)SQLServerType.Server)
            {
                return false;
            }

            using (DataConnectionDialog dlg = new DataConnectionDialog())
            {
                dlg.DataSources.Add(DataSource.SqlDataSource);
                dlg.SelectedDataSource = DataSource.SqlDataSource;
                dlg.SelectedDataProvider = DataProvider.SqlDataProvider;
                // The dialog opens prefilled with the current string; Tag.ToString() needs a
                // non-null Tag, which tsmModifyConnection_Click checks before calling.
                dlg.ConnectionString = ServerNode.Tag.ToString();
                if (DataConnectionDialog.Show(dlg, this) == DialogResult.OK)
                {
                    // Unlike AddSQLServer, this method has no try block: a parser exception below
                    // reaches tsmModifyConnection_Click, which catches it and shows the message.
                    string strConnectionString = dlg.ConnectionString.Trim();
                    if (strConnectionString.Length <= 0)
                        return false;

                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(strConnectionString);
                    if (builder.DataSource.Length <= 0)
                        builder.DataSource = "(local)";

                    // Old children are discarded and the placeholder re-added, so the next
                    // expansion loads from the edited connection instead of showing stale
                    // databases.
                    ServerNode.Nodes.Clear();
                    ServerNode.Text = builder.DataSource;
                    ServerNode.ImageIndex = (int)SQLServerType.Server;
                    ServerNode.SelectedImageIndex = ServerNode.ImageIndex;
                    ServerNode.Tag = strConnectionString;
                    ServerNode.Nodes.Add(ResourceHelper.GetString("SLoading"));
                    this.tvExplorer.SelectedNode = ServerNode;
                    // Collapse(true) folds the node and all its descendants; the following Expand
                    // then raises BeforeExpand and reloads from the new string.
                    ServerNode.Collapse(true);
                    ServerNode.Expand();

                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 删除SQL Server
        /// </summary>
        /// <param name="ServerNode">要删除的SQL Server节点</param>
        /// <returns></returns>
        private bool DeleteSQLServer(TreeNode ServerNode)
        {
            bool boolFlag = false;
            // Only server nodes are removed; on success the caller calls SaveConfig, which
            // rewrites the slots from the roots that remain.
            if (ServerNode == null || ServerNode.ImageIndex != (int)SQLServerType.Server)
                return boolFlag;

            try
            {
                // Removing the node also drops all its loaded children.
                this.tvExplorer.Nodes.Remove(ServerNode);
                boolFlag = true;
            }
            catch (Exception ex)
            {
                Functions.ShowMessageInfo(ex.Message);
            }
            return boolFlag;
        }
        #endregion

        #region Public Function
        /// <summary>
        /// 执行SQL脚本并返回脚本执行结果
        /// </summary>
        /// <param name="SQLInfo">要执行的SQL脚本</param>
        /// <param name="DataSetInfo">返回的数据信息</param>
        /// <param name="MessageInfo">错误信息</param>
        /// <returns></returns>
        public bool ExecuteSQL(string SQLInfo, out DataSet DataSetInfo, out string MessageInfo)
        {
            // Both outs are set before any return, so callers always get a non-null DataSet and
            // message. Null or blank SQL returns false with an empty message.
            bool boolFlag = false;
            DataSetInfo = new DataSet();
            MessageInfo = string.Empty;
            if (SQLInfo == null || SQLInfo.Trim().Length <= 0)
                return boolFlag;

            try
            {
                // The database comes from the toolbar combo's text, which the user may type,
                // LoadDatabaseList may fill, or a left-click on a database node may set.
                boolFlag = MSSQLServer.ExecuteSQL(SQLInfo, this.tscbDatabase.Text, out DataSetInfo);
                // A DataSet with no tables means the script produced no result sets, so the
                // localized completion message stands in for a grid.
                if (DataSetInfo.Tables.Count == 0)
                    MessageInfo = ResourceHelper.GetString("SCommandFinishedSuccessfully");
            }
            catch (Exception ex)
            {
                // Any exception, including one raised inside Server, is returned as the message
                // with false, not rethrown to the caller.
                MessageInfo = ex.Message;
            }
            return boolFlag;
        }
        /// <summary>
        /// 执行SQL脚本并返回脚本执行结果
        /// </summary>
        /// <param name="SQLInfo">要执行的SQL脚本</param>
        /// <param name="DefaultDatabase">默认数据库</param>
        /// <param name="DataSetInfo">返回的数据信息</param>
        /// <param name="MessageInfo">错误信息</param>
        /// <returns></returns>
        public bool ExecuteSQL(string SQLInfo, string DefaultDatabase, out DataSet DataSetInfo, out string MessageInfo)
        {
            bool boolFlag = false;
            DataSetInfo = new DataSet();
            MessageInfo = string.Empty;
            if (SQLInfo == null || SQLInfo.Trim().Length <= 0)
                return boolFlag;

            try
            {
                // A null or blank database name defers to the first overload, so " " behaves as if
                // no name were given and the combo text is used.
                if (DefaultDatabase == null || DefaultDatabase.Trim().Length <= 0)
                {
                    return this.ExecuteSQL(SQLInfo, out DataSetInfo, out MessageInfo);
                }

                // The name is trimmed before use, e.g. " db1 " is passed as "db1"; the combo text
                // is ignored on this path.
                boolFlag = MSSQLServer.ExecuteSQL(SQLInfo, DefaultDatabase.Trim(), out DataSetInfo);
                if (DataSetInfo.Tables.Count == 0)
                    MessageInfo = ResourceHelper.GetString("SCommandFinishedSuccessfully");
            }
            catch (Exception ex)
            {
                MessageInfo = ex.Message;
            }
            return boolFlag;
        }
        #endregion

        #region Events Handler
        /// <summary>
        /// 窗体加载事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SQLTreeView_Load(object sender, EventArgs e)
        {
            // Resources come first; LoadConfig then adds and expands a node for each saved
            // connection, which can reach the servers during Load.
            LoadResource();
            LoadConfig();
        }
        /// <summary>
        /// 连接SQL Server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbConnect_Click(object sender, EventArgs e)
        {
            // Settings are saved only when a node was actually added: dialog confirmed and the
            // string parsed.
            if (this.AddSQLServer())
            {
                this.SaveConfig();
            }
        }
        /// <summary>
        /// 查询器执行SQL语句并返回结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbExecute_Click(object sender, EventArgs e)
        {
            // The control does not run SQL itself on this click; it forwards the click so the host
            // can gather the script and call ExecuteSQL. Without a subscriber nothing happens.
            if (ExecuteSQLClick != null)
            {
                ExecuteSQLClick(sender, e);
            }
        }
        /// <summary>
        /// 树节点展开时加载下级节点事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvExplorer_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // 节点颜色为SlateGray时，不需要加载相应的下级节点
            if (e.Node.ForeColor == Color.SlateGray)
                return;
            // 下级节点从节点所在的服务器加载（根节点的Tag为其连接字符串）
            TreeNode serverNode = e.Node;
            // Only a root node's Tag holds a connection string, so the walk climbs to the root
            // however deep the expanding node sits.
            while (serverNode.Parent != null)
                serverNode = serverNode.Parent;
            // A fresh Server is built for every expansion from the root's string; the Server case
            // below builds its own and leaves this one unused.
            Server nodeServer = new Server(serverNode.Tag.ToString());
            // The ImageIndex, cast to SQLServerType, picks the loader; an index matching no case,
            // Database among them, loads nothing here.
            switch ((SQLServerType)e.Node.ImageIndex)
            {
                // 加载指定服务器上的数据库
                case SQLServerType.Server:
                    // For a Server node, e.Node is the root, so this Tag is the same string read
                    // above.
                    string strConnectionString = e.Node.Tag.ToString();
                    // Expanding a server makes it the current MSSQLServer, the target of the
                    // toolbar combo, ExecuteSQL and the menu actions.
                    MSSQLServer = new Server(strConnectionString);
                    MSSQLServer.LoadDatabaseList(e.Node);
                    // The same database list is written into the tree node and, through the ref
                    // field, into the toolbar combo.
                    MSSQLServer.LoadDatabaseList(ref tscbDatabase);
                    break;
                // 加载指定数据库上的用户表
                case SQLServerType.UserTableGroup:
                    // Group loaders use nodeServer, so children come from the node's own root
                    // server even when another server is current.
                    nodeServer.LoadUserTableGroup(e.Node);
                    break;
                // 加载指定数据库上的系统表
                case SQLServerType.SystemTableGroup:
                     nodeServer.LoadSystemTableGroup(e.Node);
                    break;
                // 加载指定数据库上的视图
                case SQLServerType.ViewGroup:
                    nodeServer.LoadViewGroup(e.Node); 
                    break;
                // 加载指定数据库上的存储过程
                case SQLServerType.StoreProcedureGroup:
                    nodeServer.LoadStoreProcedureGroup(e.Node);
                    break;
                // 加载指定数据库上的用户自定义函数
                case SQLServerType.UserDefinedFunctionGroup:
                    nodeServer.LoadFunctionGroup(e.Node);
                    break;
                // 加载指定数据库上的用户自定义数据类型
                case SQLServerType.UserDefinedDataTypeGroup:
                    nodeServer.LoadUserDefinedTypeGroup(e.Node);
                    break;
                // 加载指定数据库上的默认值对象
                case SQLServerType.DefaultValueGroup:
                    nodeServer.LoadDefaultValueGroup(e.Node);
                    break;
                // 加载指定数据库上的用户
                case SQLServerType.UserGroup:
                    nodeServer.LoadUserGroup(e.Node);
                    break;
                // 加载指定数据库上的角色
                case SQLServerType.RoleGroup:
                    nodeServer.LoadRoleGroup(e.Node);
                    break;
                // 加载指定数据库上的全文搜索编录
                case SQLServerType.FullTextGroup:
                    nodeServer.LoadFullTextGroup(e.Node);
                    break;
                // 加载指定数据库上的用户表上的列
                case SQLServerType.UserTable:
                    // User tables, system tables and views share one column loader; stored
                    // procedures and functions share the parameter loader below.
                    nodeServer.LoadColumnList(e.Node);
                    break;
                // 加载指定数据库上的系统表上的列
                case SQLServerType.SystemTable:
                    nodeServer.LoadColumnList(e.Node); 
                    break;
                // 加载指定的数据库上的视图上的列
                case SQLServerType.View:
                    nodeServer.LoadColumnList(e.Node); 
                    break;
                // 加载指定的数据库上的存储过程上的参数   
                case SQLServerType.StoreProcedure:
                    nodeServer.LoadParameterList(e.Node); 
                    break;
                // 加载指定的数据库上的用户自定义函数上的参数   
                case SQLServerType.Function:
                    nodeServer.LoadParameterList(e.Node);
                    break;
            }
        }
        /// <summary>
        /// 树节点被选择的事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvExplorer_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only left clicks act; a right click opens the context menu without replacing
            // MSSQLServer or touching the combo.
            if (e.Node == null)
                return;
            if (e.Button == MouseButtons.Left)
            {
                if (e.Node.ImageIndex == (int)SQLServerType.Server)
                {
                    try
                    {
                        // A left-click on a server rebuilds MSSQLServer and refills the combo.
                        // Exceptions are swallowed silently; one from LoadDatabaseList comes after
                        // MSSQLServer was already replaced.
                        MSSQLServer = new Server(e.Node.Tag.ToString().Trim());
                        MSSQLServer.LoadDatabaseList(ref tscbDatabase);
                    }
                    catch { }
                }
                else if (e.Node.ImageIndex == (int)SQLServerType.Database)
                {
                    // A database click sets both the combo text, which the first ExecuteSQL
                    // overload reads, and the server's default database.
                    this.tscbDatabase.Text = e.Node.Text;
                    MSSQLServer.DefaultDatabase = e.Node.Text;
                }
            }
        }
        #endregion

        #region Events Handler
        /// <summary>
        /// 打开快捷键动作菜单事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmsAction_Opening(object sender, CancelEventArgs e)
        {
            // State is recomputed each time the menu opens, so items match the current selection;
            // the Opening event is never cancelled, even with nothing selected.
            this.SetState();
        }
        /// <summary>
        /// 快捷菜单项修改SQL Server连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmModifyConnection_Click(object sender, EventArgs e)
        {
            try
            {
                // The && chain short-circuits: ModifySQLServer runs only for a selected root node
                // with a Tag, and settings are saved only when the dialog was confirmed.
                if (tvExplorer.SelectedNode != null && tvExplorer.SelectedNode.Parent == null && tvExplorer.SelectedNode.Tag != null && this.ModifySQLServer(tvExplorer.SelectedNode))
                {
                    SaveConfig();
                }
            }
            catch (Exception ex)
            {
                Functions.ShowMessageInfo(ex.Message);
            }
        }
        /// <summary>
        /// 快捷菜单项移除SQL Server连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmRemoveConnection_Click(object sender, EventArgs e)
        {
            try
            {
                // Same checks as Modify; settings are rewritten only after the node is removed.
                if (tvExplorer.SelectedNode != null && tvExplorer.SelectedNode.Parent == null && tvExplorer.SelectedNode.Tag != null && this.DeleteSQLServer(tvExplorer.SelectedNode))
                {
                    SaveConfig();
                }
            }
            catch (Exception ex)
            {
                Functions.ShowMessageInfo(ex.Message);
            }
        }
        /// <summary>
        /// 快捷菜单项附加数据库事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmAttachDatabase_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;
            // Functions.GetSomeString supplies the value passed to AttachDatabase; null or empty
            // ends the handler with no call.
            string strDatabaseName = Functions.GetSomeString();
            if (String.IsNullOrEmpty(strDatabaseName))
                return;

            // The Attach item is enabled only on server nodes, so the selected node here is the
            // server whose database list is refreshed below.
            if (MSSQLServer.AttachDatabase(strDatabaseName))
            {
                // Only when the attach reports success, the database list is reloaded: Expand on a
                // node that is already expanded raises no BeforeExpand, so it is collapsed first.
                tvExplorer.SelectedNode.Collapse();
                tvExplorer.SelectedNode.Expand();
            }
        }
        /// <summary>
        /// 快捷菜单项分离数据库事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmDetachDatabase_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            // The node text is used as the database name; on success only that node is removed,
            // and the toolbar combo keeps its old list.
            if (MSSQLServer.DetachDatabase(tvExplorer.SelectedNode.Text))
            {
                tvExplorer.SelectedNode.Remove();
            }
        }
        /// <summary>
        /// 快捷菜单项备份数据库事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmBackupDatabase_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            // The node text names the database; the result is not checked and the tree is left
            // unchanged.
            MSSQLServer.BackupDatabase(tvExplorer.SelectedNode.Text);
        }
        /// <summary>
        /// 快捷菜单项还原数据库事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmRestoreDatabase_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            // As with backup, the node text names the database and the tree is not refreshed
            // afterwards.
            MSSQLServer.RestoreDatabase(tvExplorer.SelectedNode.Text);
        }
        /// <summary>
        /// 快捷菜单项收缩数据库事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmShrinkDatabase_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            // Shrink also works by node text and ignores the result.
            MSSQLServer.ShrinkDatabase(tvExplorer.SelectedNode.Text);
        }
        /// <summary>
        /// 快捷菜单项生成脚本Create事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmScriptCreate_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            string strSQLInfo = "";
            string strMessageInfo = "";
            // The export fills both outs; the event is raised even when the script is empty, so
            // the message still reaches the host.
            MSSQLServer.ExportCreateScript(tvExplorer.SelectedNode, out strSQLInfo, out strMessageInfo);

            if (ScriptExported != null)
            {
                // Create, Alter, Drop and data-to-text exports name ExportDataTarget.NewWindow;
                // the Select, Insert, Update and Delete handlers use the two-argument constructor
                // instead.
                ScriptExported(this, new ScriptExportedEventArgs(strSQLInfo, strMessageInfo, ExportDataTarget.NewWindow));
            }
        }
        /// <summary>
        /// 快捷菜单项生成脚本Alter事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmScriptAlter_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            string strSQLInfo = "";
            string strMessageInfo = "";
            // Same pattern as Create: the script goes out through ScriptExported with NewWindow as
            // its target.
            MSSQLServer.ExportAlterScript(tvExplorer.SelectedNode, out strSQLInfo, out strMessageInfo);

            if (ScriptExported != null)
            {
                ScriptExported(this, new ScriptExportedEventArgs(strSQLInfo, strMessageInfo, ExportDataTarget.NewWindow));
            }
        }
        /// <summary>
        /// 快捷菜单项生成脚本Drop事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmScriptDrop_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            string strSQLInfo = "";
            string strMessageInfo = "";
            // Same pattern as Create, with the drop script.
            MSSQLServer.ExportDropScript(tvExplorer.SelectedNode, out strSQLInfo, out strMessageInfo);

            if (ScriptExported != null)
            {
                ScriptExported(this, new ScriptExportedEventArgs(strSQLInfo, strMessageInfo, ExportDataTarget.NewWindow));
            }
        }
        /// <summary>
        /// 快捷菜单项生成脚本SELECT事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmScriptSelect_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            string strSQLInfo = "";
            string strMessageInfo = "";
            // The event below carries no explicit target, so ScriptExportedEventArgs decides where
            // the script goes.
            MSSQLServer.ExportSelectScript(tvExplorer.SelectedNode, out strSQLInfo, out  strMessageInfo);

            if (ScriptExported != null)
            {
                ScriptExported(this, new ScriptExportedEventArgs(strSQLInfo, strMessageInfo));
            }
        }
        /// <summary>
        /// 快捷菜单项生成脚本INSERT事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmScriptInsert_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            string strSQLInfo = "";
            string strMessageInfo = "";
            // Enabled for user tables only; otherwise the same shape as the Select handler.
            MSSQLServer.ExportInsertScript(tvExplorer.SelectedNode, out strSQLInfo, out  strMessageInfo);

            if (ScriptExported != null)
            {
                ScriptExported(this, new ScriptExportedEventArgs(strSQLInfo, strMessageInfo));
            }
        }
        /// <summary>
        /// 快捷菜单项生成脚本UPDATE事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmScriptUpdate_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            string strSQLInfo = "";
            string strMessageInfo = "";
            // Same shape as Insert, with the update script.
            MSSQLServer.ExportUpdateScript(tvExplorer.SelectedNode, out strSQLInfo, out  strMessageInfo);

            if (ScriptExported != null)
            {
                ScriptExported(this, new ScriptExportedEventArgs(strSQLInfo, strMessageInfo));
            }
        }
        /// <summary>
        /// 快捷菜单项生成脚本DELETE事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmScriptDelete_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            string strSQLInfo = "";
            string strMessageInfo = "";
            // Same shape as Insert, with the delete script.
            MSSQLServer.ExportDeleteScript(tvExplorer.SelectedNode, out strSQLInfo, out  strMessageInfo);

            if (ScriptExported != null)
            {
                ScriptExported(this, new ScriptExportedEventArgs(strSQLInfo, strMessageInfo));
            }
        }
        /// <summary>
        /// 把数据导出到SQL文本（如果是系统表，则导出系统表的列信息）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmExportDataToSQLText_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            string strSQLInfo = string.Empty;
            string strMessageInfo = string.Empty;
            try
            {
                // The locals start empty, so after an exception they hold whatever the export
                // wrote before it failed.
                MSSQLServer.ExportDataScript(tvExplorer.SelectedNode, out strSQLInfo, out strMessageInfo);
            }
            catch (Exception ex)
            {
                // The exception text is appended after a line break, e.g. an empty message and
                // exception text X become "\r\nX".
                strMessageInfo += "\r\n" + ex.Message;
            }

            if (ScriptExported != null)
            {
                ScriptExported(this, new ScriptExportedEventArgs(strSQLInfo, strMessageInfo,ExportDataTarget.NewWindow));
            }
        }
        /// <summary>
        /// 把数据导出到SQL文件（如果是系统表，则导出系统表的列信息）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmExportDataToSQLFile_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            string strSQLInfo = string.Empty;
            string strMessageInfo = string.Empty;
            try
            {
                MSSQLServer.ExportDataScript(tvExplorer.SelectedNode, out strSQLInfo, out strMessageInfo);
                // The save dialog appears only when there is a script to write; an empty filename,
                // as from a cancelled dialog, skips the write.
                if (strSQLInfo.Length > 0)
                {
                    string filename = Functions.GetSaveFilename("SQL Files (*.sql)|*.sql|All Files (*.*)|*.*");
                    if (filename.Length > 0)
                    {
                        // Encoding.Default writes the text in the system's default code page
                        // rather than UTF-8.
                        File.WriteAllText(filename, strSQLInfo, Encoding.Default);
                    }
                }
            }
            catch (Exception ex)
            {
                strMessageInfo += "\r\n" + ex.Message;
            }

            if (ScriptExported != null)
            {
                // The event carries an empty script and only the message with
                // ExportDataTarget.Default, so the written script does not reach the host as text.
                ScriptExported(this, new ScriptExportedEventArgs(string.Empty, strMessageInfo, ExportDataTarget.Default));
            }
        }
        /// <summary>
        /// 复制当前已选择区域的文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmCopyText_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;
            // Clipboard.SetText throws for an empty string, so empty node text is skipped.
            if (tvExplorer.SelectedNode.Text.Length > 0)
            {
                Clipboard.SetText(tvExplorer.SelectedNode.Text, TextDataFormat.Text);
            }
        }
        /// <summary>
        /// 把子项列表复制到剪贴板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmCopyChildList_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;
            
            string strSQLInfo = "";
            string strMessageInfo = "";
            MSSQLServer.ExportChildListScript(tvExplorer.SelectedNode, out strSQLInfo, out strMessageInfo);
            // Only non-blank output is copied, trimmed, for the same Clipboard.SetText reason.
            if (strSQLInfo.Trim().Length > 0)
            {
                Clipboard.SetText(strSQLInfo.Trim(), TextDataFormat.Text);
            }
        }
        /// <summary>
        /// 复制子项列表并粘贴编辑器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmCopyChildListAndPasteIntoEditor_Click(object sender, EventArgs e)
        {
            if (tvExplorer.SelectedNode == null)
                return;

            string strSQLInfo = "";
            string strMessageInfo = "";
            MSSQLServer.ExportChildListScript(tvExplorer.SelectedNode, out strSQLInfo, out strMessageInfo);
            if (strSQLInfo.Trim().Length > 0)
            {
                // The clipboard gets the trimmed list, while the event carries the untrimmed
                // script; the event is raised only when the list is non-blank.
                Clipboard.SetText(strSQLInfo.Trim(), TextDataFormat.Text);
                if (ScriptExported != null)
                {
                    ScriptExported(this, new ScriptExportedEventArgs(strSQLInfo, strMessageInfo));
                }
            }
        }
        /// <summary>
        /// 在对象中查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmFindInObjects_Click(object sender, EventArgs e)
        {
            // Repeats the SetState rule so the handler does nothing on any non-database node.
            if (tvExplorer.SelectedNode == null || tvExplorer.SelectedNode.ImageIndex != (int)SQLServerType.Database)
                return;

            try
            {
                // One shared dialog instance is owned by the containing form; the search options
                // are read from its properties after OK.
                FindInObjects dlg = FindInObjects.CreateSingleInstance(this.FindForm());
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    TreeNode tnFindResult = null;
                    // The results node is the database's child drawn in SlateGray, the color
                    // BeforeExpand skips, so expanding it never overwrites the results.
                    foreach (TreeNode tnChild in tvExplorer.SelectedNode.Nodes)
                    {
                        if (tnChild.ForeColor == Color.SlateGray)
                        {
                            tnFindResult = tnChild;
                            break;
                        }
                    }
                    // A database without such a child ends the search silently.
                    if (tnFindResult == null)
                        return;

                    // Categories are taken by fixed position 0 to 4: table, view, stored
                    // procedure, function, user-defined data type. Fewer than five children
                    // throws, and the catch shows the message.
                    TreeNode tnUserTable = tnFindResult.Nodes[0];
                    TreeNode tnView = tnFindResult.Nodes[1];
                    TreeNode tnStoreProcedure = tnFindResult.Nodes[2];
                    TreeNode tnFunction = tnFindResult.Nodes[3];
                    TreeNode tnUserDefinedDataType = tnFindResult.Nodes[4];
                    // All five categories are cleared before searching, so an unchecked category
                    // ends up empty rather than keeping old hits.
                    tnUserTable.Nodes.Clear();
                    tnView.Nodes.Clear();
                    tnStoreProcedure.Nodes.Clear();
                    tnFunction.Nodes.Clear();
                    tnUserDefinedDataType.Nodes.Clear();
                    // Each checked category is searched with the same FindWhat text and whole-word
                    // flag, filling its own node.
                    if (dlg.FindInTable)
                    {
                        MSSQLServer.FindInTables(tnUserTable, dlg.FindWhat, dlg.MatchWholeWord);
                    }
                    if (dlg.FindInView)
                    {
                        MSSQLServer.FindInViews(tnView, dlg.FindWhat, dlg.MatchWholeWord);
                    }
                    if (dlg.FindInStoreProcedure)
                    {
                        MSSQLServer.FindInStoredProcedures(tnStoreProcedure, dlg.FindWhat, dlg.MatchWholeWord);
                    }
                    if (dlg.FindInUserDefinedFunction)
                    {
                        MSSQLServer.FindInUserDefinedFunctions(tnFunction, dlg.FindWhat, dlg.MatchWholeWord);
                    }
                    if (dlg.FindInUserDefinedDataType)
                    {
                        MSSQLServer.FindInUserDefinedDataTypes(tnUserDefinedDataType, dlg.FindWhat, dlg.MatchWholeWord);
                    }
                    // Scrolls the results into view and expands them; BeforeExpand returns early
                    // for the SlateGray node, so the fresh results stay.
                    tnFindResult.EnsureVisible();
                    tnFindResult.Expand();
                }
            }
            catch (Exception ex)
            {
                // Any failure, dialog or search, is shown as a message instead of escaping the
                // click handler.
                Functions.ShowMessageInfo(ex.Message);
            }
        }
        #endregion

        #region Component Designer
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private IContainer components = null;
        private TreeView tvExplorer;
        private ImageList ilIcon;
        private ToolStripButton tsbExecute;
        private ToolStrip tsAction;
        /// <summary>
        /// Its Text names the database the first ExecuteSQL overload runs against; LoadDatabaseList
        /// fills it and database clicks set it.
        /// </summary>
        private ToolStripComboBox tscbDatabase;
        private ToolStripButton tsbAddServer;
        /// <summary>
        /// Attached to tvExplorer as its ContextMenuStrip; its Opening event runs SetState.
        /// </summary>
        private ContextMenuStrip cmsAction;
        private ToolStripMenuItem tsmModifyConnection;
        private ToolStripMenuItem tsmRemoveConnection;
        private ToolStripSeparator tsmBlank0;
        private ToolStripMenuItem tsmScript;
        private ToolStripMenuItem tsmScriptCreate;
        private ToolStripMenuItem tsmScriptAlter;
        private ToolStripMenuItem tsmScriptDrop;
        private ToolStripSeparator tsmScriptBlank0;
        private ToolStripMenuItem tsmScriptSelect;
        private ToolStripMenuItem tsmScriptInsert;
        private ToolStripMenuItem tsmScriptUpdate;
        private ToolStripMenuItem tsmScriptDelete;
        private ToolStripMenuItem tsmExportData;
        private ToolStripMenuItem tsmExportDataToSQLText;
        private ToolStripMenuItem tsmExportDataToSQLFile;
        private ToolStripSeparator tsmBlank1;
        private ToolStripMenuItem tsmCopy;
        private ToolStripMenuItem tsmCopyChildList;
        private ToolStripMenuItem tsmCopyText;
        private ToolStripMenuItem tsmDatabaseTasks;
        private ToolStripMenuItem tsmShrinkDatabase;
        private ToolStripSeparator tsmBlank2;
        private ToolStripMenuItem tsmAttachDatabase;
        private ToolStripMenuItem tsmDetachDatabase;
        private ToolStripMenuItem tsmBackupDatabase;
        private ToolStripMenuItem tsmRestoreDatabase;
        private ToolStripMenuItem tsmFindInObjects;
        private ToolStripSeparator tsmCopyBlank0;
        private ToolStripMenuItem tsmCopyChildListAndPasteIntoEditor;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu and image list created with it; child controls are
            // disposed by the base class through Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tvExplorer = new TreeView();
            this.cmsAction = new ContextMenuStrip(this.components);
            this.tsmModifyConnection = new ToolStripMenuItem();
            this.tsmRemoveConnection = new ToolStripMenuItem();
            this.tsmBlank0 = new ToolStripSeparator();
            this.tsmDatabaseTasks = new ToolStripMenuItem();
            this.tsmAttachDatabase = new ToolStripMenuItem();
            this.tsmDetachDatabase = new ToolStripMenuItem();
            this.tsmBackupDatabase = new ToolStripMenuItem();
            this.tsmRestoreDatabase = new ToolStripMenuItem();
            this.tsmShrinkDatabase = new ToolStripMenuItem();
            this.tsmBlank1 = new ToolStripSeparator();
            this.tsmScript = new ToolStripMenuItem();
            this.tsmScriptCreate = new ToolStripMenuItem();
            this.tsmScriptAlter = new ToolStripMenuItem();
            this.tsmScriptDrop = new ToolStripMenuItem();
            this.tsmScriptBlank0 = new ToolStripSeparator();
            this.tsmScriptSelect = new ToolStripMenuItem();
            this.tsmScriptInsert = new ToolStripMenuItem();
            this.tsmScriptUpdate = new ToolStripMenuItem();
            this.tsmScriptDelete = new ToolStripMenuItem();
            this.tsmExportData = new ToolStripMenuItem();
            this.tsmExportDataToSQLText = new ToolStripMenuItem();
            this.tsmExportDataToSQLFile = new ToolStripMenuItem();
            this.tsmBlank2 = new ToolStripSeparator();
            this.tsmCopy = new ToolStripMenuItem();
            this.tsmCopyChildList = new ToolStripMenuItem();
            this.tsmCopyText = new ToolStripMenuItem();
            this.tsmFindInObjects = new ToolStripMenuItem();
            this.ilIcon = new ImageList(this.components);
            this.tsbExecute = new ToolStripButton();
            this.tsAction = new ToolStrip();
            this.tsbAddServer = new ToolStripButton();
            this.tscbDatabase = new ToolStripComboBox();
            this.tsmCopyBlank0 = new ToolStripSeparator();
            this.tsmCopyChildListAndPasteIntoEditor = new ToolStripMenuItem();
            this.cmsAction.SuspendLayout();
            this.tsAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvExplorer
            // 
            this.tvExplorer.ContextMenuStrip = this.cmsAction;
            this.tvExplorer.Dock = DockStyle.Fill;
            this.tvExplorer.HideSelection = false;
            this.tvExplorer.Location = new Point(0, 25);
            this.tvExplorer.Name = "tvExplorer";
            this.tvExplorer.Size = new Size(310, 214);
            this.tvExplorer.TabIndex = 3;
            this.tvExplorer.BeforeExpand += new TreeViewCancelEventHandler(this.tvExplorer_BeforeExpand);
            this.tvExplorer.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvExplorer_NodeMouseClick);
            // 
            // cmsAction
            // 
            this.cmsAction.Items.AddRange(new ToolStripItem[] {
                this.tsmModifyConnection,
                this.tsmRemoveConnection,
                this.tsmBlank0,
                this.tsmDatabaseTasks,
                this.tsmBlank1,
                this.tsmScript,
                this.tsmExportData,
                this.tsmBlank2,
                this.tsmCopy,
                this.tsmFindInObjects});
            this.cmsAction.Name = "cmsAction";
            this.cmsAction.Size = new Size(193, 198);
            this.cmsAction.Opening += new CancelEventHandler(this.cmsAction_Opening);
            // 
            // tsmModifyConnection
            // 
            this.tsmModifyConnection.Name = "tsmModifyConnection";
            this.tsmModifyConnection.Size = new Size(192, 22);
            this.tsmModifyConnection.Text = "&Modify Connection";
            this.tsmModifyConnection.Click += new EventHandler(this.tsmModifyConnection_Click);
            // 
            // tsmRemoveConnection
            // 
            this.tsmRemoveConnection.Name = "tsmRemoveConnection";
            this.tsmRemoveConnection.Size = new Size(192, 22);
            this.tsmRemoveConnection.Text = "&Remove Connection";
            this.tsmRemoveConnection.Click += new EventHandler(this.tsmRemoveConnection_Click);
            // 
            // tsmBlank0
            // 
            this.tsmBlank0.Name = "tsmBlank0";
            this.tsmBlank0.Size = new Size(189, 6);
            // 
            // tsmDatabaseTasks
            // 
            this.tsmDatabaseTasks.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmAttachDatabase,
                this.tsmDetachDatabase,
                this.tsmBackupDatabase,
                this.tsmRestoreDatabase,
                this.tsmShrinkDatabase});
            this.tsmDatabaseTasks.Name = "tsmDatabaseTasks";
            this.tsmDatabaseTasks.Size = new Size(192, 22);
            this.tsmDatabaseTasks.Text = "Database &Tasks";
            // 
            // tsmAttachDatabase
            // 
            this.tsmAttachDatabase.Name = "tsmAttachDatabase";
            this.tsmAttachDatabase.Size = new Size(180, 22);
            this.tsmAttachDatabase.Text = "&Attach Database";
            this.tsmAttachDatabase.Click += new EventHandler(this.tsmAttachDatabase_Click);
            // 
            // tsmDetachDatabase
            // 
            this.tsmDetachDatabase.Name = "tsmDetachDatabase";
            this.tsmDetachDatabase.Size = new Size(180, 22);
            this.tsmDetachDatabase.Text = "&Detach Database";
            this.tsmDetachDatabase.Click += new EventHandler(this.tsmDetachDatabase_Click);
            // 
            // tsmBackupDatabase
            // 
            this.tsmBackupDatabase.Name = "tsmBackupDatabase";
            this.tsmBackupDatabase.Size = new Size(180, 22);
            this.tsmBackupDatabase.Text = "&Backup Database";
            this.tsmBackupDatabase.Click += new EventHandler(this.tsmBackupDatabase_Click);
            // 
            // tsmRestoreDatabase
            // 
            this.tsmRestoreDatabase.Name = "tsmRestoreDatabase";
            this.tsmRestoreDatabase.Size = new Size(180, 22);
            this.tsmRestoreDatabase.Text = "&Restore Database";
            this.tsmRestoreDatabase.Click += new EventHandler(this.tsmRestoreDatabase_Click);
            // 
            // tsmShrinkDatabase
            // 
            this.tsmShrinkDatabase.Name = "tsmShrinkDatabase";
            this.tsmShrinkDatabase.Size = new Size(180, 22);
            this.tsmShrinkDatabase.Text = "&Shrink Database";
            this.tsmShrinkDatabase.Click += new EventHandler(this.tsmShrinkDatabase_Click);
            // 
            // tsmBlank1
            // 
            this.tsmBlank1.Name = "tsmBlank1";
            this.tsmBlank1.Size = new Size(189, 6);
            // 
            // tsmScript
            // 
            this.tsmScript.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmScriptCreate,
                this.tsmScriptAlter,
                this.tsmScriptDrop,
                this.tsmScriptBlank0,
                this.tsmScriptSelect,
                this.tsmScriptInsert,
                this.tsmScriptUpdate,
                this.tsmScriptDelete});
            this.tsmScript.Name = "tsmScript";
            this.tsmScript.Size = new Size(192, 22);
            this.tsmScript.Text = "&Script";
            // 
            // tsmScriptCreate
            // 
            this.tsmScriptCreate.Name = "tsmScriptCreate";
            this.tsmScriptCreate.Size = new Size(119, 22);
            this.tsmScriptCreate.Text = "&Create";
            this.tsmScriptCreate.Click += new EventHandler(this.tsmScriptCreate_Click);
            // 
            // tsmScriptAlter
            // 
            this.tsmScriptAlter.Name = "tsmScriptAlter";
            this.tsmScriptAlter.Size = new Size(119, 22);
            this.tsmScriptAlter.Text = "&Alter";
            this.tsmScriptAlter.Click += new EventHandler(this.tsmScriptAlter_Click);
            // 
            // tsmScriptDrop
            // 
            this.tsmScriptDrop.Name = "tsmScriptDrop";
            this.tsmScriptDrop.Size = new Size(119, 22);
            this.tsmScriptDrop.Text = "Dro&p";
            this.tsmScriptDrop.Click += new EventHandler(this.tsmScriptDrop_Click);
            // 
            // tsmScriptBlank0
            // 
            this.tsmScriptBlank0.Name = "tsmScriptBlank0";
            this.tsmScriptBlank0.Size = new Size(116, 6);
            // 
            // tsmScriptSelect
            // 
            this.tsmScriptSelect.Name = "tsmScriptSelect";
            this.tsmScriptSelect.Size = new Size(119, 22);
            this.tsmScriptSelect.Text = "&Select";
            this.tsmScriptSelect.Click += new EventHandler(this.tsmScriptSelect_Click);
            // 
            // tsmScriptInsert
            // 
            this.tsmScriptInsert.Name = "tsmScriptInsert";
            this.tsmScriptInsert.Size = new Size(119, 22);
            this.tsmScriptInsert.Text = "&Insert";
            this.tsmScriptInsert.Click += new EventHandler(this.tsmScriptInsert_Click);
            // 
            // tsmScriptUpdate
            // 
            this.tsmScriptUpdate.Name = "tsmScriptUpdate";
            this.tsmScriptUpdate.Size = new Size(119, 22);
            this.tsmScriptUpdate.Text = "&Update";
            this.tsmScriptUpdate.Click += new EventHandler(this.tsmScriptUpdate_Click);
            // 
            // tsmScriptDelete
            // 
            this.tsmScriptDelete.Name = "tsmScriptDelete";
            this.tsmScriptDelete.Size = new Size(119, 22);
            this.tsmScriptDelete.Text = "&Delete";
            this.tsmScriptDelete.Click += new EventHandler(this.tsmScriptDelete_Click);
            // 
            // tsmExportData
            // 
            this.tsmExportData.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmExportDataToSQLText,
                this.tsmExportDataToSQLFile});
            this.tsmExportData.Name = "tsmExportData";
            this.tsmExportData.Size = new Size(192, 22);
            this.tsmExportData.Text = "&Export Data";
            // 
            // tsmExportDataToSQLText
            // 
            this.tsmExportDataToSQLText.Name = "tsmExportDataToSQLText";
            this.tsmExportDataToSQLText.Size = new Size(100, 22);
            this.tsmExportDataToSQLText.Text = "&Text";
            this.tsmExportDataToSQLText.Click += new EventHandler(this.tsmExportDataToSQLText_Click);
            // 
            // tsmExportDataToSQLFile
            // 
            this.tsmExportDataToSQLFile.Name = "tsmExportDataToSQLFile";
            this.tsmExportDataToSQLFile.Size = new Size(100, 22);
            this.tsmExportDataToSQLFile.Text = "&File";
            this.tsmExportDataToSQLFile.Click += new EventHandler(this.tsmExportDataToSQLFile_Click);
            // 
            // tsmBlank2
            // 
            this.tsmBlank2.Name = "tsmBlank2";
            this.tsmBlank2.Size = new Size(189, 6);
            // 
            // tsmCopy
            // 
            this.tsmCopy.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmCopyText,
                this.tsmCopyChildList,
                this.tsmCopyBlank0,
                this.tsmCopyChildListAndPasteIntoEditor});
            this.tsmCopy.Name = "tsmCopy";
            this.tsmCopy.Size = new Size(192, 22);
            this.tsmCopy.Text = "&Copy";
            // 
            // tsmCopyChildList
            // 
            this.tsmCopyChildList.Name = "tsmCopyChildList";
            this.tsmCopyChildList.Size = new Size(288, 22);
            this.tsmCopyChildList.Text = "Copy &Child List";
            this.tsmCopyChildList.Click += new EventHandler(this.tsmCopyChildList_Click);
            // 
            // tsmCopyText
            // 
            this.tsmCopyText.Name = "tsmCopyText";
            this.tsmCopyText.Size = new Size(288, 22);
            this.tsmCopyText.Text = "Copy Current &Text";
            this.tsmCopyText.Click += new EventHandler(this.tsmCopyText_Click);
            // 
            // tsmFindInObjects
            // 
            this.tsmFindInObjects.Name = "tsmFindInObjects";
            this.tsmFindInObjects.Size = new Size(192, 22);
            this.tsmFindInObjects.Text = "&Find in Objects";
            this.tsmFindInObjects.Click += new EventHandler(this.tsmFindInObjects_Click);
            // 
            // ilIcon
            // 
            this.ilIcon.ColorDepth = ColorDepth.Depth32Bit;
            this.ilIcon.ImageSize = new Size(16, 16);
            this.ilIcon.TransparentColor = Color.Transparent;
            // 
            // tsbExecute
            // 
            this.tsbExecute.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.tsbExecute.ImageTransparentColor = Color.Magenta;
            this.tsbExecute.Name = "tsbExecute";
            this.tsbExecute.Size = new Size(23, 22);
            this.tsbExecute.Text = "Execute SQL";
            this.tsbExecute.Click += new EventHandler(this.tsbExecute_Click);
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new ToolStripItem[] {
                this.tsbAddServer,
                this.tscbDatabase,
                this.tsbExecute});
            this.tsAction.Location = new Point(0, 0);
            this.tsAction.Name = "tsAction";
            this.tsAction.Size = new Size(310, 25);
            this.tsAction.TabIndex = 2;
            // 
            // tsbAddServer
            // 
            this.tsbAddServer.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbAddServer.ImageTransparentColor = Color.Magenta;
            this.tsbAddServer.Name = "tsbAddServer";
            this.tsbAddServer.Size = new Size(23, 22);
            this.tsbAddServer.Text = "Connect SQLServer";
            this.tsbAddServer.Click += new EventHandler(this.tsbConnect_Click);
            // 
            // tscbDatabase
            // 
            this.tscbDatabase.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.tscbDatabase.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.tscbDatabase.AutoToolTip = true;
            this.tscbDatabase.Name = "tscbDatabase";
            this.tscbDatabase.Size = new Size(140, 25);
            // 
            // tsmCopyBlank0
            // 
            this.tsmCopyBlank0.Name = "tsmCopyBlank0";
            this.tsmCopyBlank0.Size = new Size(285, 6);
            // 
            // tsmCopyChildListAndPasteIntoEditor
            // 
            this.tsmCopyChildListAndPasteIntoEditor.Name = "tsmCopyChildListAndPasteIntoEditor";
            this.tsmCopyChildListAndPasteIntoEditor.Size = new Size(288, 22);
            this.tsmCopyChildListAndPasteIntoEditor.Text = "Copy Child List and &Paste into Editor";
            this.tsmCopyChildListAndPasteIntoEditor.Click += new EventHandler(this.tsmCopyChildListAndPasteIntoEditor_Click);
            // 
            // SQLTreeView
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tvExplorer);
            this.Controls.Add(this.tsAction);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SQLTreeView";
            this.Size = new Size(310, 239);
            this.Load += new EventHandler(this.SQLTreeView_Load);
            this.cmsAction.ResumeLayout(false);
            this.tsAction.ResumeLayout(false);
            this.tsAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
