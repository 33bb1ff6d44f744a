/*
 * Tests the favorites tree view. Each test clears or writes Favorites.config beside the test host,
 * shows FavoriteView controls on a private STA thread, drives the toolbar and modal property
 * dialogs from timers, and checks the tree text or the saved XML. The constructor removes the
 * config and builds a temporary folder with Docs/readme.txt and a.txt; Dispose puts the old config
 * back and deletes the folder. Answer fills named fields and presses the accept button. Refuse
 * does the same, collects the tooltips raised by rejected input, and cancels.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using iNotepad.Favorite;
using Xunit;

namespace iNotepad.Tests
{
    // Favorites.config lives beside the test host; each test keeps and restores what was there.
    // The bug tree's test shares the SDR database and settings with FavoriteBugTreeTests.
    [Collection("SQL Server stand-in")]
    public class FavoriteTests : IDisposable
    {
        /// <summary>
        /// Application.ExecutablePath is the test host, so this is the config file the views read
        /// and write.
        /// </summary>
        static readonly string ConfigFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Favorites.config");
        /// <summary>
        /// Field initializers run before the constructor body, so the previous config is kept
        /// before it is deleted; null records that there was none.
        /// </summary>
        readonly byte[] saved = File.Exists(ConfigFile) ? File.ReadAllBytes(ConfigFile) : null;
        /// <summary>
        /// A GUID-named folder per test instance keeps runs from sharing files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "FavoriteTests_" + Guid.NewGuid().ToString("N"));

        public FavoriteTests()
        {
            // File.Delete does not throw for a missing file, so each test starts with no config
            // unless it writes one.
            File.Delete(ConfigFile);
            Directory.CreateDirectory(Path.Combine(dir, "Docs"));
            File.WriteAllText(Path.Combine(dir, "Docs", "readme.txt"), "docs");
            File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
        }

        public void Dispose()
        {
            // Puts the earlier bytes back unchanged, or removes a config this test created.
            if (saved != null) File.WriteAllBytes(ConfigFile, saved); else File.Delete(ConfigFile);
            Directory.Delete(dir, true);
        }

        // Shows FavoriteViews in a form on an STA thread and runs the body there.
        static void WithViews(Action<Func<FavoriteView>> body)
        {
            // An exception on the worker thread would otherwise be lost. The first one is stored
            // and rethrown on the test thread as the inner exception.
            Exception error = null;
            var t = new Thread(() =>
            {
                var forms = new List<Form>();
                try
                {
                    // Each call of the factory creates a form with a docked FavoriteView. A test
                    // can therefore open a second view to check what the first one saved.
                    body(() =>
                    {
                        var form = new Form();
                        var view = new FavoriteView { Dock = DockStyle.Fill };
                        form.Controls.Add(view);
                        form.Show();
                        forms.Add(form);
                        return view;
                    });
                }
                catch (Exception ex) { error = ex; }
                // Runs after a failure as well, disposing the forms on the thread that created
                // them.
                forms.ForEach(f => f.Dispose());
            });
            // The apartment state must be set before Start, and WinForms controls need STA.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) throw new Exception("in view", error);
        }

        /// <summary>
        /// Single fails if the view holds anything other than exactly one TreeView.
        /// </summary>
        static TreeView Tree(FavoriteView view) => view.Controls.OfType<TreeView>().Single();

        static void Click(FavoriteView view, string name) =>
            Items(view.Controls.OfType<ToolStrip>().Single().Items).Single(i => i.Name == name).PerformClick();

        /// <summary>
        /// Flattens toolbar items depth-first, so buttons inside drop-downs can be found by name.
        /// </summary>
        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) => items.Cast<ToolStripItem>()
            .SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? Items(((ToolStripDropDownItem)i).DropDownItems) : new ToolStripItem[0]));

        // Runs the action that opens a modal dialog and answers it from a timer with OK.
        static void Answer(Action open, Action<Form> fill)
        {
            // Timer ticks arrive only while the modal dialog pumps messages, so the timer is
            // started before open, which blocks until the dialog closes.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null) return;
                // Stopped before fill, so no later tick can answer the same dialog a second time.
                timer.Stop();
                fill(dialog);
                ((IButtonControl)dialog.AcceptButton).PerformClick();
            };
            timer.Start();
            open();
            timer.Dispose();
        }

        /// <summary>
        /// Takes control names and values in alternating order. Each name is searched recursively
        /// and must match exactly one control.
        /// </summary>
        static Action<Form> Fields(params string[] nameValues) => f =>
        {
            for (int i = 0; i < nameValues.Length; i += 2)
                f.Controls.Find(nameValues[i], true).Single().Text = nameValues[i + 1];
        };

        // Mono's file and folder dialogs: the chosen path is put where their OK button reads it.
        static Action<Form> Choose(string path) => f =>
        {
            // Reads the private owner field of Mono's dialog form. A folder browser gets
            // SelectedPath set directly, and a file dialog gets the path typed into its only
            // editable combo box.
            var owner = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
            if (owner is FolderBrowserDialog) ((FolderBrowserDialog)owner).SelectedPath = path;
            else All(f).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
        };

        /// <summary>
        /// Lists every descendant control depth-first, each followed by its own children.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>
        /// Renders nodes as comma-separated texts with children in parentheses, for example
        /// "Work(Docs(readme.txt),a.txt)".
        /// </summary>
        static string Dump(TreeNodeCollection nodes) =>
            string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? "(" + Dump(n.Nodes) + ")" : "")));

        /// <summary>
        /// Loads the config from disk, so assertions see only what the view actually saved.
        /// </summary>
        static XmlDocument Saved()
        {
            var doc = new XmlDocument();
            doc.Load(ConfigFile);
            return doc;
        }

        // The first click of a double-click selects the node.
        static void DoubleClick(TreeView tree, TreeNode node)
        {
            tree.SelectedNode = node;
            // OnNodeMouseDoubleClick is protected, so it is invoked by reflection with the left
            // button, two clicks, at 0,0.
            typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0) });
        }

        /// <summary>
        /// Adds a group, then a folder, file, URL and command inside it. It checks each XML element
        /// written, and checks that a fresh view loads the same tree.
        /// </summary>
        [Fact]
        public void AddedNodesAreSavedAndLoadedByANewView()
        {
            WithViews(open =>
            {
                FavoriteView view = open();
                TreeView tree = Tree(view);
                tree.SelectedNode = tree.Nodes[0];
                Answer(() => Click(view, "tsbAddGroup"), Fields("txtTitle", "Work", "txtMemo", "my group"));
                // Selecting the new group makes the next four items go inside it.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Answer(() => Click(view, "tsbAddFolder"), Choose(Path.Combine(dir, "Docs")));
                Answer(() => Click(view, "tsbAddFile"), Choose(Path.Combine(dir, "a.txt")));
                Answer(() => Click(view, "tsbAddURL"), Fields("txtTitle", "Home", "txtLink", "http://example.com/"));
                // The Arguments value is stored with %f as typed, as the XML check below shows.
                Answer(() => Click(view, "tsbAddCommand"), Fields("txtTitle", "List", "txtFilename", "ls", "txtArguments", "-l %f"));

                XmlNode group = Saved().SelectSingleNode("/Favorites/Group[@Title='Work' and @Memo='my group']");
                Assert.Equal(Path.Combine(dir, "Docs"), group.SelectSingleNode("Folder/@Link").Value);
                Assert.Equal(Path.Combine(dir, "a.txt"), group.SelectSingleNode("File/@Link").Value);
                Assert.Equal("http://example.com/", group.SelectSingleNode("URL[@Title='Home']/@Link").Value);
                Assert.Equal("-l %f", group.SelectSingleNode("Command[@Title='List']/Command/Arguments").InnerText);

                string expected = Dump(tree.Nodes);
                // The folder node lists the folder's files as its children.
                Assert.Equal("Work(Docs(readme.txt),a.txt,Home,List)", Dump(tree.Nodes[0].Nodes));
                // A view opened now reads only the saved file, so an equal dump shows the save was
                // complete.
                Assert.Equal(expected, Dump(Tree(open()).Nodes));
            });
        }

        [Fact]
        public void EditedAndDeletedNodesReachTheFile()
        {
            // Starts with one URL and one file at the root; the URL is edited and the file is
            // deleted.
            File.WriteAllText(ConfigFile, "<Favorites><URL Title=\"Old\" Memo=\"\" Link=\"http://old.example/\" />" +
                "<File Title=\"a.txt\" Memo=\"\" Link=\"" + Path.Combine(dir, "a.txt") + "\" /></Favorites>");
            WithViews(open =>
            {
                FavoriteView view = open();
                TreeView tree = Tree(view);
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Answer(() => Click(view, "tsbProperty"), Fields("txtTitle", "New", "txtLink", "http://new.example/", "txtMemo", "edited"));
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                // The delete confirmation needs no input, only OK.
                Answer(() => Click(view, "tsbDelete"), f => { });

                // The whole document must be the single edited URL element, with attributes in the
                // order Link, Title, Memo, and the file element gone.
                Assert.Equal("<Favorites><URL Link=\"http://new.example/\" Title=\"New\" Memo=\"edited\" /></Favorites>", Saved().DocumentElement.OuterXml);
            });
        }

        [Fact]
        public void FileAndFolderKeepTheirOwnTitlesWhenLoaded()
        {
            File.WriteAllText(ConfigFile, "<Favorites><Folder Title=\"Documents\" Memo=\"\" Link=\"" + Path.Combine(dir, "Docs") + "\" />" +
                "<File Title=\"Alpha file\" Memo=\"\" Link=\"" + Path.Combine(dir, "a.txt") + "\" /></Favorites>");
            // The titles stored in the config are shown instead of the folder and file names on
            // disk.
            WithViews(open => Assert.Equal("Documents(readme.txt),Alpha file", Dump(Tree(open()).Nodes[0].Nodes)));
        }

        [Fact]
        public void AFolderGoneFromDiskLeavesTheLaterFavoritesLoaded()
        {
            // The folder "Gone" does not exist on disk. Loading must skip it yet still show the
            // file in the group and the URL after the group.
            File.WriteAllText(ConfigFile, "<Favorites><Group Title=\"Work\" Memo=\"\"><Folder Title=\"Gone\" Memo=\"\" Link=\"" + Path.Combine(dir, "Gone") + "\" />" +
                "<File Title=\"a.txt\" Memo=\"\" Link=\"" + Path.Combine(dir, "a.txt") + "\" /></Group><URL Title=\"Home\" Memo=\"\" Link=\"http://example.com/\" /></Favorites>");
            WithViews(open => Assert.Equal("Work(a.txt),Home", Dump(Tree(open()).Nodes[0].Nodes)));
        }

        [Fact]
        public void ANoteUnderTheFirstUsersReportKeepsTheNotesOfEveryUser()
        {
            // SDR.config is stored in the same folder as Favorites.config.
            string sdr = Path.Combine(Path.GetDirectoryName(ConfigFile), "SDR.config");
            SqlServerStandIn.NewDatabase("FSWebStar");
            SqlServerStandIn.Exec("FSWebStar",
                "CREATE TABLE WS_SDRInfo (SDRNumber varchar(20) NOT NULL, Status char(1) NULL, Priority varchar(10) NULL, CustWaiting int NULL)\r\n" +
                "CREATE TABLE WS_SDRLog (SDRNumber varchar(20) NOT NULL, AssignedTo varchar(20) NULL, EntryDate datetime NULL)\r\n" +
                "INSERT INTO WS_SDRInfo VALUES ('1001', 'O', '', 0)\r\nINSERT INTO WS_SDRInfo VALUES ('1002', 'O', '', 0)\r\n" +
                "INSERT INTO WS_SDRLog VALUES ('1001', 'u1', NULL)\r\nINSERT INTO WS_SDRLog VALUES ('1002', 'u2', NULL)");
            // Report 1002 already has a favorite stored under NO1002 before the view opens.
            File.WriteAllText(sdr, "<SDR><NO1002><URL Title=\"Kept\" Memo=\"\" Link=\"http://kept.example/\" /></NO1002></SDR>");
            // Sets the user group to both users and names the server; the finally block clears
            // both settings.
            SqlServerStandIn.Settings("UserGroup", "u1;u2", "SDRServer", "localhost");
            try
            {
                WithViews(open =>
                {
                    FavoriteView view = open();
                    TreeView tree = Tree(view);
                    // Selects a node four levels below the second root node; the URL added there
                    // must be saved under NO1001.
                    tree.SelectedNode = tree.Nodes[1].Nodes[2].Nodes[1].Nodes[0];
                    Answer(() => Click(view, "tsbAddURL"), Fields("txtTitle", "Mine", "txtLink", "http://mine.example/"));
                });
                var doc = new XmlDocument();
                doc.Load(sdr);
                // The new favorite goes under NO1001, and the entry already under NO1002 must
                // survive the save.
                Assert.Equal("<NO1001><URL Link=\"http://mine.example/\" Title=\"Mine\" Memo=\"\" /></NO1001>" +
                    "<NO1002><URL Link=\"http://kept.example/\" Title=\"Kept\" Memo=\"\" /></NO1002>",
                    string.Concat(doc.SelectNodes("/SDR/*[starts-with(name(), 'NO')]").Cast<XmlNode>().Select(n => n.OuterXml)));
            }
            finally
            {
                SqlServerStandIn.Settings("UserGroup", null, "SDRServer", null);
                File.Delete(sdr);
                // Pooled connections keep the database in use, so the pools are cleared before it
                // is dropped.
                SqlConnection.ClearAllPools();
                SqlServerStandIn.Exec("master", "DROP DATABASE [FSWebStar]");
            }
        }

        [Fact]
        public void AGroupDroppedOntoItselfOrItsOwnGroupStaysWhereItWas()
        {
            File.WriteAllText(ConfigFile, "<Favorites><Group Title=\"Work\" Memo=\"\"><Group Title=\"Inner\" Memo=\"\" /></Group></Favorites>");
            bool done = false;   // Mono ends the view's thread without an error on a stack overflow.
            WithViews(open =>
            {
                TreeView tree = Tree(open());
                tree.ExpandAll();
                TreeNode work = tree.Nodes[0].Nodes[0];
                foreach (TreeNode target in new[] { work, work.Nodes[0] })
                {
                    // The drop point is a few pixels inside the target node, converted to screen
                    // coordinates as DragEventArgs carries them.
                    System.Drawing.Point at = tree.PointToScreen(new System.Drawing.Point(target.Bounds.X + 2, target.Bounds.Y + 2));
                    // Work is dropped first on itself and then on its own child; both times the
                    // tree must be unchanged.
                    DocumentTestHelper.Raise(tree, "OnDragDrop", new DragEventArgs(new DataObject(work), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move));
                    Assert.Equal("Work(Inner)", Dump(tree.Nodes[0].Nodes));
                }
                done = true;
            });
            Assert.True(done);
        }

        [Fact]
        public void RefusedPropertiesLeaveTheFavoriteAsItWasOnCancel()
        {
            // Creating App.vbp gives the Project favorite a link that exists.
            File.WriteAllText(Path.Combine(dir, "App.vbp"), "Type=Exe\r\nName=\"App\"\r\n");
            File.WriteAllText(ConfigFile, "<Favorites><Folder Title=\"Documents\" Memo=\"kept\" Link=\"" + Path.Combine(dir, "Docs") + "\" />" +
                "<Project Title=\"App\" Memo=\"\" Link=\"" + Path.Combine(dir, "App.vbp") + "\" />" +
                "<Command Title=\"List tmp\" Memo=\"\"><Command><Filename>ls</Filename><Arguments>-l</Arguments><InitialDirectory>/tmp</InitialDirectory></Command></Command></Favorites>");
            WithViews(open =>
            {
                FavoriteView view = open();
                TreeView tree = Tree(view);
                var folder = (FavoriteNode)tree.Nodes[0].Nodes[0];
                tree.SelectedNode = folder;
                // An empty title is refused with SNeedInputTitle, and nothing is applied, not even
                // the new memo.
                Assert.Equal(new[] { ResourceHelper.GetString("SNeedInputTitle") },
                    Refuse(() => Click(view, "tsbProperty"), Fields("txtTitle", "", "txtMemo", "changed")));
                Assert.Equal("Documents", folder.Text);
                Assert.Equal("kept", folder.Memo);

                var project = (FavoriteNode)tree.Nodes[0].Nodes[1];
                tree.SelectedNode = project;
                // A project link to a missing file is refused with SFilenameNotExists, and Tag
                // keeps the old path.
                Assert.Equal(new[] { ResourceHelper.GetString("SFilenameNotExists") },
                    Refuse(() => Click(view, "tsbProperty"), Fields("txtLink", Path.Combine(dir, "missing.vbp"))));
                Assert.Equal(Path.Combine(dir, "App.vbp"), project.Tag);

                var command = (CommandNode)tree.Nodes[0].Nodes[2];
                tree.SelectedNode = command;
                // Two rounds on the command favorite. An empty title reports SNeedInputTitle, and
                // an empty filename reports SNeedInputFilename. Neither round changes the title,
                // filename or arguments.
                Assert.Equal(new[] { ResourceHelper.GetString("SNeedInputTitle"), ResourceHelper.GetString("SNeedInputFilename") },
                    Refuse(() => Click(view, "tsbProperty"), Fields("txtTitle", "", "txtArguments", "-a")).Concat(
                    Refuse(() => Click(view, "tsbProperty"), Fields("txtFilename", ""))));
                Assert.Equal(new[] { "List tmp", "ls", "-l" }, new[] { command.Text, command.Command.Filename, command.Command.Arguments });
            });
        }

        // Answers the modal dialog with fill and OK; gives the messages shown while it stayed open, then cancels it.
        static string[] Refuse(Action open, Action<Form> fill)
        {
            var shown = new List<string>();
            Answer(open, f =>
            {
                // Tooltips already open are recorded, so only those raised by this OK press are
                // collected.
                var before = Application.OpenForms.OfType<iNotepad.Common.Forms.frmTooltip>().ToList();
                fill(f);
                ((IButtonControl)f.AcceptButton).PerformClick();
                foreach (var tip in Application.OpenForms.OfType<iNotepad.Common.Forms.frmTooltip>().Except(before).ToList())
                {
                    shown.Add(tip.msInfo);
                    tip.Close();
                }
                // Pointing AcceptButton at CancelButton makes Answer's own accept press close the
                // dialog by cancelling.
                f.AcceptButton = f.CancelButton;
            });
            return shown.ToArray();
        }

        [Fact]
        public void ProjectFavoriteListsItsProjectsAndFiles()
        {
            // A solution with one C# project, whose csproj compiles a.txt and Docs\readme.txt.
            File.WriteAllText(Path.Combine(dir, "App.sln"), "Microsoft Visual Studio Solution File, Format Version 9.00\r\n" +
                "Project(\"{FAE04EC0}\") = \"Cs\", \"Cs.csproj\", \"{1}\"\r\nEndProject\r\nGlobal\r\n");
            File.WriteAllText(Path.Combine(dir, "Cs.csproj"), "<Project><ItemGroup><Compile Include=\"a.txt\" /><Compile Include=\"Docs\\readme.txt\" /></ItemGroup></Project>");
            WithViews(open =>
            {
                FavoriteView view = open();
                TreeView tree = Tree(view);
                tree.SelectedNode = tree.Nodes[0];
                Answer(() => Click(view, "tsbAddProject"), Choose(Path.Combine(dir, "App.sln")));
                // The project node shows the solution name, then the project, then its compiled
                // files by file name only.
                Assert.Equal("App(Cs(a.txt,readme.txt))", Dump(tree.Nodes[0].Nodes));
                Assert.Equal(Path.Combine(dir, "App.sln"), Saved().SelectSingleNode("/Favorites/Project/@Link").Value);
                Assert.Equal("App(Cs(a.txt,readme.txt))", Dump(Tree(open()).Nodes[0].Nodes));
            });
        }

        [Fact]
        public void DoubleClickHandsOnFilesAndUrlsAndRunsCommands()
        {
            string output = Path.Combine(dir, "out.txt");
            File.WriteAllText(ConfigFile, "<Favorites><File Title=\"a\" Memo=\"\" Link=\"" + Path.Combine(dir, "a.txt") + "\" />" +
                "<URL Title=\"u\" Memo=\"\" Link=\"http://example.com/\" /><Command Title=\"c\" Memo=\"\"><Command><Filename>sh</Filename>" +
                "<Arguments>-c \"echo f=%f p=%p &gt; " + output + "\"</Arguments><InitialDirectory /></Command></Command></Favorites>");
            WithViews(open =>
            {
                FavoriteView view = open();
                TreeView tree = Tree(view);
                var raised = new List<TreeNode>();
                // File and URL nodes are passed on through the view's NodeMouseDoubleClick event.
                // The command node runs instead of raising it.
                view.NodeMouseDoubleClick += (s, e) => raised.Add(e.Node);
                TreeNodeCollection nodes = tree.Nodes[0].Nodes;
                foreach (TreeNode node in nodes)
                    DoubleClick(tree, node);
                Assert.Equal(new[] { nodes[0], nodes[1] }, raised);
                Assert.Equal("f= p=", ReadWhenWritten(output));

                // Run with the current file, the placeholders take its name and folder.
                File.Delete(output);
                // Execute(string) is reached by reflection with the file path. %f becomes the full
                // path and %p its folder.
                nodes[2].GetType().GetMethod("Execute", new[] { typeof(string) }).Invoke(nodes[2], new object[] { Path.Combine(dir, "a.txt") });
                Assert.Equal("f=" + Path.Combine(dir, "a.txt") + " p=" + dir, ReadWhenWritten(output));
            });
        }

        [Fact]
        public void CommandsRunForANameNotOnDiskWithoutAFolderOrAnExtension()
        {
            string output = Path.Combine(dir, "out.txt");
            // %e comes out empty for both names below. Neither exists on disk and neither has a
            // folder or an extension, yet the command must still run.
            File.WriteAllText(ConfigFile, "<Favorites><Command Title=\"c\" Memo=\"\"><Command><Filename>sh</Filename>" +
                "<Arguments>-c \"echo ran e=%e &gt; " + output + "\"</Arguments><InitialDirectory /></Command></Command></Favorites>");
            WithViews(open =>
            {
                var command = (CommandNode)Tree(open()).Nodes[0].Nodes[0];
                command.Execute("Untitled1");
                Assert.Equal("ran e=", ReadWhenWritten(output));
                File.Delete(output);
                command.Execute("docs\\README");
                Assert.Equal("ran e=", ReadWhenWritten(output));
            });
        }

        static string ReadWhenWritten(string file)
        {
            // Polls every 50 ms, up to about 5 seconds, until the file exists and is not empty,
            // since the shell writes it from another process.
            for (int i = 0; i < 100 && (!File.Exists(file) || new FileInfo(file).Length == 0); i++) Thread.Sleep(50);
            return File.ReadAllText(file).Trim();
        }
    }
}
