/*
 * Shows a tree of the user's favorites and, for each configured user, a tree of tracked bug
 * records, and keeps both in XML files next to the executable. On load, LoadInfo, LoadNodeList and
 * GetNode read the favorites file into a root node. LoadBugList builds each bug tree from two
 * database queries and attaches each bug's saved notes through LoadBugInfo. Each toolbar button,
 * and the matching context-menu item, edits the tree and then calls SaveInfo and SetState.
 * SaveInfo picks its file from the current selection and rewrites it through SaveNode; SetState
 * enables actions by the selected node's type name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using iNotepad.Common;
using iNotepad.Setting;
using System.Data;
using System.Data.SqlClient;

namespace iNotepad.Favorite
{
    public partial class FavoriteView : System.Windows.Forms.UserControl
    {
        #region 变量定义

        /// <summary>
        /// Settings store, created once in the constructor. SDRServer reads it on every access, and
        /// FavoriteView_Load reads the UserGroup list from it.
        /// </summary>
        private AppConfig Config;
        /// <summary>
        /// Root of the favorites tree, created in FavoriteView_Load. The root itself is never
        /// written to the file; only its children are, as children of the document element.
        /// </summary>
        private MyFavoriteNode FavoriteRootNode;
        /// <summary>
        /// Root built by the most recent LoadBugList call. When UserGroup lists several users, each
        /// gets its own root in the tree and this field holds the last one. SaveInfo passes it only
        /// to mark that the bug file is being written.
        /// </summary>
        private MyBugNode BugRootNode;
        /// <summary>
        /// Full path of Favorites.config in the startup folder, fixed by the constructor and read
        /// back when the control loads.
        /// </summary>
        private string FavoriteFilename;
        /// <summary>
        /// Full path of SDR.config, which keeps the notes of each bug under an element named NO
        /// followed by the bug number.
        /// </summary>
        private string BugFilename;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FavoriteView()
        {
            // The designer code must run first, because everything below and in LoadResource
            // assigns to the controls it creates.
            InitializeComponent();

            // For a startup folder of C:\App this gives C:\App\Favorites.config. The path is not
            // checked here; LoadInfo returns false if the file is missing.
            FavoriteFilename = string.Format("{0}\\Favorites.config", Application.StartupPath);
            BugFilename = string.Format("{0}\\SDR.config", Application.StartupPath);

            // Nothing is read from the store here; values are fetched when first needed.
            Config = new AppConfig();
        }

        #endregion

        #region 属性定义

        /// <summary>
        /// 当前节点
        /// </summary>
        private FavoriteNode CurrentNode
        {
            // Null when nothing is selected or when the selected node is not a FavoriteNode, so
            // every handler tests for null before using it.
            get { return (tvFavorite.SelectedNode as FavoriteNode); }
        }

        /// <summary>
        /// SDR服务器地址（数据库和网页共用）
        /// </summary>
        private string SDRServer
        {
            // Read from the settings on each access and falls back to the built-in default when
            // the key is missing. The same host goes into the database connection string and into
            // every page link, so a changed setting applies to later calls.
            get { return Config.GetValue("SDRServer", "203.0.113.10"); }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 装载源码
        /// </summary>
        private void LoadResource()
        {
            // All loads share one try block, so the first call that throws skips every item after
            // it. Those items keep their designer text and no image, and only the exception
            // message is logged.
            try
            {
                //加载工具条图标
                tsbOpen.Image = ResourceHelper.LoadBitmap("Open");
                tsbProperty.Image = ResourceHelper.LoadBitmap("FavoriteProperty");
                tsbAdd.Image = ResourceHelper.LoadBitmap("Add");
                tsbAddGroup.Image = ResourceHelper.LoadBitmap("AddGroup");
                tsbAddFolder.Image = ResourceHelper.LoadBitmap("AddFolder");
                tsbAddFile.Image = ResourceHelper.LoadBitmap("AddFile");
                tsbAddProject.Image = ResourceHelper.LoadBitmap("AddProject");
                tsbAddURL.Image = ResourceHelper.LoadBitmap("AddURL");
                tsbAddCommand.Image = ResourceHelper.LoadBitmap("AddCommand");
                tsbDelete.Image = ResourceHelper.LoadBitmap("Delete");
                tsbImport.Image = ResourceHelper.LoadBitmap("Import");
                tsbExport.Image = ResourceHelper.LoadBitmap("Export");
                tsbLocate.Image = ResourceHelper.LoadBitmap("Locate");
                tsbDefaultOpen.Image = ResourceHelper.LoadBitmap("DefaultOpen");

                //加载工具项标题
                tsbAddGroup.Text = ResourceHelper.GetString("FAddGroup");
                tsbAddFolder.Text = ResourceHelper.GetString("FAddFolder");
                tsbAddFile.Text = ResourceHelper.GetString("FAddFile");
                tsbAddProject.Text = ResourceHelper.GetString("FAddProject");
                tsbAddURL.Text = ResourceHelper.GetString("FAddURL");
                tsbAddCommand.Text = ResourceHelper.GetString("FAddCommand");

                //加载工具条提示
                tsbOpen.ToolTipText = ResourceHelper.GetString("FOpenTooltip");
                // The toolbar buttons are set to show an image only, so these tooltips are the
                // only text a user sees for them.
                tsbProperty.ToolTipText = ResourceHelper.GetString("FPropertyTooltip");
                tsbAdd.ToolTipText = ResourceHelper.GetString("FAddTooltip");
                tsbAddGroup.ToolTipText = ResourceHelper.GetString("FAddGroupTooltip");
                tsbAddFolder.ToolTipText = ResourceHelper.GetString("FAddFolderTooltip");
                tsbAddFile.ToolTipText = ResourceHelper.GetString("FAddFileTooltip");
                tsbAddProject.ToolTipText = ResourceHelper.GetString("FAddProjectTooltip");
                tsbAddURL.ToolTipText = ResourceHelper.GetString("FAddURLTooltip");
                tsbAddCommand.ToolTipText = ResourceHelper.GetString("FAddCommandTooltip");
                tsbDelete.ToolTipText = ResourceHelper.GetString("FDeleteTooltip");
                tsbImport.ToolTipText = ResourceHelper.GetString("FImportTooltip");
                tsbExport.ToolTipText = ResourceHelper.GetString("FExportTooltip");
                tsbLocate.ToolTipText = ResourceHelper.GetString("FLocateTooltip");
                tsbDefaultOpen.ToolTipText = ResourceHelper.GetString("FDefaultOpenTooltip");

                //加载菜单图标
                tsmAdd.Image = ResourceHelper.LoadBitmap("Add");
                tsmAddGroup.Image = ResourceHelper.LoadBitmap("AddGroup");
                tsmAddFolder.Image = ResourceHelper.LoadBitmap("AddFolder");
                tsmAddFile.Image = ResourceHelper.LoadBitmap("AddFile");
                tsmAddProject.Image = ResourceHelper.LoadBitmap("AddProject");
                tsmAddURL.Image = ResourceHelper.LoadBitmap("AddURL");
                tsmAddCommand.Image = ResourceHelper.LoadBitmap("AddCommand");
                tsmDelete.Image = ResourceHelper.LoadBitmap("Delete");
                tsmProperty.Image = ResourceHelper.LoadBitmap("FavoriteProperty");
                tsmImport.Image = ResourceHelper.LoadBitmap("Import");
                tsmExport.Image = ResourceHelper.LoadBitmap("Export");
                tsmLocate.Image = ResourceHelper.LoadBitmap("Locate");
                tsmOpen.Image = ResourceHelper.LoadBitmap("Open");
                tsmDefaultOpen.Image = ResourceHelper.LoadBitmap("DefaultOpen");

                //加载菜单项标题
                tsmAdd.Text = ResourceHelper.GetString("FAdd");
                tsmAddGroup.Text = ResourceHelper.GetString("FAddGroup");
                tsmAddFolder.Text = ResourceHelper.GetString("FAddFolder");
                tsmAddFile.Text = ResourceHelper.GetString("FAddFile");
                tsmAddProject.Text = ResourceHelper.GetString("FAddProject");
                tsmAddURL.Text = ResourceHelper.GetString("FAddURL");
                tsmAddCommand.Text = ResourceHelper.GetString("FAddCommand");
                tsmDelete.Text = ResourceHelper.GetString("FDelete");
                tsmProperty.Text = ResourceHelper.GetString("FFavoriteProperty");
                tsmImport.Text = ResourceHelper.GetString("FImport");
                tsmExport.Text = ResourceHelper.GetString("FExport");
                tsmLocate.Text = ResourceHelper.GetString("FLocate");
                tsmOpen.Text = ResourceHelper.GetString("FOpen");
                tsmDefaultOpen.Text = ResourceHelper.GetString("FDefaultOpen");

                //加载树型图标
                ilIcon.Images.Add(ResourceHelper.LoadBitmap("Favorite"));
                // The images are added in a fixed order, and each image's index is its position,
                // so Favorite is 0 and Bug, the last, is 10. The tree's default ImageIndex and
                // SelectedImageIndex of 0 show the first image for any node that does not pick
                // another.
                ilIcon.Images.Add(ResourceHelper.LoadBitmap("Home"));
                ilIcon.Images.Add(ResourceHelper.LoadBitmap("AddGroup"));
                ilIcon.Images.Add(ResourceHelper.LoadBitmap("AddFolder"));
                ilIcon.Images.Add(ResourceHelper.LoadBitmap("AddFile"));
                ilIcon.Images.Add(ResourceHelper.LoadBitmap("AddProject"));
                ilIcon.Images.Add(ResourceHelper.LoadBitmap("AddURL"));
                ilIcon.Images.Add(ResourceHelper.LoadBitmap("AddCommand"));
                ilIcon.Images.Add(ResourceHelper.LoadBitmap("SDR"));
                ilIcon.Images.Add(ResourceHelper.LoadBitmap("BugGroup"));
                ilIcon.Images.Add(ResourceHelper.LoadBitmap("Bug"));
            }
            catch (Exception ex)
            {
                // The control still loads with whatever was assigned before the failure.
                LogManager.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        private void SetState()
        {
            // Holds the exact runtime type name, or an empty string when nothing is selected. A
            // subclass is matched by its own name, not by its base class's name, in every test
            // below.
            string ClassName = ((CurrentNode == null) ? string.Empty : CurrentNode.GetType().Name);

            // Adding depends only on whether the selected node accepts children; every Add
            // sub-item follows the parent button.
            tsbAdd.Enabled = ((CurrentNode != null) && (CurrentNode.CanAddChild));
            tsbAddGroup.Enabled = tsbAdd.Enabled;
            tsbAddFolder.Enabled = tsbAdd.Enabled;
            tsbAddFile.Enabled = tsbAdd.Enabled;
            tsbAddProject.Enabled = tsbAdd.Enabled;
            tsbAddURL.Enabled = tsbAdd.Enabled;
            tsbAddCommand.Enabled = tsbAdd.Enabled;
            // Delete is off for the favorites root and for every type LoadBugList builds from the
            // database. It stays on for user-added nodes, including notes that hang under a bug.
            // For example, a GroupNode under a BugNode can be deleted, while the BugNode itself
            // cannot.
            tsbDelete.Enabled = ((CurrentNode != null) && ((ClassName != "MyFavoriteNode") && (ClassName != "MyBugNode") && (ClassName != "BugGroupNode") && (ClassName != "BugNode") && (ClassName != "BugLinkNode")));
            // Unlike Delete, Property is also allowed on the favorites root, so its title and memo
            // can be edited. Bug-tree types stay read-only.
            tsbProperty.Enabled = ((CurrentNode != null) && ((ClassName != "MyBugNode") && (ClassName != "BugGroupNode") && (ClassName != "BugNode") && (ClassName != "BugLinkNode")));
            // Import and Export apply only to a root node. FavoriteView_Load hides both buttons,
            // so these states matter only if the buttons are shown again.
            tsbImport.Enabled = ((CurrentNode != null) && ((ClassName == "MyFavoriteNode") || (ClassName == "MyBugNode")));
            tsbExport.Enabled = tsbImport.Enabled;
            // Locate stays on for folder, file and project nodes, which are the cases
            // tsbLocate_Click acts on. Group, URL and command nodes, and all bug-tree types, turn
            // it off.
            tsbLocate.Enabled = ((CurrentNode != null) && ((ClassName != "MyFavoriteNode") && (ClassName != "GroupNode") && (ClassName != "URLNode") && (ClassName != "CommandNode") && (ClassName != "MyBugNode") && (ClassName != "BugGroupNode") && (ClassName != "BugNode") && (ClassName != "BugLinkNode")));
            // Open excludes command nodes, but Default Open allows them. For a CommandNode, Open
            // is off and Default Open is on, because only Default Open runs the command. URL and
            // bug link nodes enable both.
            tsbOpen.Enabled = ((CurrentNode != null) && ((ClassName != "MyFavoriteNode") && (ClassName != "GroupNode") && (ClassName != "CommandNode") && (ClassName != "MyBugNode") && (ClassName != "BugGroupNode") && (ClassName != "BugNode")));
            tsbDefaultOpen.Enabled = ((CurrentNode != null) && ((ClassName != "MyFavoriteNode") && (ClassName != "GroupNode") && (ClassName != "MyBugNode") && (ClassName != "BugGroupNode") && (ClassName != "BugNode")));

            // The context-menu items copy the toolbar states, so both paths always agree. The
            // handlers still repeat their own checks.
            tsmAdd.Enabled = tsbAdd.Enabled;
            tsmAddGroup.Enabled = tsbAddGroup.Enabled;
            tsmAddFolder.Enabled = tsbAddFolder.Enabled;
            tsmAddFile.Enabled = tsbAddFile.Enabled;
            tsmAddProject.Enabled = tsbAddProject.Enabled;
            tsmAddURL.Enabled = tsbAddURL.Enabled;
            tsmAddCommand.Enabled = tsbAddCommand.Enabled;
            tsmDelete.Enabled = tsbDelete.Enabled;
            tsmProperty.Enabled = tsbProperty.Enabled;
            tsmImport.Enabled = tsbImport.Enabled;
            tsmExport.Enabled = tsbExport.Enabled;
            tsmLocate.Enabled = tsbLocate.Enabled;
            tsmOpen.Enabled = tsbOpen.Enabled;
            tsmDefaultOpen.Enabled = tsbDefaultOpen.Enabled;
        }

        /// <summary>
        /// 装载信息
        /// </summary>
        /// <returns></returns>
        private bool LoadInfo()
        {
            // Loads the favorites file under FavoriteRootNode, which must already be in the tree.
            return LoadInfo(FavoriteRootNode, FavoriteFilename);
        }

        /// <summary>
        /// 装载信息
        /// </summary>
        /// <param name="ParentNode"></param>
        /// <param name="Filename"></param>
        /// <returns></returns>
        private bool LoadInfo(TreeNode ParentNode, string Filename)
        {
            // Null, empty or blank names and missing files give false and add nothing. The name is
            // trimmed first, so " C:\f.xml " is read as C:\f.xml.
            if (string.IsNullOrEmpty(Filename))
            {
                return false;
            }

            string FilePath = Filename.Trim();
            if (FilePath.Length <= 0)
            {
                return false;
            }

            if (!File.Exists(FilePath))
            {
                return false;
            }

            XmlDocument Document = new XmlDocument();
            Document.Load(FilePath);

            // A file with no root element gives false.
            if (Document.DocumentElement == null)
            {
                return false;
            }

            // A child that cannot be loaded, such as a folder or project whose Load fails, is
            // skipped, so the rest of the file still loads.
            foreach (XmlNode TheNode in Document.DocumentElement.ChildNodes)
            {
                // LoadNodeList fails only on a null argument. Nodes added before a failure stay in
                // the tree.
                if (!LoadNodeList(ParentNode, TheNode))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 装载节点列表
        /// </summary>
        /// <param name="ParentNode"></param>
        /// <param name="TextNode"></param>
        /// <returns></returns>
        private bool LoadNodeList(TreeNode ParentNode,XmlNode TextNode)
        {
            // This is the only failing case. A rejected element is not a failure.
            if ((ParentNode == null) || (TextNode == null))
            {
                return false;
            }

            // An element that GetNode rejects is skipped, not counted as a failure, so the
            // elements after it still load and are kept by the next save.
            FavoriteNode TheNode = GetNode(TextNode);
            if (TheNode == null)
            {
                return true;
            }

            // The node is added before its children are read, so the recursion below hangs each
            // child beneath it in file order.
            ParentNode.Nodes.Add(TheNode);

            // Child elements are read only for node types that accept children; for other types
            // they are ignored.
            if (TheNode.CanAddChild)
            {
                foreach (XmlNode SelectedNode in TextNode.ChildNodes)
                {
                    if (!LoadNodeList(TheNode, SelectedNode))
                    {
                        return false;
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// 装载节点
        /// </summary>
        /// <param name="TextNode"></param>
        /// <returns></returns>
        private FavoriteNode GetNode(XmlNode TextNode)
        {
            // Returns the tree node for one element, or null when the element lacks required
            // attributes or its type needs a Link that is missing or does not load.
            if (TextNode == null)
            {
                return null;
            }

            // Every element needs both Title and Memo, even if empty, or it is rejected.
            if ((TextNode.Attributes.GetNamedItem("Title") == null) || (TextNode.Attributes.GetNamedItem("Memo") == null))
            {
                return null;
            }

            // The element names matched here are the ones SaveNode writes, so a saved tree reads
            // back into the same node types.
            switch (TextNode.Name)
            {
                case "MyFavorite":
                    //组
                    MyFavoriteNode MyFavoriteInfo = new MyFavoriteNode();
                    // Title and Memo are trimmed on every read, so leading and trailing spaces do
                    // not survive a save and reload.
                    MyFavoriteInfo.Title = TextNode.Attributes.GetNamedItem("Title").Value.Trim();
                    MyFavoriteInfo.Memo = TextNode.Attributes.GetNamedItem("Memo").Value.Trim();

                    return MyFavoriteInfo;

                case "Group":
                    //组
                    GroupNode GroupInfo = new GroupNode();
                    GroupInfo.Title = TextNode.Attributes.GetNamedItem("Title").Value.Trim();
                    GroupInfo.Memo = TextNode.Attributes.GetNamedItem("Memo").Value.Trim();

                    return GroupInfo;

                // A folder needs a Link attribute and a successful Load. Otherwise control breaks
                // out to the final return null.
                case "Folder":
                    //文件夹
                    if (TextNode.Attributes.GetNamedItem("Link") != null)
                    {
                        FolderNode FolderInfo = new FolderNode();
                        FolderInfo.FilePath = TextNode.Attributes.GetNamedItem("Link").Value.Trim();
                        FolderInfo.Title = TextNode.Attributes.GetNamedItem("Title").Value.Trim();
                        FolderInfo.Memo = TextNode.Attributes.GetNamedItem("Memo").Value.Trim();

                        // A folder whose Load fails yields null, which LoadNodeList skips.
                        if (FolderInfo.Load())
                        {
                            return FolderInfo;
                        }
                    }

                    break;

                // The file path is kept as written and is not checked for existence, so the entry
                // survives even if the file is gone.
                case "File":
                    //文件
                    if (TextNode.Attributes.GetNamedItem("Link") != null)
                    {
                        FileNode FileInfo = new FileNode();
                        FileInfo.Filename = TextNode.Attributes.GetNamedItem("Link").Value.Trim();
                        FileInfo.Title = TextNode.Attributes.GetNamedItem("Title").Value.Trim();
                        FileInfo.Memo = TextNode.Attributes.GetNamedItem("Memo").Value.Trim();

                        return FileInfo;
                    }

                    break;

                case "Project":
                    //工程
                    if (TextNode.Attributes.GetNamedItem("Link") != null)
                    {
                        ProjectNode ProjectInfo = new ProjectNode();
                        ProjectInfo.Title = TextNode.Attributes.GetNamedItem("Title").Value.Trim();
                        ProjectInfo.Filename = TextNode.Attributes.GetNamedItem("Link").Value.Trim();
                        ProjectInfo.Memo = TextNode.Attributes.GetNamedItem("Memo").Value.Trim();

                        // As with folders, a project whose Load fails is dropped from the tree and
                        // so disappears at the next save.
                        if (ProjectInfo.Load())
                        {
                            return ProjectInfo;
                        }
                    }

                    break;

                case "URL":
                    //URL
                    if (TextNode.Attributes.GetNamedItem("Link") != null)
                    {
                        URLNode URLInfo = new URLNode();
                        URLInfo.Title = TextNode.Attributes.GetNamedItem("Title").Value.Trim();
                        URLInfo.URL = TextNode.Attributes.GetNamedItem("Link").Value.Trim();
                        URLInfo.Memo = TextNode.Attributes.GetNamedItem("Memo").Value.Trim();

                        return URLInfo;
                    }

                    break;

                case "Command":
                    // A command element must have exactly one child, named Command, which is the
                    // shape SaveNode writes. The Title sub-element that SaveNode also writes is
                    // not read back.
                    if ((TextNode.ChildNodes.Count == 1) && (TextNode.ChildNodes[0].Name == "Command"))
                    {
                        //Command
                        CommandNode CommandInfo = new CommandNode();
                        CommandInfo.Title = TextNode.Attributes.GetNamedItem("Title").Value.Trim();
                        // The Filename, Arguments and InitialDirectory sub-elements must all be
                        // present for these reads.
                        CommandInfo.Command.Filename = TextNode.SelectSingleNode("Command/Filename").InnerText.Trim();
                        CommandInfo.Command.Arguments = TextNode.SelectSingleNode("Command/Arguments").InnerText.Trim();
                        CommandInfo.Command.InitialDirectory = TextNode.SelectSingleNode("Command/InitialDirectory").InnerText.Trim();
                        CommandInfo.Memo = TextNode.Attributes.GetNamedItem("Memo").Value.Trim();

                        return CommandInfo;
                    }

                    break;

                // Any other element name, including the Favorite that SaveNode writes for unlisted
                // types, becomes a FileNode with only Title and Memo and no Filename. For example,
                // a Favorite element with Title "a" and Memo "" yields a file node titled "a" with
                // no path.
                default:
                    //收藏
                    FileNode FavoriteInfo = new FileNode();
                    FavoriteInfo.Title = TextNode.Attributes.GetNamedItem("Title").Value.Trim();
                    FavoriteInfo.Memo = TextNode.Attributes.GetNamedItem("Memo").Value.Trim();

                    return FavoriteInfo;
            }

            // Reached by the breaks above when a Link is missing, a folder or project fails to
            // load, or a Command element has the wrong shape.
            return null;
        }

        /// <summary>
        /// 添加节点信息
        /// </summary>
        /// <param name="Filename"></param>
        /// <param name="ParentFavoriteNode"></param>
        /// <param name="NewFavoriteNode"></param>
        /// <returns></returns>
        private bool AddNodeInfo(string Filename, FavoriteNode ParentFavoriteNode, FavoriteNode NewFavoriteNode)
        {
            // Appends a Group element carrying the new node's Title and Memo under the XML element
            // whose path and attributes match the parent tree node. Returns false for a null
            // argument or a file that does not exist.
            if (string.IsNullOrEmpty(Filename) || (ParentFavoriteNode == null) || (NewFavoriteNode == null))
            {
                return false;
            }

            string FilePath = Filename.Trim();
            if (!File.Exists(FilePath))
            {
                return false;
            }

            //本地化操作
            XmlDocument Document = new XmlDocument();
            Document.Load(FavoriteFilename);

            if (Document.DocumentElement == null)
            {
                return false;
            }

            // The new element is always named Group, whatever the type of NewFavoriteNode.
            XmlNode TheNode = Document.CreateElement("Group");
            XmlAttribute titleItem = Document.CreateAttribute("Title");
            titleItem.Value = NewFavoriteNode.Title.Trim();
            XmlAttribute memoItem = Document.CreateAttribute("Memo");
            memoItem.Value = NewFavoriteNode.Memo.Trim();
            TheNode.Attributes.Append(titleItem);
            TheNode.Attributes.Append(memoItem);

            // The parent's Title and Memo are captured before the loop below reassigns
            // ParentFavoriteNode.
            string title = ParentFavoriteNode.Title;
            string memo = ParentFavoriteNode.Memo;
            string xpath = ParentFavoriteNode.GetType().Name;
            // Builds a path from type names by walking up to the tree root, or to the first parent
            // that is not a FavoriteNode. A GroupNode under a MyFavoriteNode gives
            // "MyFavoriteNode/GroupNode".
            while (ParentFavoriteNode.Parent != null)
            {
                ParentFavoriteNode = (ParentFavoriteNode.Parent as FavoriteNode);
                if (ParentFavoriteNode == null)
                    break;

                xpath = ParentFavoriteNode.GetType().Name + "/" + xpath;
            }
            
            // Every occurrence of "Node" is removed, turning "MyFavoriteNode/GroupNode" into
            // "MyFavorite/Group", which matches the element names SaveNode writes.
            xpath = xpath.Replace("Node", "");
            XmlNodeList nodes = Document.SelectNodes(xpath);                 
            // The first element whose Title and Memo exactly equal the parent's gets the new
            // child, and the file is saved only then. The method returns true whether or not a
            // match was found.
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes.GetNamedItem("Title") != null && node.Attributes.GetNamedItem("Memo") != null
                    && node.Attributes.GetNamedItem("Title").Value == title && node.Attributes.GetNamedItem("Memo").Value == memo)
                {
                    node.AppendChild(TheNode);
                    Document.Save(FavoriteFilename);
                    break;
                }
            }
            return true;
        }
        
        /// <summary>
        /// 装载SDR列表
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        private bool LoadBugList(string UserID)
        {
            //检验用户代号的合法性
            if (string.IsNullOrEmpty(UserID))
            {
                return false;
            }

            // A user ID that is blank after trimming is rejected like an empty one.
            string TheUserID = UserID.Trim();
            if (string.IsNullOrEmpty(TheUserID))
            {
                return false;
            }

            string TheUserName = TheUserID;
            string SqlInfo = "Select userid, username, email From dbo.WS_User Where userid = @UserID";
            // The ID is passed as a parameter, not pasted into the SQL. If no row comes back, or
            // ExecuteReader returns null, the display name stays the user ID.
            SqlDataReader SqlReader = ExecuteReader(SqlInfo, new SqlParameter("@UserID", TheUserID));

            if ((SqlReader != null) && SqlReader.Read())
            {
                //获取用户名
                TheUserName = SqlReader["username"].ToString().Trim();
            }

            // Closing the reader also closes its connection, because ExecuteReader opens it with
            // CommandBehavior.CloseConnection.
            if (SqlReader != null)
            {
                SqlReader.Close();
            }
            
            //加载SDR数据
            BugRootNode = new MyBugNode();
            // An empty user name falls back to the ID. The SMySDRNode resource is a format string
            // whose {0} takes the name.
            if (string.IsNullOrEmpty(TheUserName))
            {
                BugRootNode.Title = string.Format(ResourceHelper.GetString("SMySDRNode"), TheUserID);
            }
            else
            {
                BugRootNode.Title = string.Format(ResourceHelper.GetString("SMySDRNode"), TheUserName);
            }
            tvFavorite.Nodes.Add(BugRootNode);

            //添加全局节点
            CommandNode WebStarNode = new CommandNode();
            WebStarNode.Title = "WebStar";
            WebStarNode.Command.Filename = "IExplore.exe";
            WebStarNode.Command.Arguments = "http://webstar.example";
            BugRootNode.Nodes.Add(WebStarNode);

            URLNode WipStarNode = new URLNode();
            WipStarNode.Title = "WipStar Home";
            WipStarNode.URL = string.Format("http://{0}/wipstar/Home.aspx", SDRServer);
            BugRootNode.Nodes.Add(WipStarNode);

            //添加开启节点
            BugGroupNode OpeningNode = new BugGroupNode();
            OpeningNode.Title = ResourceHelper.GetString("SSDROpening");
            BugRootNode.Nodes.Add(OpeningNode);

            //添加Critical
            BugGroupNode CriticalNode = new BugGroupNode();
            CriticalNode.Title = ResourceHelper.GetString("SSDRCritical");
            OpeningNode.Nodes.Add(CriticalNode);

            //添加等待用户
            BugGroupNode WaitingNode = new BugGroupNode();
            WaitingNode.Title = ResourceHelper.GetString("SSDRCustomWaiting");
            CriticalNode.Nodes.Add(WaitingNode);

            //添加非等待用户节点
            BugGroupNode NoWaitingNode = new BugGroupNode();
            NoWaitingNode.Title = ResourceHelper.GetString("SSDRNoCustomWaiting");
            CriticalNode.Nodes.Add(NoWaitingNode);

            //添加非Critical节点
            BugGroupNode NoCriticalNode = new BugGroupNode();
            NoCriticalNode.Title = ResourceHelper.GetString("SSDRNoCritical");
            OpeningNode.Nodes.Add(NoCriticalNode);

            //添加最近结束节点
            BugGroupNode ClosedNode = new BugGroupNode();
            ClosedNode.Title = ResourceHelper.GetString("SSDRClosed");
            BugRootNode.Nodes.Add(ClosedNode);

            //添加本周结束节点
            BugGroupNode OneWeekNode = new BugGroupNode();
            OneWeekNode.Title = ResourceHelper.GetString("SSDROneWeekAgo");
            ClosedNode.Nodes.Add(OneWeekNode);

            //添加上周结束节点
            BugGroupNode TwoWeekNode = new BugGroupNode();
            TwoWeekNode.Title = ResourceHelper.GetString("SSDRTwoWeekAgo");
            ClosedNode.Nodes.Add(TwoWeekNode);

            //添加上上周结束节点
            BugGroupNode ThreeWeekNode = new BugGroupNode();
            ThreeWeekNode.Title = ResourceHelper.GetString("SSDRThreeWeekAgo");
            ClosedNode.Nodes.Add(ThreeWeekNode);

            //添加更早结束节点
            BugGroupNode LongLongAgoNode = new BugGroupNode();
            LongLongAgoNode.Title = ResourceHelper.GetString("SSDRLongLongAgo");
            ClosedNode.Nodes.Add(LongLongAgoNode);

            //添加WIP中SDR
            //查询SDR信息
            DateTime NowDate = DateTime.Today;
            // DayOfWeek counts Sunday as 0, so each date is a Sunday at midnight. On Wednesday the
            // 31st the boundaries are the 28th, 21st, 14th and 7th. On a Sunday ThisSunday is
            // today.
            DateTime ThisSunday = NowDate.AddDays(-(int)DateTime.Today.DayOfWeek);
            DateTime LastSunday = NowDate.AddDays(-(int)DateTime.Today.DayOfWeek - 7);
            DateTime LastLastSunday = NowDate.AddDays(-(int)DateTime.Today.DayOfWeek - 14);
            DateTime BeforeLastLastSunday = NowDate.AddDays(-(int)DateTime.Today.DayOfWeek - 21);

            try
            {
                // For each bug assigned to the user, the query returns the latest log entry date
                // as ten characters of year-month-day text (style 120), along with status,
                // priority and the waiting flag. Rows come sorted by bug number, so bugs are added
                // in that order within each group.
                SqlInfo = " select convert(nvarchar(10), max(EntryDate), 120) as CompleteDate, "
                        + " b.SDRNumber, b.Status, b.Priority, b.CustWaiting "
                        + " from WS_SDRLog a "
                        + " left join WS_SDRInfo b on a.SDRNumber = b.SDRNumber "
                        + " where AssignedTo = @UserID "
                        + " group by b.SDRNumber, b.Status, b.Priority, b.CustWaiting "
                        + " order by b.SDRNumber ";
                // Reuses the variable; the reader from the name lookup is already closed.
                SqlReader = ExecuteReader(SqlInfo, new SqlParameter("@UserID", TheUserID));

                // If ExecuteReader returned null, this call throws. The catch below logs it, the
                // groups stay empty, and the counting below still runs.
                while (SqlReader.Read())
                {
                    string SDRNumber = SqlReader["SDRNumber"].ToString();
                    string Status = SqlReader["Status"].ToString();
                    string PriorityID = SqlReader["Priority"].ToString();
                    string Waiting = SqlReader["CustWaiting"].ToString();

                    // A missing date counts as now, so a closed bug without log entries lands with
                    // those closed this week.
                    DateTime CompleteDate = DateTime.Now;
                    if (!SqlReader.IsDBNull(SqlReader.GetOrdinal("CompleteDate")))
                    {
                        // The string is a date at midnight, so each comparison below works on
                        // whole days.
                        CompleteDate = DateTime.Parse(SqlReader["CompleteDate"].ToString());
                    }

                    BugNode SDRInfo = new BugNode();
                    SDRInfo.Title = SDRNumber;

                    //添加一个链接，根据SDR去取详细信息
                    BugLinkNode SDRLink = new BugLinkNode();
                    SDRLink.Title = string.Format("{0}", SDRNumber);
                    SDRLink.URL = string.Format("http://{0}/wipstar/sdrwip.aspx?sdr={1}", SDRServer, SDRNumber);
                    SDRInfo.Nodes.Add(SDRLink);

                    //添加SDR子节点
                    LoadBugInfo(SDRInfo);

                    // Only Status "O" counts as open; any other value, including empty, is closed.
                    // Any non-blank priority marks the bug critical, and only a waiting flag of
                    // exactly "1" counts as waiting. Critical waiting bugs are red, other critical
                    // bugs orange-red, other open bugs blue and closed bugs green.
                    if (Status == "O")
                    {
                        //一般
                        //专属Critical
                        if (PriorityID.Trim().Length > 0)
                        {
                            if (Waiting == "1")
                            {
                                //等待客户
                                SDRInfo.ForeColor = Color.Red;
                                WaitingNode.Nodes.Add(SDRInfo);
                            }
                            else
                            {
                                //非等待客户
                                SDRInfo.ForeColor = Color.OrangeRed;
                                NoWaitingNode.Nodes.Add(SDRInfo);
                            }
                        }
                        else
                        {
                            //一般
                            SDRInfo.ForeColor = Color.Blue;
                            NoCriticalNode.Nodes.Add(SDRInfo);
                        }
                    }
                    else
                    {
                        //关闭
                        SDRInfo.ForeColor = Color.Green;

                        // The ranges are half-open weeks. With the boundaries above, a bug closed
                        // on the 29th goes directly under ClosedNode, the 22nd under OneWeekNode,
                        // the 15th under TwoWeekNode, the 8th under ThreeWeekNode, and the 6th
                        // under LongLongAgoNode.
                        if (CompleteDate >= ThisSunday)
                        {
                            //本周
                            ClosedNode.Nodes.Add(SDRInfo);
                        }
                        else if (CompleteDate < ThisSunday && CompleteDate >= LastSunday)
                        {
                            //上周
                            OneWeekNode.Nodes.Add(SDRInfo);
                        }
                        else if (CompleteDate < LastSunday && CompleteDate >= LastLastSunday)
                        {
                            //上上周
                            TwoWeekNode.Nodes.Add(SDRInfo);
                        }
                        else if (CompleteDate < LastLastSunday && CompleteDate >= BeforeLastLastSunday)
                        {
                            ThreeWeekNode.Nodes.Add(SDRInfo);
                        }
                        else
                        {
                            LongLongAgoNode.Nodes.Add(SDRInfo);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Rows added before a failure stay in the tree, and the counting below runs on
                // them.
                LogManager.WriteLog(ex.Message);
            }
            finally
            {
                // Closing the reader also closes the connection opened for it.
                if (SqlReader != null)
                {
                    SqlReader.Close();
                }
            }

            //统计
            int CustomWaiting = WaitingNode.Nodes.Count;
            // Opening counts only critical open bugs (waiting plus not waiting), Common counts
            // non-critical open bugs, and All counts every open bug.
            int NoCustomWaiting = NoWaitingNode.Nodes.Count;
            int Opening = CustomWaiting + NoCustomWaiting;
            int Common = NoCriticalNode.Nodes.Count;
            int All = Opening + Common;

            int oneWeekAgo = OneWeekNode.Nodes.Count;
            int twoWeekAgo = TwoWeekNode.Nodes.Count;
            int threeWeekAgo = ThreeWeekNode.Nodes.Count;
            int earlier = LongLongAgoNode.Nodes.Count;
            // ClosedNode also holds the four week groups, so they are subtracted. For example, 6
            // children means 2 bugs closed this week.
            int closed = ClosedNode.Nodes.Count - 4;
            // Total of all closed bugs across this week and the four older buckets.
            int rest = closed + oneWeekAgo + twoWeekAgo + threeWeekAgo + earlier;

            //设置树节点的显示标题
            if (CustomWaiting > 0)
            {
                // Counts are appended only when above zero. A group with text "Waiting" and 3 bugs
                // reads "Waiting (3)".
                WaitingNode.Text = string.Format("{0} ({1:d})", WaitingNode.Text, CustomWaiting);
            }

            if (NoCustomWaiting > 0)
            {
                NoWaitingNode.Text = string.Format("{0} ({1:d})", NoWaitingNode.Text, NoCustomWaiting);
            }

            if (Opening > 0)
            {
                // Any critical bug turns the critical group, the open group and the user's root
                // red.
                CriticalNode.Text = string.Format("{0} ({1:d})", CriticalNode.Text, Opening);
                CriticalNode.ForeColor = Color.Red;
                OpeningNode.ForeColor = Color.Red;
                BugRootNode.ForeColor = Color.Red;
            }

            if (Common > 0)
            {
                NoCriticalNode.Text = string.Format("{0} ({1:d})", NoCriticalNode.Text, Common);
                NoCriticalNode.ForeColor = Color.Blue;
                // Blue is used only when there is no critical bug, so red always wins on the
                // shared parents.
                if (Opening <= 0)
                {
                    OpeningNode.ForeColor = Color.Blue;
                    BugRootNode.ForeColor = Color.Blue;
                }
            }

            if (All > 0)
            {
                OpeningNode.Text = string.Format("{0} ({1:d})", OpeningNode.Text, All);
                // The root is set through Title, like its initial caption, rather than through
                // Text as the groups are.
                BugRootNode.Title = string.Format("{0} ({1:d})", BugRootNode.Title, All);
            }

            //统计链接数
            if (oneWeekAgo > 0)
            {
                OneWeekNode.Text = string.Format("{0} ({1:d})", OneWeekNode.Text, oneWeekAgo);
            }

            if (twoWeekAgo > 0)
            {
                TwoWeekNode.Text = string.Format("{0} ({1:d})", TwoWeekNode.Text, twoWeekAgo);
            }

            if (threeWeekAgo > 0)
            {
                ThreeWeekNode.Text = string.Format("{0} ({1:d})", ThreeWeekNode.Text, threeWeekAgo);
            }

            if (earlier > 0)
            {
                LongLongAgoNode.Text = string.Format("{0} ({1:d})", LongLongAgoNode.Text, earlier);
            }

            if (rest > 0)
            {
                // Closed shows the total over all buckets. For example, 2 this week plus 1, 0, 3
                // and 0 in the older groups shows 6.
                ClosedNode.Text = string.Format("{0} ({1:d})", ClosedNode.Text, rest);
            }

            // Returns true even if the bug query failed; false only comes from a blank user ID.
            return true;
        }

        /// <summary>
        /// 装载SDR信息列表
        /// </summary>
        /// <param name="BugNode"></param>
        /// <returns></returns>
        private bool LoadBugInfo(BugNode BugNode)
        {
            // A bug's title is its number, so an empty title leaves no key to look up.
            if (BugNode == null || string.IsNullOrEmpty(BugNode.Title))
            {
                return false;
            }

            if (!File.Exists(BugFilename))
            {
                return false;
            }

            XmlDocument Document = new XmlDocument();
            // The notes file is parsed again for every bug LoadBugList adds.
            Document.Load(BugFilename);

            XmlNode rootNode = Document.DocumentElement;
            if (rootNode == null)
            {
                return false;
            }

            // XML element names cannot start with a digit, so each bug is keyed as NO plus its
            // number: bug 12345 is stored as NO12345. Only a direct child of the root is found,
            // which is where SaveNode writes them.
            XmlNode theNode = rootNode.SelectSingleNode("NO" + BugNode.Title.Trim());
            if (theNode == null)
            {
                return false;
            }

            // Notes go through LoadNodeList, so they follow the same element rules as the
            // favorites file. A child that cannot be loaded is skipped.
            foreach (XmlNode childNode in theNode.ChildNodes)
            {
                if (!LoadNodeList(BugNode, childNode))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Opens a new connection for each call and returns a reader that owns it; with
        /// CommandBehavior.CloseConnection, the caller's Close on the reader also closes the
        /// connection. Returns null for empty SQL or for any failure while opening or executing.
        /// </summary>
        private SqlDataReader ExecuteReader(string SQLInfo, params SqlParameter[] Parameters)
        {
            if (string.IsNullOrEmpty(SQLInfo))
            {
                return null;
            }

            SqlConnection SqlConnectInfo = new SqlConnection();
            // The server comes from SDRServer, so the connection follows the same configured host
            // as the page links.
            SqlConnectInfo.ConnectionString = string.Format("server={0};user id=sa;password=YOUR_PASSWORD;database=FSWebStar", SDRServer);

            try
            {
                SqlConnectInfo.Open();
                SqlCommand SqlCommandInfo = new SqlCommand();
                SqlCommandInfo.Connection = SqlConnectInfo;
                SqlCommandInfo.CommandType = CommandType.Text;
                SqlCommandInfo.CommandText = SQLInfo;
                if (Parameters != null)
                {
                    // A SqlParameter can belong to only one command's collection, and each caller
                    // builds new ones per call.
                    SqlCommandInfo.Parameters.AddRange(Parameters);
                }

                return SqlCommandInfo.ExecuteReader(CommandBehavior.CloseConnection);

            }
            catch
            {
                // Without a reader nothing else closes the connection.
                SqlConnectInfo.Dispose();
                return null;
            }
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        private bool SaveInfo()
        {
            // The file to write depends on the current selection, not on which tree changed. A
            // handler must therefore call this while the changed node, or its parent, is selected.
            // BugRootNode is the root built by the latest LoadBugList call; SaveInfo writes the
            // notes of every bug root from it.
            if (IsBugNode())
            {
                return SaveInfo(BugRootNode, BugFilename);
            }

            return SaveInfo(FavoriteRootNode, FavoriteFilename);
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="ParentNode"></param>
        /// <param name="Filename"></param>
        /// <returns></returns>
        private bool SaveInfo(FavoriteNode ParentNode, string Filename)
        {
            // Writes the children of the matching root nodes into Filename and returns true. A
            // null node or a blank name gives false and writes nothing.
            if ((ParentNode == null) || (string.IsNullOrEmpty(Filename)))
            {
                return false;
            }

            string FilePath = Filename.Trim();
            if (FilePath.Length <= 0)
            {
                return false;
            }

            XmlDocument Document = new XmlDocument();
            XmlElement Root = null;
            // An existing file keeps its root element's name but loses all its children and
            // attributes through RemoveAll. A new file gets an XML declaration and a Favorites
            // root, which LoadInfo accepts because it only reads the root's children.
            if (File.Exists(FilePath))
            {
                Document.Load(FilePath);

                if (Document.DocumentElement == null)
                {
                    return false;
                }

                Document.DocumentElement.RemoveAll();
                Root = Document.DocumentElement;
            }
            else
            {
                Document.AppendChild(Document.CreateXmlDeclaration("1.0", "utf-8", null));
                Root = Document.CreateElement("Favorites");
                Document.AppendChild(Root);
            }

            // The root tree node itself is not written. Its children become children of the
            // document element, matching how LoadInfo hangs the document element's children under
            // the root node. Every user's bug root shares SDR.config, so for a bug root the
            // children of all bug roots are written.
            foreach (TreeNode RootNode in tvFavorite.Nodes)
            {
                if ((RootNode != ParentNode) && !((RootNode is MyBugNode) && (ParentNode is MyBugNode)))
                {
                    continue;
                }

                foreach (FavoriteNode TheNode in RootNode.Nodes)
                {
                    // Returning here leaves the file on disk untouched, because it is written only
                    // after every node has been serialized.
                    if (!SaveNode(Document, TheNode, Root))
                    {
                        return false;
                    }
                }
            }

            // Overwrites the whole file in one step, so anything the tree does not hold is lost
            // from it.
            Document.Save(FilePath);

            return true;
        }

        /// <summary>
        /// 保存节点
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="ParentFavoriteNode"></param>
        /// <param name="ParentXmlNode"></param>
        /// <returns></returns>
        private bool SaveNode(XmlDocument Document, FavoriteNode ParentFavoriteNode, XmlNode ParentXmlNode)
        {
            // Turns one tree node into an element under ParentXmlNode and recurses into its
            // children, returning false only for a null argument.
            if ((Document == null) || (ParentFavoriteNode == null) || (ParentXmlNode == null))
            {
                return false;
            }

            XmlNode TheNode = null;
            // All three attributes are created up front; each branch below appends only the ones
            // it needs.
            XmlAttribute AttrTitle = Document.CreateAttribute("Title");
            XmlAttribute AttrLink = Document.CreateAttribute("Link");
            XmlAttribute AttrMemo = Document.CreateAttribute("Memo");
            
            // Dispatches on the exact type name. A type not listed is written as a Favorite
            // element, which GetNode reads back as a file node without a path.
            switch (ParentFavoriteNode.GetType().Name)
            {
                case "MyFavoriteNode":
                    TheNode = Document.CreateElement("MyFavorite");

                    break;
                // A BugGroupNode also gets a Group element, but the check below never attaches it.
                case "GroupNode":
                case "BugGroupNode":
                    TheNode = Document.CreateElement("Group");

                    break;
                case "FolderNode":
                    TheNode = Document.CreateElement("Folder");
                    AttrLink.Value = ((ParentFavoriteNode as FolderNode).FilePath.Trim());
                    TheNode.Attributes.Append(AttrLink);

                    break;
                case "FileNode":
                    TheNode = Document.CreateElement("File");
                    AttrLink.Value = ((ParentFavoriteNode as FileNode).Filename.Trim());
                    TheNode.Attributes.Append(AttrLink);

                    break;
                case "ProjectNode":
                    TheNode = Document.CreateElement("Project");
                    AttrLink.Value = ((ParentFavoriteNode as ProjectNode).Filename.Trim());
                    TheNode.Attributes.Append(AttrLink);

                    break;
                case "URLNode":
                // Bug links share the URL format because they are handled through the same URL
                // property.
                case "BugLinkNode":
                    TheNode = Document.CreateElement("URL");
                    AttrLink.Value = ((ParentFavoriteNode as URLNode).URL.Trim());
                    TheNode.Attributes.Append(AttrLink);

                    break;
                case "CommandNode":
                    // Writes the single Command child with Title, Filename, Arguments and
                    // InitialDirectory, the shape GetNode requires for Command elements.
                    TheNode = Document.CreateElement("Command");

                    //命令
                    XmlNode TheCommand = Document.CreateElement("Command");

                    XmlNode TheName = Document.CreateElement("Title");
                    TheName.InnerText = (ParentFavoriteNode as CommandNode).Command.Title;
                    TheCommand.AppendChild(TheName);

                    TheName = Document.CreateElement("Filename");
                    TheName.InnerText = (ParentFavoriteNode as CommandNode).Command.Filename;
                    TheCommand.AppendChild(TheName);

                    TheName = Document.CreateElement("Arguments");
                    TheName.InnerText = (ParentFavoriteNode as CommandNode).Command.Arguments;
                    TheCommand.AppendChild(TheName);

                    TheName = Document.CreateElement("InitialDirectory");
                    TheName.InnerText = (ParentFavoriteNode as CommandNode).Command.InitialDirectory;
                    TheCommand.AppendChild(TheName);

                    TheNode.AppendChild(TheCommand);

                    break;
                // Gives each bug the NO-prefixed name that LoadBugInfo looks up.
                case "BugNode":
                    TheNode = Document.CreateElement("NO" + ParentFavoriteNode.Title.Trim());

                    break;
                default:
                    TheNode = Document.CreateElement("Favorite");

                    break;
            }

            if (TheNode == null)
            {
                return false;
            }

            // Bug groups and bug links get no element of their own, but the recursion below still
            // runs with their detached element as parent. A bug under a group therefore still
            // reaches the file through the next test, while the children of a bug link are
            // dropped.
            if (!(ParentFavoriteNode is BugGroupNode) && !(ParentFavoriteNode is BugLinkNode))
            {
                // Only a bug element's name begins with NO followed by its title; every other
                // element name is fixed. Each bug is therefore written directly under the document
                // element, however deep it sits in the tree, which is where LoadBugInfo looks.
                if (TheNode.Name == "NO" + ParentFavoriteNode.Title.Trim())
                {
                    Document.DocumentElement.AppendChild(TheNode);
                }
                else if (ParentFavoriteNode is BugNode)
                {
                    ParentXmlNode.AppendChild(TheNode);
                }
                else
                {
                    // Every other node carries its trimmed Title and Memo, which GetNode requires
                    // on every element.
                    AttrTitle.Value = ParentFavoriteNode.Title.Trim();
                    AttrMemo.Value = ParentFavoriteNode.Memo.Trim();
                    TheNode.Attributes.Append(AttrTitle);
                    TheNode.Attributes.Append(AttrMemo);
                    ParentXmlNode.AppendChild(TheNode);
                }
            }

            // Folder and project children are rebuilt by Load when the file is read, so they are
            // not written.
            if ((ParentFavoriteNode is FolderNode) || (ParentFavoriteNode is ProjectNode))
            {
                return true;
            }

            foreach (FavoriteNode SelectedNode in ParentFavoriteNode.Nodes)
            {
                if (!SaveNode(Document, SelectedNode, TheNode))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 判断当前节点是否在Bug节点之下
        /// </summary>
        /// <returns></returns>
        private bool IsBugNode()
        {
            // Only the ancestors are tested, not the selected node itself. Selecting a bug root
            // gives false, so the favorites file is written, while a note under a bug gives true.
            FavoriteNode CheckNode = CurrentNode;

            while (CheckNode != null)
            {
                if (CheckNode.Parent != null)
                {
                    if ((CheckNode.Parent is BugNode) || (CheckNode.Parent is BugGroupNode) || (CheckNode.Parent is MyBugNode))
                    {
                        return true;
                    }
                }

                CheckNode = (CheckNode.Parent as FavoriteNode);
            }

            return false;
        }

        #endregion

        #region 事件处理

        private void FavoriteView_Load(object sender, EventArgs e)
        {
            // Import and Export are hidden on both the toolbar and the menu, together with their
            // separators.
            tsmImport.Visible = false;
            tsmExport.Visible = false;
            tsmBlank2.Visible = false;
            tsbImport.Visible = false;
            tsbExport.Visible = false;
            tssBlank2.Visible = false;

            // Images must be in the image list before nodes appear, so resources load first.
            LoadResource();

            //加载收藏数据
            FavoriteRootNode = new MyFavoriteNode();
            FavoriteRootNode.Title = ResourceHelper.GetString("SMyFavorite");

            // Clears the tree so the favorites root is always the first root, ahead of any bug
            // roots added below.
            tvFavorite.Nodes.Clear();
            tvFavorite.Nodes.Add(FavoriteRootNode);

            // The result is ignored; a missing or empty file just leaves the root without
            // children.
            LoadInfo(FavoriteRootNode, FavoriteFilename);

            //加载SDR数据
            string userGroup = Config.GetValue("UserGroup", string.Empty);
            string domain = Environment.UserDomainName;

            if (!string.IsNullOrEmpty(userGroup))
            {
                // Empty entries are dropped, so "a;;b" loads users a and b, each as its own root
                // in that order.
                string[] userIDs = userGroup.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string userID in userIDs)
                {
                    LoadBugList(userID);
                }
            }
            else if (!string.IsNullOrEmpty(domain) && domain.ToUpper() == "SELLAREXAPAC")
            {
                // This branch runs only when UserGroup is empty and the Windows domain matches a
                // fixed name, compared in upper case. The login name then serves as the user ID.
                LoadBugList(Environment.UserName);
            }

            // Sets the initial states, with nothing selected yet, so most actions start off.
            SetState();
        }

        private void tvFavorite_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // While the selected node is one of these three types, drops are refused anywhere in
            // the tree.
            tvFavorite.AllowDrop = (!(e.Node is MyFavoriteNode) && !(e.Node is BugGroupNode) && !(e.Node is BugNode));
            SetState();
        }

        private void tvFavorite_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The TreeNode itself is the drag data; DragDrop reads it back by type-name formats.
            tvFavorite.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void tvFavorite_DragOver(object sender, DragEventArgs e)
        {
            // The event gives screen coordinates, so they are converted before hit-testing.
            Point TargetPoint = tvFavorite.PointToClient(new Point(e.X, e.Y));

            TreeNode TargetNode = tvFavorite.GetNodeAt(TargetPoint);
            // Leaving Effect unset refuses the drop at this point. Bug groups are excluded even
            // though they accept children.
            if ((TargetNode == null) || (!(TargetNode is FavoriteNode)) || (!(TargetNode as FavoriteNode).CanAddChild) || (TargetNode is BugGroupNode))
            {
                return;
            }

            e.Effect = DragDropEffects.Move;
        }

        private void tvFavorite_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data == null)
            {
                return;
            }

            FavoriteNode SourceNode = null;

            // The first format present wins. If none yields a node, nothing moves.
            if (e.Data.GetDataPresent("iNotepad.Favorite.GroupNode", true))
            {
                SourceNode = (e.Data.GetData("iNotepad.Favorite.GroupNode") as GroupNode);
            }
            else if (e.Data.GetDataPresent("iNotepad.Favorite.FolderNode", true))
            {
                SourceNode = (e.Data.GetData("iNotepad.Favorite.FolderNode") as FolderNode);
            }
            else if (e.Data.GetDataPresent("iNotepad.Favorite.FileNode", true))
            {
                SourceNode = (e.Data.GetData("iNotepad.Favorite.FileNode") as FileNode);
            }
            else if (e.Data.GetDataPresent("iNotepad.Favorite.ProjectNode", true))
            {
                SourceNode = (e.Data.GetData("iNotepad.Favorite.ProjectNode") as ProjectNode);
            }
            else if (e.Data.GetDataPresent("iNotepad.Favorite.URLNode", true))
            {
                SourceNode = (e.Data.GetData("iNotepad.Favorite.URLNode") as URLNode);
            }
            else if (e.Data.GetDataPresent("iNotepad.Favorite.CommandNode", true))
            {
                SourceNode = (e.Data.GetData("iNotepad.Favorite.CommandNode") as CommandNode);
            }
            else if (e.Data.GetDataPresent("iNotepad.Favorite.FavoriteNode", true))
            {
                SourceNode = (e.Data.GetData("iNotepad.Favorite.FavoriteNode") as FavoriteNode);
            }

            if (SourceNode == null)
            {
                return;
            }

            Point TargetPoint = tvFavorite.PointToClient(new Point(e.X, e.Y));
            TreeNode TargetNode = tvFavorite.GetNodeAt(TargetPoint);
            // The drop is ignored if the target is the current parent, cannot take children, or is
            // a bug group, and also if it is the dragged node itself or one of its descendants.
            if ((TargetNode == null) || (TargetNode == SourceNode.Parent) || (!(TargetNode is FavoriteNode)) || (!(TargetNode as FavoriteNode).CanAddChild) || (TargetNode is BugGroupNode))
            {
                return;
            }

            // Walks up from the target. Dropping a node onto itself or one of its descendants
            // would make it its own ancestor, so the drop is ignored.
            for (TreeNode CheckNode = TargetNode; CheckNode != null; CheckNode = CheckNode.Parent)
            {
                if (CheckNode == SourceNode)
                {
                    return;
                }
            }

            // The node keeps its whole subtree and becomes the target's last child.
            SourceNode.Remove();
            TargetNode.Nodes.Add(SourceNode);
            // The moved node is selected before SaveInfo runs, so the file written is the one for
            // the tree it now belongs to.
            tvFavorite.SelectedNode = SourceNode;
            SourceNode.EnsureVisible();

            SaveInfo();
            SetState();
        }

        private void tsbAddGroup_Click(object sender, EventArgs e)
        {
            if ((CurrentNode == null) || (!CurrentNode.CanAddChild))
            {
                return;
            }

            // The dialog edits a copy, and CloneFrom copies the result back only on OK. SaveInfo
            // runs even after Cancel, rewriting the file from the unchanged tree.
            GroupNode Node = new GroupNode();
            using (FavoriteProperty PropertyForm = new FavoriteProperty())
            {
                PropertyForm.LoadInfo(Node);
                if (PropertyForm.ShowDialog() == DialogResult.OK)
                {
                    Node.CloneFrom(PropertyForm.CurrentNode);
                    // SelectedNode is the same node as CurrentNode checked above.
                    tvFavorite.SelectedNode.Nodes.Add(Node);
                }
            }

            SaveInfo();
            SetState();
        }

        private void tsbAddFolder_Click(object sender, EventArgs e)
        {
            if ((CurrentNode == null) || (!CurrentNode.CanAddChild))
            {
                return;
            }

            string Filename = Functions.GetFilePath();

            // Cancelling the picker, or choosing a path that is not an existing directory, adds
            // nothing and skips the save.
            if (string.IsNullOrEmpty(Filename) || !Directory.Exists(Filename))
            {
                return;
            }

            FolderNode Node = new FolderNode(Filename);
            Node.Title = Path.GetFileName(Filename);

            tvFavorite.SelectedNode.Nodes.Add(Node);
            // The node is loaded after it joins the tree, and a failed Load still keeps it. On the
            // next reload GetNode drops a folder that does not load.
            Node.Load();

            SaveInfo();
            SetState();
        }

        private void tsbAddFile_Click(object sender, EventArgs e)
        {
            if ((CurrentNode == null) || (!CurrentNode.CanAddChild))
            {
                return;
            }

            string Filename = Functions.GetOpenFilename();    

            if (string.IsNullOrEmpty(Filename) || !File.Exists(Filename))
            {
                return;
            }

            // The title defaults to the bare file name, so C:\docs\a.txt shows as a.txt.
            FileNode Node = new FileNode(Filename);
            Node.Title = Path.GetFileName(Filename);

            tvFavorite.SelectedNode.Nodes.Add(Node);

            SaveInfo();
            SetState();
        }

        private void tsbAddProject_Click(object sender, EventArgs e)
        {
            if ((CurrentNode == null) || (!CurrentNode.CanAddChild))
            {
                return;
            }

            // The dialog filter comes from resources so it can be localized.
            string DialogFilter = ResourceHelper.GetString("SProjectFilter");
            string Filename = Functions.GetOpenFilename(DialogFilter);

            if (string.IsNullOrEmpty(Filename) || !File.Exists(Filename))
            {
                return;
            }

            ProjectNode Node = new ProjectNode(Filename);
            Node.Title = Path.GetFileName(Filename);

            tvFavorite.SelectedNode.Nodes.Add(Node);
            // As with folders, the project's result from Load is ignored here.
            Node.Load();

            SaveInfo();
            SetState();
        }

        private void tsbAddURL_Click(object sender, EventArgs e)
        {
            if ((CurrentNode == null) || (!CurrentNode.CanAddChild))
            {
                return;
            }

            URLNode Node = new URLNode();
            using (FavoriteProperty PropertyForm = new FavoriteProperty())
            {
                PropertyForm.LoadInfo(Node);
                if (PropertyForm.ShowDialog() == DialogResult.OK)
                {
                    Node.CloneFrom(PropertyForm.CurrentNode);
                    tvFavorite.SelectedNode.Nodes.Add(Node);
                }
            }

            SaveInfo();
            SetState();
        }

        private void tsbAddCommand_Click(object sender, EventArgs e)
        {
            if ((CurrentNode == null) || (!CurrentNode.CanAddChild))
            {
                return;
            }

            // Commands use their own property form. The node gets the form's values only on OK.
            CommandNode Node = new CommandNode();
            using (CommandProperty PropertyForm = new CommandProperty())
            {
                PropertyForm.LoadInfo(Node);
                if (PropertyForm.ShowDialog() == DialogResult.OK)
                {
                    Node.CloneFrom(PropertyForm.CurrentNode);
                    tvFavorite.SelectedNode.Nodes.Add(Node);
                }
            }

            SaveInfo();
            SetState();
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            if (CurrentNode == null)
            {
                return;
            }

            // Nothing is removed unless the user confirms; the file is rewritten either way.
            string DeleteCommandText = ResourceHelper.GetString("SDeleteSelectedItemConfirm");
            if (MessageBox.Show(DeleteCommandText, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Remove also takes every descendant of the node.
                CurrentNode.Remove();
            }

            SaveInfo();
            SetState();
        }

        private void tsbProperty_Click(object sender, EventArgs e)
        {
            if (CurrentNode == null)
            {
                return;
            }

            // The file is rewritten only when the dialog returns OK.
            if (CurrentNode.ShowPropertyDialog() == DialogResult.OK)
            {
                SaveInfo();
                SetState();
            }
        }

        private void tsbImport_Click(object sender, EventArgs e)
        {
            // Only the favorites root is accepted, so imports always go into the favorites tree.
            if ((CurrentNode == null) || (CurrentNode.GetType().Name != "MyFavoriteNode"))
            {
                return;
            }

            string Filename = Functions.GetOpenFilename();

            if (string.IsNullOrEmpty(Filename) || !File.Exists(Filename))
            {
                return;
            }

            // Imported entries are appended after the existing children with no duplicate check.
            // Because the root is selected, SaveInfo then writes the favorites file.
            if (LoadInfo(CurrentNode, Filename))
            {
                SaveInfo();
            }

            SetState();
        }

        private void tsbExport_Click(object sender, EventArgs e)
        {
            // There is no selection check; the favorites tree is exported whatever is selected. An
            // existing target file keeps its root element name.
            string Filename = Functions.GetSaveFilename();

            if (string.IsNullOrEmpty(Filename))
            {
                return;
            }

            SaveInfo(FavoriteRootNode, Filename);

            SetState();
        }

        private void tsbLocate_Click(object sender, EventArgs e)
        {
            if (CurrentNode == null)
            {
                return;
            }

            //打开选中目录并选中文件
            switch (CurrentNode.GetType().Name)
            {
                case "FolderNode":
                case "FileNode":
                case "ProjectNode":
                    ProcessStartInfo ProcessInfo = new ProcessStartInfo("Explorer.exe");
                    // Explorer's /Select switch opens the containing folder with the item
                    // highlighted. For a Tag of C:\a\b.txt the arguments are "/Select,C:\a\b.txt".
                    ProcessInfo.Arguments = "/Select," + CurrentNode.Tag.ToString();

                    Process.Start(ProcessInfo);
                    break;
                default:
                    break;
            }
        }

        private void tsbOpen_Click(object sender, EventArgs e)
        {
            if (CurrentNode == null)
            {
                return;
            }

            // Reuses the double-click path with a click count of 2 at position 0,0, so Open
            // behaves exactly like a double-click on the selected node.
            tvFavorite_NodeMouseDoubleClick(tvFavorite, new TreeNodeMouseClickEventArgs(CurrentNode, MouseButtons.Left, 2, 0, 0));
        }

        private void tsbDefaultOpen_Click(object sender, EventArgs e)
        {
            if (CurrentNode == null)
            {
                return;
            }

            // Types not listed here do nothing. A file, project or link Tag is started through the
            // shell, which opens it with the program associated with it.
            switch (CurrentNode.GetType().Name)
            {
                case "MyFavoriteNode":
                case "GroupNode":
                    break;
                case "FolderNode":
                    //用Windows Explorer打开文件夹并打开文件
                    Process.Start("Explorer.exe", CurrentNode.Tag.ToString());
                    break;
                case "FileNode":
                    //打开文件
                    Process.Start(CurrentNode.Tag.ToString());
                    break;
                case "ProjectNode":
                    //打开文件
                    Process.Start(CurrentNode.Tag.ToString());
                    break;
                case "URLNode":
                case "BugLinkNode":
                    //打开URL
                    Process.Start(CurrentNode.Tag.ToString());

                    break;
                case "CommandNode":
                    //执行命令
                    (CurrentNode as CommandNode).Execute();
                    break;
                default:
                    break;
            }
        }

        private void cmsActions_Opening(object sender, CancelEventArgs e)
        {
            // The menu acts on the selected node, so states are recomputed from it each time the
            // menu opens.
            SetState();
        }

        private void tsmAddGroup_Click(object sender, EventArgs e)
        {
            // Each menu item forwards to its toolbar handler with null arguments; the handlers
            // never read sender or e.
            tsbAddGroup_Click(null, null);
        }

        private void tsmAddFolder_Click(object sender, EventArgs e)
        {
            tsbAddFolder_Click(null, null);
        }

        private void tsmAddFile_Click(object sender, EventArgs e)
        {
            tsbAddFile_Click(null, null);
        }

        private void tsmAddProject_Click(object sender, EventArgs e)
        {
            tsbAddProject_Click(null, null);
        }

        private void tsmAddURL_Click(object sender, EventArgs e)
        {
            tsbAddURL_Click(null, null);
        }

        private void tsmAddCommand_Click(object sender, EventArgs e)
        {
            tsbAddCommand_Click(null, null);
        }

        private void tsmDelete_Click(object sender, EventArgs e)
        {
            tsbDelete_Click(null, null);
        }

        private void tsmProperty_Click(object sender, EventArgs e)
        {
            tsbProperty_Click(null, null);
        }

        private void tsmImport_Click(object sender, EventArgs e)
        {
            tsbImport_Click(null, null);
        }

        private void tsmExport_Click(object sender, EventArgs e)
        {
            tsbExport_Click(null, null);
        }

        private void tsmLocate_Click(object sender, EventArgs e)
        {
            tsbLocate_Click(null, null);
        }

        private void tsmOpen_Click(object sender, EventArgs e)
        {
            tsbOpen_Click(null, null);
        }

        private void tsmDefaultOpen_Click(object sender, EventArgs e)
        {
            tsbDefaultOpen_Click(null, null);
        }

        /// <summary>
        /// Runs command nodes itself and passes every other double-click to subscribers of
        /// NodeMouseDoubleClick.
        /// </summary>
        private void tvFavorite_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //对内部节点进行处理
            if (e.Node is CommandNode)
            {
                // Default Open acts on CurrentNode, not e.Node; on the tsbOpen path both are the
                // selected node.
                tsbDefaultOpen_Click(sender, null);
                return;
            }

            //调用外部事件处理
            if (NodeMouseDoubleClick != null)
            {
                // Subscribers receive this control as sender and the original arguments.
                NodeMouseDoubleClick(this, e);
            }
        }
        #endregion

        #region 公共事件

        /// <summary>
        /// Raised for double-clicks and for Open on every node type except commands; nothing is
        /// opened if no handler is attached.
        /// </summary>
        public event TreeNodeMouseClickEventHandler NodeMouseDoubleClick;

        #endregion
    }
}
