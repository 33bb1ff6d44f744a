/*
 * Shows solutions, projects and their code files as a tree and offers a toolbar that acts on the
 * selected node. OpenProject is the entry point. AddProject picks a Solution or Project subclass
 * from the file type and loads it, then AddNode builds a project node and nests each code file
 * under it through AddTreeNode, which reuses folder nodes that already exist. Every node's Tag
 * holds a full path, and the toolbar handlers read it through GetSelectPath to open, copy, show
 * properties or locate the item. Shell icons are cached in an image list keyed by extension.
 * Double-clicks, and the open button, are raised to the host through NodeMouseDoubleClick.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;

using iNotepad.Common;
using iNotepad.FindReplace;

namespace iNotepad.Project
{
    /// <summary>
    /// ProjectView
    /// </summary>
    public class ProjectView : UserControl
    {
        /// <summary>
        /// Owns the image list, so disposing this container in Dispose also releases the cached
        /// icons.
        /// </summary>
        private IContainer components;
        private ToolStripButton tsbDefaultOpen;
        /// <summary>
        /// Each node's Tag is the full file or folder path that the toolbar actions act on.
        /// </summary>
        private TreeView tvProject;
        private ToolStripButton tsbCopyFilename;
        private ToolStrip tsAction;
        private ToolStripButton tsbLocate;
        private ToolStripButton tsbOpenInEditor;
        private ToolStripButton tsbProperty;
        private ToolStripSeparator tssBlank0;
        private ToolStripSeparator tssBlank1;
        private ToolStripButton tsbFindInTree;
        /// <summary>
        /// Keys are lower-case file extensions added by GetImageIndex, plus the "." folder image
        /// added by LoadResource.
        /// </summary>
        private ImageList ilIcons;
        private ToolStripButton tsbCloseProject;
        /// <summary>
        /// Hidden in InitializeComponent, though AfterSelect still toggles its Enabled state for
        /// .NET project files.
        /// </summary>
        private ToolStripButton tsbBuild;

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsbDefaultOpen = new System.Windows.Forms.ToolStripButton();
            this.tvProject = new System.Windows.Forms.TreeView();
            this.ilIcons = new System.Windows.Forms.ImageList(this.components);
            this.tsbCopyFilename = new System.Windows.Forms.ToolStripButton();
            this.tsAction = new System.Windows.Forms.ToolStrip();
            this.tsbOpenInEditor = new System.Windows.Forms.ToolStripButton();
            this.tsbCloseProject = new System.Windows.Forms.ToolStripButton();
            this.tssBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbProperty = new System.Windows.Forms.ToolStripButton();
            this.tssBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbLocate = new System.Windows.Forms.ToolStripButton();
            this.tsbFindInTree = new System.Windows.Forms.ToolStripButton();
            this.tsbBuild = new System.Windows.Forms.ToolStripButton();
            this.tsAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsbDefaultOpen
            // 
            this.tsbDefaultOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDefaultOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDefaultOpen.Name = "tsbDefaultOpen";
            this.tsbDefaultOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbDefaultOpen.Text = "Open by Default Application";
            this.tsbDefaultOpen.Click += new System.EventHandler(this.tsbDefaultOpen_Click);
            // 
            // tvProject
            // 
            this.tvProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvProject.HideSelection = false;
            this.tvProject.ImageIndex = 0;
            this.tvProject.ImageList = this.ilIcons;
            this.tvProject.Location = new System.Drawing.Point(0, 25);
            this.tvProject.Name = "tvProject";
            this.tvProject.SelectedImageIndex = 0;
            this.tvProject.Size = new System.Drawing.Size(285, 202);
            this.tvProject.TabIndex = 3;
            this.tvProject.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvProject_NodeMouseDoubleClick);
            this.tvProject.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvProject_AfterSelect);
            // 
            // ilIcons
            // 
            this.ilIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.ilIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tsbCopyFilename
            // 
            this.tsbCopyFilename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopyFilename.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopyFilename.Name = "tsbCopyFilename";
            this.tsbCopyFilename.Size = new System.Drawing.Size(23, 22);
            this.tsbCopyFilename.Text = "Copy Filename";
            this.tsbCopyFilename.Click += new System.EventHandler(this.tsbCopyFilename_Click);
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpenInEditor,
            this.tsbCloseProject,
            this.tsbCopyFilename,
            this.tssBlank0,
            this.tsbDefaultOpen,
            this.tsbLocate,
            this.tsbProperty,
            this.tsbBuild,
            this.tssBlank1,
            this.tsbFindInTree});
            this.tsAction.Location = new System.Drawing.Point(0, 0);
            this.tsAction.Name = "tsAction";
            this.tsAction.Size = new System.Drawing.Size(285, 25);
            this.tsAction.TabIndex = 2;
            // 
            // tsbOpenInEditor
            // 
            this.tsbOpenInEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpenInEditor.Name = "tsbOpenInEditor";
            this.tsbOpenInEditor.Size = new System.Drawing.Size(23, 22);
            this.tsbOpenInEditor.Click += new System.EventHandler(this.tsbOpenInEditor_Click);
            // 
            // tsbCloseProject
            // 
            this.tsbCloseProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCloseProject.Name = "tsbCloseProject";
            this.tsbCloseProject.Size = new System.Drawing.Size(23, 22);
            this.tsbCloseProject.Click += new System.EventHandler(this.tsbCloseProject_Click);
            // 
            // tssBlank0
            // 
            this.tssBlank0.Name = "tssBlank0";
            this.tssBlank0.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbProperty
            // 
            this.tsbProperty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbProperty.Name = "tsbProperty";
            this.tsbProperty.Size = new System.Drawing.Size(23, 22);
            this.tsbProperty.Click += new System.EventHandler(this.tsbProperty_Click);
            // 
            // tssBlank1
            // 
            this.tssBlank1.Name = "tssBlank1";
            this.tssBlank1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbLocate
            // 
            this.tsbLocate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLocate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLocate.Name = "tsbLocate";
            this.tsbLocate.Size = new System.Drawing.Size(23, 22);
            this.tsbLocate.Text = "Locate the Path";
            this.tsbLocate.Click += new System.EventHandler(this.tsbLocate_Click);
            // 
            // tsbFindInTree
            // 
            this.tsbFindInTree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFindInTree.Name = "tsbFindInTree";
            this.tsbFindInTree.Size = new System.Drawing.Size(23, 22);
            this.tsbFindInTree.Click += new System.EventHandler(this.tsbFindInProject_Click);
            // 
            // tsbBuild
            // 
            this.tsbBuild.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBuild.Name = "tsbBuild";
            this.tsbBuild.Size = new System.Drawing.Size(23, 22);
            this.tsbBuild.Visible = false;
            this.tsbBuild.Click += new System.EventHandler(this.tsbBuild_Click);
            // 
            // ProjectView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvProject);
            this.Controls.Add(this.tsAction);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ProjectView";
            this.Size = new System.Drawing.Size(285, 227);
            this.Load += new System.EventHandler(this.ProjectView_Load);
            this.tsAction.ResumeLayout(false);
            this.tsAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ProjectView()
        {
            // Only builds the controls and wires events; images and tooltips are assigned later by
            // the Load handler through LoadResource.
            this.InitializeComponent();
        }

        #region Private Method

        /// <summary>
        /// Runs from the Load event and sets each toolbar button's image and localized tooltip from
        /// ResourceHelper.
        /// </summary>
        private void LoadResource()
        {
            this.tsbOpenInEditor.Image = ResourceHelper.LoadBitmap("Open");
            this.tsbCloseProject.Image = ResourceHelper.LoadBitmap("CloseIcon");
            this.tsbDefaultOpen.Image = ResourceHelper.LoadBitmap("DefaultOpen");
            this.tsbCopyFilename.Image = ResourceHelper.LoadBitmap("CopyFilename");
            this.tsbProperty.Image = ResourceHelper.LoadBitmap("Property");
            this.tsbLocate.Image = ResourceHelper.LoadBitmap("Locate");
            this.tsbBuild.Image = ResourceHelper.LoadBitmap("Build");
            this.tsbFindInTree.Image = ResourceHelper.LoadBitmap("FindInTree");

            this.tsbOpenInEditor.ToolTipText = ResourceHelper.GetString("FOpenTooltip");
            this.tsbCloseProject.ToolTipText = ResourceHelper.GetString("FCloseProjectTooltip");
            this.tsbDefaultOpen.ToolTipText = ResourceHelper.GetString("FDefaultOpenTooltip");
            this.tsbCopyFilename.ToolTipText = ResourceHelper.GetString("FCopyFilenameTooltip");
            this.tsbProperty.ToolTipText = ResourceHelper.GetString("FPropertyTooltip");
            this.tsbLocate.ToolTipText = ResourceHelper.GetString("FLocateTooltip");
            this.tsbBuild.ToolTipText = ResourceHelper.GetString("FBuildTooltip");
            this.tsbFindInTree.ToolTipText = ResourceHelper.GetString("FFindInProjectsTooltip");

            // The image list starts empty, so if no icon has been cached before this runs, the
            // folder image lands at index 0. That index is the tree's default image and
            // GetImageIndex's fallback, which covers folder nodes and files without an icon.
            this.ilIcons.Images.Add(".", ResourceHelper.LoadBitmap("AddFolder"));
        }

        /// <summary>
        /// Open Project(*.sln, *.vcproj, *.csproj, *.vbproj, *.sln)
        /// </summary>
        /// <param name="Filename">Must be Project file</param>
        public void OpenProject(string Filename)
        {
            // Null, empty or nonexistent paths are ignored silently. The trimmed path is added
            // with a null parent, so the project becomes a root node.
            if (string.IsNullOrEmpty(Filename)) { return; }
            string _Filename = Filename.Trim();
            if (!File.Exists(_Filename)) { return; }

            //Open
            this.AddProject(null, _Filename);
        }

        /// <summary>
        /// Add Projects(*.sln, *.vcproj, *.csproj, *.vbproj, *.sln)
        /// </summary>
        /// <param name="ParentNode">if Null, then set in Root</param>
        /// <param name="FilePath">FilePath</param>
        private void AddProjects(TreeNode ParentNode, string FilePath)
        {
            // A missing or empty path adds nothing, so a bad folder never leaves a partial node
            // behind.
            if (string.IsNullOrEmpty(FilePath)) { return; }
            string _FilePath = FilePath.Trim();
            if (!Directory.Exists(_FilePath)) { return; }

            //Load
            TreeNode _Folders = new TreeNode();
            // For a folder path such as C:\src\app, the node text is "app".
            _Folders.Text = Path.GetFileName(_FilePath);
            _Folders.Tag = _FilePath;
            if (ParentNode == null)
            {
                this.tvProject.Nodes.Add(_Folders);
            }
            else
            {
                ParentNode.Nodes.Add(_Folders);
            }

            //Sub Folders
            foreach (string _SubFolders in Directory.GetDirectories(_FilePath))
            {
                // Recurses depth-first, so every subfolder's whole subtree is added before this
                // folder's own project files. Folders with no project files still get a node.
                this.AddProjects(_Folders, _SubFolders);

                //安全事件處理
                Application.DoEvents();
            }

            //Project File
            foreach (string _SubFile in Directory.GetFiles(_FilePath))
            {
                // Only files recognized as project or solution files become nodes; other files in
                // the folder are skipped.
                if (Project.IsProjectFile(_SubFile))
                {
                    this.AddProject(_Folders, _SubFile);
                }

                //安全事件處理
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Add Project
        /// </summary>
        /// <param name="ParentNode">if Null, then set in Root</param>
        /// <param name="Filename">Must be Project File</param>
        private void AddProject(TreeNode ParentNode, string Filename)
        {
            if (string.IsNullOrEmpty(Filename)) { return; }
            string _Filename = Filename.Trim();
            if (!File.Exists(_Filename)) { return; }

            //Type
            Solution _Solution = null;
            Project _Project = null;

            // Solutions and projects go into separate variables. A type not listed here leaves
            // both null, and the final AddNode call then returns at once, so nothing is added.
            switch (Project.GetProjectType(_Filename))
            {
                case ProjectType.VC60Solution:
                    _Solution = new VC60Solution();
                    _Solution.Filename = _Filename;
                    break;
                case ProjectType.VB60Solution:
                    _Solution = new VB60Solution();
                    _Solution.Filename = _Filename;
                    break;
                case ProjectType.NetSolution70:
                case ProjectType.NetSolution71:
                case ProjectType.NetSolution80:
                    _Solution = new NetSolution();
                    _Solution.Filename = _Filename;
                    break;
                case ProjectType.VC:
                    _Project = new VCProject();
                    _Project.Filename = _Filename;
                    break;
                case ProjectType.VCNet:
                    _Project = new VCNetProject();
                    _Project.Filename = _Filename;
                    break;
                case ProjectType.CSharp70:
                    _Project = new CSharp70Project();
                    _Project.Filename = _Filename;
                    break;
                case ProjectType.CSharp71:
                    _Project = new CSharp71Project();
                    _Project.Filename = _Filename;
                    break;
                case ProjectType.CSharp80:
                    _Project = new CSharp80Project();
                    _Project.Filename = _Filename;
                    break;
                case ProjectType.VB60:
                    _Project = new VB60Project();
                    _Project.Filename = _Filename;
                    break;
                case ProjectType.VB70:
                    _Project = new VB70Project();
                    _Project.Filename = _Filename;
                    break;
                case ProjectType.VB71:
                    _Project = new VB71Project();
                    _Project.Filename = _Filename;
                    break;
                case ProjectType.VB80:
                    _Project = new VB80Project();
                    _Project.Filename = _Filename;
                    break;
                case ProjectType.Folder:
                    _Project = new FolderProject();
                    _Project.Filename = _Filename;
                    break;
            }

            //Loading
            if (_Solution != null)
            {
                // The solution node is added only if Load succeeds; a failed load adds nothing,
                // not even an empty node.
                if (_Solution.Load())
                {
                    TreeNode _Root = new TreeNode();
                    _Root.Text = _Solution.Title;
                    // The Tag is the solution's own path, so the locate, copy and open actions act
                    // on the .sln file itself.
                    _Root.Tag = _Solution.Filename;
                    if (ParentNode == null)
                    {
                        this.tvProject.Nodes.Add(_Root);
                    }
                    else
                    {
                        ParentNode.Nodes.Add(_Root);
                    }
                    // Each child project is loaded and checked separately in AddNode, so one bad
                    // project is skipped without dropping the rest.
                    foreach (Project _SubProject in _Solution.Projects)
                    {
                        this.AddNode(_Root, _SubProject);
                    }
                }
            }
            else
            {
                //Else Project
                this.AddNode(ParentNode, _Project);
            }
        }

        /// <summary>
        /// Add Nodes
        /// </summary>
        /// <param name="ParentNode">if Null, then set in Root</param>
        private void AddNode(TreeNode ParentNode, Project ProjectInfo)
        {
            // Null input, anything that is not a project, and projects whose Load fails are all
            // skipped without adding a node.
            if (ProjectInfo == null) { return; }
            if (!ProjectInfo.IsProject) { return; }

            //Loading
            if (ProjectInfo.Load())
            {
                TreeNode _Project = new TreeNode();
                _Project.Text = ProjectInfo.Title;
                _Project.Tag = ProjectInfo.Filename;
                // The project node gets the shell icon of its project file, for example the icon
                // for its .csproj extension.
                _Project.ImageIndex = this.GetImageIndex(ProjectInfo.Filename);
                _Project.SelectedImageIndex = _Project.ImageIndex;

                //Project
                if (ParentNode == null)
                {
                    this.tvProject.Nodes.Add(_Project);
                }
                else
                {
                    ParentNode.Nodes.Add(_Project);
                }

                //Codes
                foreach (string _Code in ProjectInfo.CodeFiles)
                {
                    // Code file paths are split on backslashes, so "Forms\Main.cs" becomes
                    // ["Forms", "Main.cs"]. This gives a "Forms" folder node holding a "Main.cs"
                    // leaf.
                    string[] _Codes = _Code.Split('\\');
                    TreeNode _CodeNode = this.AddTreeNode(_Project, _Codes);
                    // Only the returned leaf gets a file icon. Intermediate folder nodes keep the
                    // tree's default image.
                    if ((_CodeNode != null) && (_CodeNode.Tag != null))
                    {
                        _CodeNode.ImageIndex = GetImageIndex(_CodeNode.Tag.ToString());
                        _CodeNode.SelectedImageIndex = _CodeNode.ImageIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Add Tree Node\
        /// </summary>
        /// <param name="node">Parent Node</param>
        /// <param name="secs">Sub Strings</param>
        /// <returns>TreeNode</returns>
        private TreeNode AddTreeNode(TreeNode node, string[] secs)
        {
            // The parent's Tag is the base path, so a parent without a Tag cannot anchor relative
            // paths and null is returned.
            if ((node == null) || (node.Tag == null)) { return null; }

            TreeNode _node = node;
            // Code file paths are taken as relative to the project file's folder, or to the
            // folder itself for a folder project.
            string _path = Directory.Exists(node.Tag.ToString()) ? node.Tag.ToString() : Path.GetDirectoryName(node.Tag.ToString());
            // Example: a project Tag of C:\app\app.csproj with ["Forms", "Main.cs"] gives the base
            // C:\app. The loop then tags the "Forms" node C:\app\Forms and the leaf
            // C:\app\Forms\Main.cs. An empty array returns the parent itself.
            foreach (string _cur in secs)
            {
                _path += "\\" + _cur;
                // Nodes are keyed by segment name, so two files in the same folder share one
                // folder node. A node that already exists keeps its first Tag.
                if (!_node.Nodes.ContainsKey(_cur))
                {
                    TreeNode _child = _node.Nodes.Add(_cur, _cur);
                    _child.Tag = _path;
                }
                _node = _node.Nodes[_cur];
            }
            return _node;
        }

        /// <summary>
        /// Get Select File Path
        /// </summary>
        /// <returns></returns>
        private string GetSelectPath()
        {
            // Callers treat the empty string as "nothing to act on" and do nothing.
            if ((this.tvProject.SelectedNode == null) || (this.tvProject.SelectedNode.Tag == null))
            {
                return string.Empty;
            }
            return this.tvProject.SelectedNode.Tag.ToString().Trim();
        }

        /// <summary>
        /// Get Image Index from Image List
        /// </summary>
        /// <param name="Filename"></param>
        /// <returns></returns>
        private int GetImageIndex(string Filename)
        {
            int _result = 0;

            // Directories fail the File.Exists check and fall back to index 0.
            if (string.IsNullOrEmpty(Filename)) { return _result; }
            if (!File.Exists(Filename.Trim())) { return _result; }

            try
            {
                string _Ext = Path.GetExtension(Filename.Trim()).ToLower();
                // The cache key is the lower-cased extension, so ".CS" and ".cs" share one icon
                // and the shell is asked once per extension. It is asked again only when no icon
                // came back.
                if (!this.ilIcons.Images.ContainsKey(_Ext))
                {
                    Icon _Icon = ShellIcon.GetSmallIcon(Filename.Trim());
                    if (_Icon != null)
                    {
                        this.ilIcons.Images.Add(_Ext, _Icon);
                    }
                }
                // If the shell gave no icon and the extension is not cached, IndexOfKey returns
                // -1.
                return this.ilIcons.Images.IndexOfKey(_Ext);
            }
            catch { }

            // Reached when the shell lookup throws; the exception is swallowed and the default
            // index 0 is used.
            return _result;
        }

        #endregion

        #region Event Handlers

        private void ProjectView_Load(object sender, EventArgs e)
        {
            this.LoadResource();
        }

        private void tsbOpenInEditor_Click(object sender, EventArgs e)
        {
            // Reuses the double-click path with a synthetic left-button event, so the host handles
            // the open exactly as it handles a real double-click.
            if (this.tvProject.SelectedNode == null) { return; }

            //Open
            this.tvProject_NodeMouseDoubleClick(this.tvProject, new TreeNodeMouseClickEventArgs(this.tvProject.SelectedNode, MouseButtons.Left, 0, 0, 0));
        }

        private void tsbCloseProject_Click(object sender, EventArgs e)
        {
            // Removing the node drops its whole subtree. AfterSelect enables this button only for
            // root nodes.
            if (this.tvProject.SelectedNode == null) { return; }

            //Close
            this.tvProject.SelectedNode.Remove();
        }

        private void tsbDefaultOpen_Click(object sender, EventArgs e)
        {
            string _FilePath = this.GetSelectPath();
            if (!string.IsNullOrEmpty(_FilePath))
            {
                // An existing file is opened by the shell with its associated application.
                // Anything else, such as a folder path, is passed to Explorer to open.
                if (File.Exists(_FilePath))
                {
                    Process.Start(_FilePath);
                }
                else
                {
                    Process.Start("Explorer.exe", _FilePath);
                }
            }
        }

        private void tsbCopyFilename_Click(object sender, EventArgs e)
        {
            string _FilePath = this.GetSelectPath();
            if (!string.IsNullOrEmpty(_FilePath))
            {
                // Copies the full path held in the Tag, not the node's display text.
                Clipboard.SetText(_FilePath);
            }
        }

        private void tsbProperty_Click(object sender, EventArgs e)
        {
            string _FilePath = this.GetSelectPath();
            if (!string.IsNullOrEmpty(_FilePath))
            {
                // Passes this control's window handle along with the path.
                Functions.ShowProperty(this.Handle, _FilePath);
            }
        }

        private void tsbLocate_Click(object sender, EventArgs e)
        {
            string _FilePath = this.GetSelectPath();
            if (!string.IsNullOrEmpty(_FilePath))
            {
                // The /Select switch makes Explorer open the parent folder with the item
                // highlighted. The path is quoted so that paths with spaces stay one argument.
                Process.Start("Explorer.exe", "/Select,\"" + _FilePath + "\"");
            }
        }

        private void tsbBuild_Click(object sender, EventArgs e)
        {

        }

        private void tsbFindInProject_Click(object sender, EventArgs e)
        {
            if (this.tvProject.SelectedNode == null) { return; }

            //Find
            FindInTree.ShowSingleInstance(this.FindForm(), this.tvProject.SelectedNode);
        }

        private void tvProject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string _FilePath = this.GetSelectPath();
            // Close is allowed only for top-level nodes, so a project inside a solution cannot be
            // closed on its own.
            this.tsbCloseProject.Enabled = e.Node.Parent == null;
            this.tsbBuild.Enabled = Project.IsDotNetProjectFile(_FilePath);
        }

        private void tvProject_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // With no subscriber, a double-click, and so the open-in-editor button, does nothing.
            if (this.NodeMouseDoubleClick != null)
            {
                this.NodeMouseDoubleClick(this.tvProject, e);
            }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Node Double
        /// </summary>
        public event TreeNodeMouseClickEventHandler NodeMouseDoubleClick;

        #endregion
    }
}
