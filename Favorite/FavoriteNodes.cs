/*
 * Defines the node types of a favorites tree: a base node that holds a title, a memo, permission
 * to add children and a validation message, with subclasses for groups, folders, files, projects
 * or solutions, URLs, commands and bug entries. FolderNode.Load and ProjectNode.Load build their
 * own subtrees, from the disk or from a project reader. Most typed nodes put their target path or
 * URL in Tag. A caller checks IsOK and, when it is false, reads StatusMessage for the reason.
 * Command holds an external program launch whose file name, arguments and working directory are
 * filled in from a document's file name when it runs.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using iNotepad.Common;
using iNotepad.Resource;
using iNotepad.Project;

namespace iNotepad.Favorite
{
    #region class FavoriteNode
    /// <summary>
    /// Base for every node in the tree. The TreeNode Text follows Title, and the subclasses put the
    /// node's target in Tag. IsOK and StatusMessage form the validation pair that each subclass
    /// extends by calling the base check first.
    /// </summary>
    internal class FavoriteNode : TreeNode
    {
        private string title;
        private string memo;
        private bool canAddChild;
        /// <summary>
        /// Holds the reason for the last failed IsOK. It is never cleared when a later check
        /// passes, so it only has meaning right after IsOK returns false.
        /// </summary>
        private string statusMessage;
        /// <summary>
        /// The fields are set directly rather than through Title, so a subclass override of Title,
        /// as in CommandNode, is not called before that subclass's own fields exist.
        /// </summary>
        public FavoriteNode()
        {
            title = "";
            memo = "";
            canAddChild = false;
            statusMessage = "";
            // Index into the owning TreeView's image list. Each subclass here overwrites it with
            // its own index, from 0 to 10.
            this.ImageIndex = 0;
            this.SelectedImageIndex = 0;
        }
        public virtual string Title
        {
            get { return title; }
            set 
            { 
                // Setting Text here keeps the label shown in the tree in step with the title.
                title = value;
                this.Text = value;
            }
        }
        public string Memo
        {
            get { return memo; }
            set { memo = value; }
        }
        public bool CanAddChild
        {
            get { return canAddChild; }
            set { canAddChild = value; }
        }
        public virtual bool IsOK
        {
            get 
            {
                // A whitespace-only title such as "  " is blank after Trim, so it fails the same
                // way as an empty one.
                if (Title.Trim().Length <= 0)
                    statusMessage = ResourceHelper.GetString("SNeedInputTitle");
                return Title.Trim().Length > 0; 
            }
        }
        public string StatusMessage
        {
            get { return statusMessage; }
            set { statusMessage = value; }
        }
        /// <summary>
        /// Copies the shared fields, with Tag assigned by reference, and goes through the Title
        /// setter so Text is updated too. Subclass overrides cast Source to their own type, so
        /// Source must be the same node type as this one.
        /// </summary>
        public virtual void CloneFrom(FavoriteNode Source)
        {
            this.Title = Source.Title;
            this.Memo = Source.Memo;
            this.CanAddChild = Source.CanAddChild;
            this.Tag = Source.Tag;
        }
        public virtual DialogResult ShowPropertyDialog()
        {
            // The dialog is shown modally, and the using block disposes it once ShowDialog returns
            // the result to the caller.
            using (FavoriteProperty PropertyDialog = new FavoriteProperty())
            {
                PropertyDialog.LoadInfo(this);
                PropertyDialog.CurrentNode = this;
                return PropertyDialog.ShowDialog();
            }
        }
    }
    #endregion

    #region class MyFavoriteNode
    /// <summary>
    /// Top-level node with a localized title that accepts children.
    /// </summary>
    internal class MyFavoriteNode : FavoriteNode
    {
        public MyFavoriteNode()
        {
            this.Title = ResourceHelper.GetString("SMyFavorite");
            this.CanAddChild = true;
            this.ImageIndex = 1;
            this.SelectedImageIndex = 1;
        }
    }
    #endregion

    #region class GroupNode
    /// <summary>
    /// Container node whose title the user sets; it accepts children.
    /// </summary>
    internal class GroupNode : FavoriteNode
    {
        public GroupNode()
        {
            this.CanAddChild = true;
            this.ImageIndex = 2;
            this.SelectedImageIndex = 2;
        }
    }
    #endregion

    #region class FolderNode
    internal class FolderNode : FavoriteNode
    {
        private string filePath;
        private bool addSubDirectory;
        public FolderNode()
        {
            filePath = "";
            this.ImageIndex = 3;
            this.SelectedImageIndex = 3;
        }
        /// <summary>
        /// FilePath is assigned first so that Title, Tag and the stored path all come from the
        /// directory. If the path is not an existing directory, the setter ignores it and those
        /// values stay unset.
        /// </summary>
        public FolderNode(string SourceFilePath)
        {
            this.FilePath = SourceFilePath;
            this.CanAddChild = true;
            this.ImageIndex = 3;
            this.SelectedImageIndex = 3;
        }
        public string FilePath
        {
            get { return filePath; }
            set 
            {
                // Only an existing directory is accepted. Any other value, null and empty
                // included, is dropped and the old path is kept. For "C:\src\lib " the trimmed
                // path gives the Title "lib".
                if (!string.IsNullOrEmpty(value) && System.IO.Directory.Exists(value.Trim()))
                {
                    this.Title = Path.GetFileName(value.Trim());
                    filePath = value.Trim();
                    this.Tag = value.Trim();
                }
            }
        }
        public bool AddSubDirectory
        {
            get { return addSubDirectory; }
            set { addSubDirectory = value; }
        }
        public override bool IsOK
        {
            get 
            {
                if (!base.IsOK)
                return false;

                // Because the setter already rejects missing directories, the not-exists message
                // can only appear when FilePath is still empty or when the folder was removed
                // after it was set.
                if (this.FilePath.Trim().Length <= 0)
                    this.StatusMessage = ResourceHelper.GetString("SNeedInputFilePath");
                else if (!Directory.Exists(this.FilePath))
                    this.StatusMessage = ResourceHelper.GetString("SFilePathNotExists");
                return Directory.Exists(this.FilePath);
            }
        }
        /// <summary>
        /// Source must be a FolderNode. For any other type the as cast yields null, and reading
        /// FilePath then throws.
        /// </summary>
        public override void CloneFrom(FavoriteNode Source)
        {
            base.CloneFrom(Source);
            this.FilePath = (Source as FolderNode).FilePath;
            this.AddSubDirectory = (Source as FolderNode).AddSubDirectory;
        }
        /// <summary>
        /// Builds the subtree depth first: each subdirectory becomes a FolderNode that is loaded
        /// recursively before it is added, and then each file becomes a FileNode. The first child
        /// that fails stops the walk with false, and nodes added before it remain. Nodes is never
        /// cleared, so loading again adds every child a second time.
        /// </summary>
        public bool Load()
        {
            if (string.IsNullOrEmpty(this.FilePath) || !Directory.Exists(this.FilePath))
                return false;
            FolderNode Folder;
            FileNode File;
            foreach (string SubDir in Directory.GetDirectories(this.FilePath))
            {
                Folder = new FolderNode(SubDir);
                // IsOK is checked before the recursive Load, so a subfolder's title and path are
                // valid before its own children are read.
                if (!Folder.IsOK || !Folder.Load())
                    return false;
                this.Nodes.Add(Folder);
            }

            foreach (string SubFile in Directory.GetFiles(this.FilePath))
            {
                File = new FileNode(SubFile);
                if (!File.IsOK)
                    return false;
                this.Nodes.Add(File);
            }

            return true;
        }
    }
    #endregion

    #region class FileNode
    /// <summary>
    /// Leaf node for a single file on disk, with the path kept in Filename and Tag.
    /// </summary>
    internal class FileNode : FavoriteNode
    {
        private string filename;
        public FileNode()
        {
            filename = "";

            this.ImageIndex = 4;
            this.SelectedImageIndex = 4;
        }
        public FileNode(string SourceFilename)
        {
            this.Filename = SourceFilename;

            this.ImageIndex = 4;
            this.SelectedImageIndex = 4;
        }
        public string Filename
        {
            get { return filename; }
            set 
            {
                // Only an existing file is accepted. Title is taken from the trimmed path, but
                // filename and Tag keep the value as given, surrounding spaces included.
                if (!string.IsNullOrEmpty(value) && System.IO.File.Exists(value.Trim()))
                {
                    this.Title = Path.GetFileName(value.Trim());
                    filename = value;
                    this.Tag = value;
                }
            }
        }
        public override bool IsOK
        {
            get
            {
                if (!base.IsOK)
                    return false;

                // The setter rejects missing files, so the not-exists message appears only for a
                // file deleted after it was set. An empty Filename gets the needs-input message.
                if (this.Filename.Trim().Length <= 0)
                    this.StatusMessage = ResourceHelper.GetString("SNeedInputFilename");
                else if (!File.Exists(this.Filename))
                    this.StatusMessage = ResourceHelper.GetString("SFilenameNotExists");
                return File.Exists(this.Filename);
            }
        }
        public override void CloneFrom(FavoriteNode Source)
        {
            base.CloneFrom(Source);
            this.Filename = (Source as FileNode).Filename;
        }
    }
    #endregion

    #region class ProjectNode
    /// <summary>
    /// Node for a solution or project file. Unlike FileNode, its Filename setter leaves Title
    /// alone, so Load or the caller must set the title.
    /// </summary>
    internal class ProjectNode : FavoriteNode
    {
        private string filename;
        public ProjectNode()
        {
            filename = "";

            this.ImageIndex = 5;
            this.SelectedImageIndex = 5;
        }
        public ProjectNode(string SourceFilename)
        {
            this.Filename = SourceFilename;

            this.ImageIndex = 5;
            this.SelectedImageIndex = 5;
        }
        public string Filename
        {
            get { return filename; }
            set
            {
                if (!string.IsNullOrEmpty(value) && System.IO.File.Exists(value.Trim()))
                {
                    filename = value;
                    this.Tag = value;
                }
            }
        }
        public override bool IsOK
        {
            get
            {
                if (!base.IsOK)
                    return false;

                if (this.Filename.Trim().Length <= 0)
                    this.StatusMessage = ResourceHelper.GetString("SNeedInputFilename");
                else if (!File.Exists(this.Filename))
                    this.StatusMessage = ResourceHelper.GetString("SFilenameNotExists");
                return File.Exists(this.Filename);
            }
        }
        public override void CloneFrom(FavoriteNode Source)
        {
            base.CloneFrom(Source);
            this.Filename = (Source as ProjectNode).Filename;
        }
        /// <summary>
        /// Picks a reader from the file's project type. Solution types fill SolutionInfo,
        /// single-project types fill ProjectInfo, and an unknown type returns false before the node
        /// is changed.
        /// </summary>
        public bool Load()
        {
            if (string.IsNullOrEmpty(this.Filename))
                return false;

            string SourceFilename = this.Filename.Trim();
            if (!System.IO.File.Exists(SourceFilename))
                return false;

            Solution SolutionInfo = null;
            Project.Project ProjectInfo = null;

            switch (Project.Project.GetProjectType(SourceFilename))
            {
                case ProjectType.VC60Solution:
                    SolutionInfo = new VC60Solution();
                    SolutionInfo.Filename = SourceFilename;
                    break;

                case ProjectType.VB60Solution:
                    SolutionInfo = new VB60Solution();
                    SolutionInfo.Filename = SourceFilename;
                    break;

                case ProjectType.NetSolution70:
                case ProjectType.NetSolution71:
                case ProjectType.NetSolution80:
                    SolutionInfo = new NetSolution();
                    SolutionInfo.Filename = SourceFilename;
                    break;

                case ProjectType.VC:
                    ProjectInfo = new VCProject();
                    ProjectInfo.Filename = SourceFilename;
                    break;

                case ProjectType.VCNet:
                    ProjectInfo = new VCNetProject();
                    ProjectInfo.Filename = SourceFilename;
                    break;

                case ProjectType.CSharp70:
                    ProjectInfo = new CSharp70Project();
                    ProjectInfo.Filename = SourceFilename;
                    break;

                case ProjectType.CSharp71:
                    ProjectInfo = new CSharp71Project();
                    ProjectInfo.Filename = SourceFilename;
                    break;

                case ProjectType.CSharp80:
                    ProjectInfo = new CSharp80Project();
                    ProjectInfo.Filename = SourceFilename;
                    break;

                case ProjectType.VB60:
                    ProjectInfo = new VB60Project();
                    ProjectInfo.Filename = SourceFilename;
                    break;

                case ProjectType.VB70:
                    ProjectInfo = new VB70Project();
                    ProjectInfo.Filename = SourceFilename;
                    break;

                case ProjectType.VB71:
                    ProjectInfo = new VB71Project();
                    ProjectInfo.Filename = SourceFilename;
                    break;

                case ProjectType.VB80:
                    ProjectInfo = new VB80Project();
                    ProjectInfo.Filename = SourceFilename;
                    break;

                default:
                    return false;
            }

            // Exactly one of SolutionInfo and ProjectInfo is non-null here, because the default
            // case has already returned. If a solution fails to load, the node is left as it was
            // and Load still returns true.
            if (SolutionInfo != null)
            {
                if (SolutionInfo.Load())
                {
                    this.Title = SolutionInfo.Title;
                    this.Text = Title;
                    this.Filename = SolutionInfo.Filename;
                    ProjectNode ProjectNode;
                    foreach (Project.Project Project in SolutionInfo.Projects)
                    {
                        // Each project in the solution becomes a child ProjectNode. The child is
                        // added to Nodes before AddNode fills it, and the result of AddNode is not
                        // checked, so a project that fails to load still shows up with no files.
                        ProjectNode = new ProjectNode();
                        ProjectNode.Title = Project.Title;
                        ProjectNode.Filename = Project.Filename;
                        this.Nodes.Add(ProjectNode);
                        this.AddNode(ProjectNode, Project);
                    }
                }
            }
            else
            {
                this.Title = ProjectInfo.Title;
                this.Text = Title;
                this.Filename = ProjectInfo.Filename;
                // A single project has its file nodes placed directly under this node.
                this.AddNode(this, ProjectInfo);
            }

            return true;
        }
        /// <summary>
        /// Loads the project and adds one FileNode for each file it lists under ParentNode. It
        /// returns false without adding anything when an argument is null, when the reader does not
        /// report IsProject, or when the load fails.
        /// </summary>
        private bool AddNode(FavoriteNode ParentNode, Project.Project ProjectInfo)
        {
            if (ParentNode == null || ProjectInfo == null || !ProjectInfo.IsProject)
                return false;

            if (!ProjectInfo.Load())
                return false;

            FileNode FileNode;
            foreach (string File in ProjectInfo.Files)
            {
                FileNode = new FileNode();
                // Title is set first. The Filename setter only takes effect if the file exists, so
                // a listed file that is missing on disk keeps this title but has an empty Filename
                // and no Tag.
                FileNode.Title = System.IO.Path.GetFileName(File);
                FileNode.Filename = File;
                ParentNode.Nodes.Add(FileNode);
            }

            return true;
        }
    }
    #endregion

    #region class URLNode
    /// <summary>
    /// Node holding a web address. The URL setter only rejects null and empty values; it does not
    /// check the format.
    /// </summary>
    internal class URLNode : FavoriteNode
    {
        private string url;
        public URLNode()
        {
            url = "";
            
            this.ImageIndex = 6;
            this.SelectedImageIndex = 6;
        }
        public string URL
        {
            get { return url; }
            set 
            {
                // Null or empty keeps the previous URL. A whitespace-only value is stored but then
                // fails IsOK because of the Trim there.
                if (!string.IsNullOrEmpty(value))
                {
                    url = value;
                    this.Tag = value;
                }
            }
        }
        public override bool IsOK
        {
            get
            {
                if (!base.IsOK)
                    return false;

                if (this.URL.Trim().Length <= 0)
                    this.StatusMessage = ResourceHelper.GetString("SNeedInputURL");
                return URL.Trim().Length > 0;
            }
        }
        public override void CloneFrom(FavoriteNode Source)
        {
            base.CloneFrom(Source);
            this.URL = (Source as URLNode).URL;
        }
    }
    #endregion

    #region class CommandNode
    /// <summary>
    /// Wraps a Command that the node owns. The Title override keeps Command.Title in step with the
    /// node's title.
    /// </summary>
    internal class CommandNode : FavoriteNode
    {
        private Command command;
        public CommandNode()
        {
            // The base constructor set the title field directly, so until Title is assigned the
            // node's title is empty while Command.Title holds the localized default name.
            command = new Command();

            this.ImageIndex = 7;
            this.SelectedImageIndex = 7;
        }
        public override string Title
        {
            get
            {
                return base.Title;
            }
            set
            {
                base.Title = value;
                command.Title = value;
            }
        }
        public Command Command
        {
            get { return command; }
            set 
            {
                // Stores a copy of the given command, so later changes to the caller's object do
                // not reach this node. The node's own Title is not updated from the copy.
                command = new Command();
                this.command.CloneFrom(value);
            }
        }
        public override bool IsOK
        {
            get
            {
                if (!base.IsOK)
                    return false;

                // The message is set only for an empty filename. A whitespace-only filename, or a
                // blank Command.Title set through the Command property, still fails Command.IsOK
                // but leaves StatusMessage as it was.
                if (this.Command.Filename.Length <= 0)
                    this.StatusMessage = ResourceHelper.GetString("SNeedInputFilename");
                return this.Command.IsOK;
            }
        }
        /// <summary>
        /// Source must be a CommandNode. Its fields are copied one by one into this node's existing
        /// Command, so the two nodes do not share a Command object.
        /// </summary>
        public override void CloneFrom(FavoriteNode Source)
        {
            base.CloneFrom(Source);
            this.Command.Title = (Source as CommandNode).Command.Title;
            this.Command.Filename = (Source as CommandNode).Command.Filename;
            this.Command.Arguments = (Source as CommandNode).Command.Arguments;
            this.Command.InitialDirectory = (Source as CommandNode).Command.InitialDirectory;
            this.Command.UseOutputWindow = (Source as CommandNode).Command.UseOutputWindow;
            this.Command.PromptForArguments = (Source as CommandNode).Command.PromptForArguments;
            this.Command.ShortcutKeys = (Source as CommandNode).Command.ShortcutKeys;
        }
        public override DialogResult ShowPropertyDialog()
        {
            using (CommandProperty PropertyDialog = new CommandProperty())
            {
                PropertyDialog.CurrentNode = this;
                PropertyDialog.LoadInfo(this);
                return PropertyDialog.ShowDialog();
            }
        }
        /// <summary>
        /// With no file name, CheckParameter replaces %p, %f, %n and %e with empty text.
        /// </summary>
        public void Execute()
        {
            this.Execute(string.Empty);
        }
        public void Execute(string Filename)
        {
            if (this.Command != null)
                this.Command.Execute(Filename);
        }
    }
    #endregion

    #region class Command
    /// <summary>
    /// Describes an external program to start. The file name, arguments and working directory may
    /// contain the tokens %w, %p, %f, %n and %e, which Execute fills in. UseOutputWindow,
    /// PromptForArguments and ShortcutKeys are only stored and copied here.
    /// </summary>
    internal class Command
    {
        private string title;
        private string filename;
        private string arguments;
        private string initialDirectory;
        private bool useOutputWindow;
        private bool promptForArguments;
        private Keys shortcutKey;
        /// <summary>
        /// Created on the first Execute and reused by later calls, with its StartInfo overwritten
        /// each time.
        /// </summary>
        private Process Runner;

        public Command()
        {
            this.title = ResourceHelper.GetString("SNewCommand");
            this.filename = "";
            this.arguments = "";
            this.initialDirectory = "";
            this.shortcutKey = Keys.None;
            Runner = null;
        }
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }
        public string Arguments
        {
            get { return arguments; }
            set { arguments = value; }
        }
        public string InitialDirectory
        {
            get { return initialDirectory; }
            set { initialDirectory = value; }
        }
        public bool UseOutputWindow
        {
            get { return useOutputWindow; }
            set { useOutputWindow = value; }
        }
        public bool PromptForArguments
        {
            get { return promptForArguments; }
            set { promptForArguments = value; }
        }
        public Keys ShortcutKeys
        {
            get { return shortcutKey; }
            set { shortcutKey = value; }
        }
        /// <summary>
        /// Requires a non-blank title and file name. Whether the file exists is not checked, since
        /// the name may still contain tokens such as %w.
        /// </summary>
        public bool IsOK
        {
            get
            {
                return this.Title.Trim().Length > 0 && this.Filename.Trim().Length > 0;
            }
        }
        public void CloneFrom(Command Source)
        {
            this.Title = Source.Title;
            this.Filename = Source.Filename;
            this.Arguments = Source.Arguments;
            this.InitialDirectory = Source.InitialDirectory;
            this.UseOutputWindow = Source.UseOutputWindow;
            this.PromptForArguments = Source.PromptForArguments;
            this.ShortcutKeys = Source.ShortcutKeys;
        }
        public override string ToString()
        {
            return this.title;
        }
        /// <summary>
        /// Returns false without starting anything when IsOK fails. Otherwise it resolves the three
        /// fields through CheckParameter and starts the process. Any exception, such as a program
        /// that cannot be found, is written to the log and reported as false instead of being
        /// thrown.
        /// </summary>
        public bool Execute(string Filename)
        {
            bool Result = false;
            if (!this.IsOK)
                return Result;
            try
            {
                if (Runner == null)
                    Runner = new Process();

                Runner.StartInfo.FileName = this.CheckParameter(this.Filename, Filename);
                Runner.StartInfo.Arguments = this.CheckParameter(this.Arguments, Filename);
                Runner.StartInfo.WorkingDirectory = this.CheckParameter(this.InitialDirectory, Filename);
                Runner.Start();
                Result = true;
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(ex.Message);
            }
            return Result;
        }
        /// <summary>
        /// %w is replaced in every case with the folder of the running executable. The file tokens
        /// depend on SourceFilename: existing file, non-empty name, or nothing. The tokens are
        /// matched as exact, case-sensitive text.
        /// </summary>
        private string CheckParameter(string Parameter, string SourceFilename)
        {
            // An unset Arguments or InitialDirectory comes back as "", which leaves the process
            // with no arguments or no working directory.
            if (string.IsNullOrEmpty(Parameter))
                return "";

            string Result = Parameter.Replace("%w", System.IO.Path.GetDirectoryName(Application.ExecutablePath));

            string Filename = string.IsNullOrEmpty(SourceFilename) ? "" : SourceFilename.Trim();
            if (System.IO.File.Exists(Filename))
            {
                // With "C:\src\a.txt", the parameter "%p\%n.obj" becomes "C:\src\a.obj" and "%f"
                // becomes "C:\src\a.txt".
                Result = Result.Replace("%p", System.IO.Path.GetDirectoryName(Filename));
                Result = Result.Replace("%f", Filename);
                Result = Result.Replace("%n", System.IO.Path.GetFileNameWithoutExtension(Filename));
                Result = Result.Replace("%e", System.IO.Path.GetExtension(Filename));
            }
            else if (Filename.Length > 0)
            {
                // Here the file name is not empty but no such file exists, such as an unsaved
                // document. The parts come from the name alone; a name without a folder or an
                // extension gives empty text for %p or %e.
                Result = Result.Replace("%p", System.IO.Path.GetDirectoryName(Filename));
                Result = Result.Replace("%f", Filename);
                Result = Result.Replace("%n", System.IO.Path.GetFileNameWithoutExtension(Filename));
                // %e is the extension, dot included: "C:\src\a.txt" gives ".txt".
                Result = Result.Replace("%e", System.IO.Path.GetExtension(Filename));
            }
            else
            {
                // With no file name, each file token is removed, so "/c %f" becomes "/c ".
                Result = Result.Replace("%p", "");
                Result = Result.Replace("%f", "");
                Result = Result.Replace("%n", "");
                Result = Result.Replace("%e", "");
            }

            return Result;
        }
    }
    #endregion

    #region class MyBugNode
    /// <summary>
    /// The MyFavoriteNode constructor runs first, and these assignments then replace its title and
    /// image. This node also refuses children, unlike its base.
    /// </summary>
    internal class MyBugNode : MyFavoriteNode
    {
        public MyBugNode()
        {
            this.Title = ResourceHelper.GetString("SMySDRNode");
            this.ImageIndex = 8;
            this.SelectedImageIndex = 8;
            this.CanAddChild = false;   // 不允许添加到节点
        }
    }
    #endregion

    #region class BugGroupNode
    internal class BugGroupNode : GroupNode
    {
        /// <summary>
        /// A GroupNode with image 9 whose constructor turns off the children that GroupNode allows.
        /// </summary>
        public BugGroupNode()
        {
            this.ImageIndex = 9;
            this.SelectedImageIndex = 9;
            this.CanAddChild = false;   // 不允许添加到节点
        }
    }
    #endregion

    #region class BugNode
    /// <summary>
    /// Inherits CanAddChild true from GroupNode, but offers no property dialog.
    /// </summary>
    internal class BugNode : GroupNode
    {
        public BugNode()
        {
            this.ImageIndex = 10;
            this.SelectedImageIndex = 10;
        }
        public override DialogResult ShowPropertyDialog()
        {
            // Returns Ignore without showing a dialog, so callers get neither OK nor Cancel for
            // this node type.
            return DialogResult.Ignore;
        }
    }
    #endregion

    #region class BugLinkNode
    /// <summary>
    /// A URLNode with no changes, keeping its image index 6 and its URL checks. It differs only by
    /// its type.
    /// </summary>
    internal class BugLinkNode : URLNode
    {
        public BugLinkNode()
        {
        }
    }
    #endregion
}
