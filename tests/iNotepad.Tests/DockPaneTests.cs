/*
 * Tests show each dockable pane inside a real DockPanel and check three things: that the pane is a
 * single instance, where it docks, and that it passes its controls' events on. RunInDockPanel
 * builds an MDI form with a DockingMdi panel on a fresh STA thread and runs the test body there.
 * It then throws any failure again on the test thread. Find locates controls by walking the
 * control tree, and Raise calls protected On... methods by reflection, so tests can simulate
 * double clicks and painting without real input.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using iNotepad.Common;
using iNotepad.FindReplace;
using iNotepad.Forms.AddOn;
using ShellDll;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace iNotepad.Tests
{
    public class DockPaneTests
    {
        /// <summary>Runs the body on an STA thread with an MDI form holding a themed DockingMdi dock panel.</summary>
        private static void RunInDockPanel(Action<DockPanel> body)
        {
            // An exception thrown on the worker thread would not reach xUnit, so it is caught and
            // kept here.
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                using (Form form = new Form())
                {
                    form.IsMdiContainer = true;
                    form.Size = new Size(800, 600);
                    DockPanel panel = new DockPanel();
                    panel.Dock = DockStyle.Fill;
                    panel.DocumentStyle = DocumentStyle.DockingMdi;
                    panel.Theme = new PlainTheme();
                    form.Controls.Add(panel);
                    form.Show();
                    // Pending messages are processed so the shown form and panel have settled
                    // before the body uses them.
                    Application.DoEvents();
                    try
                    {
                        body(panel);
                    }
                    catch (Exception e)
                    {
                        // Catching the exception lets the form still close and the thread end
                        // normally.
                        error = e;
                    }
                    form.Close();
                }
            });
            // Windows Forms expects an STA thread for its controls and dialogs.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join blocks until the body and the form's close have finished.
            thread.Join();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// The search is depth first and returns the first T in Controls order, or null if there is
        /// none.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                T found = control as T ?? Find<T>(control);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static void Raise(object target, string method, params object[] args)
        {
            // The method is chosen by the arguments' runtime types, so every argument must be
            // non-null for GetType to work.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
        }

        [Fact]
        public void ExplorerListsAFolderOpensAFileAndFindsInIt()
        {
            // A unique folder with one subfolder and one file gives a known two-entry listing.
            string dir = Path.Combine(Path.GetTempPath(), "DockPaneTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "text");
            try
            {
                RunInDockPanel(panel =>
                {
                    Explorer explorer = Explorer.ShowSingleInstance(panel);
                    // A second call returns the same pane instead of creating another.
                    Assert.Same(explorer, Explorer.ShowSingleInstance(panel));
                    Assert.Equal(DockState.DockLeft, explorer.DockState);
                    string opened = null;
                    // The event's Info carries the path of the file to open.
                    explorer.OpenInEditor += (sender, e) => opened = (string)e.Info;

                    // Walk the tree from the drive down to the folder, each level read when expanded.
                    FileBrowser.Browser browser = Find<FileBrowser.Browser>(explorer);
                    string root = Path.GetPathRoot(dir);
                    TreeNode node = null;
                    // A drive node matches when its ShellItem path equals the path root, such as
                    // "C:\".
                    foreach (TreeNode drive in browser.Nodes)
                        if (((ShellItem)drive.Tag).Path == root)
                            node = drive;
                    // The rest of the path is split into folder names; each level is expanded so
                    // its children exist before the next name is matched.
                    foreach (string part in dir.Substring(root.Length).Split(Path.DirectorySeparatorChar))
                    {
                        node.Expand();
                        TreeNode next = null;
                        foreach (TreeNode child in node.Nodes)
                            if (child.Text == part)
                                next = child;
                        node = next;
                    }
                    node.Expand();
                    // The subfolder is listed before the file.
                    Assert.Equal(new[] { "sub", "a.txt" }, new[] { node.Nodes[0].Text, node.Nodes[1].Text });

                    TreeNode file = node.Nodes[1];
                    browser.SelectedNode = file;
                    // The double click is raised through the protected handler, with the file node
                    // selected first.
                    Raise(browser, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(file, MouseButtons.Left, 2, 0, 0));
                    Assert.Equal(Path.Combine(dir, "a.txt"), opened);

                    // Find in Files on a selected file searches its folder.
                    ToolStrip tools = Find<ToolStrip>(explorer);
                    tools.Items["tsbFindInFiles"].PerformClick();
                    Application.DoEvents();
                    Assert.True(FindInFiles.IsCreated);
                    // With the window already open, this call is expected to return it, since its
                    // folder box already holds dir.
                    FindInFiles find = FindInFiles.CreateSingleInstance(null);
                    Assert.Equal(dir, find.Controls.Find("txtFolder", true)[0].Text);
                    find.Close();
                    find.Dispose();
                    explorer.Close();
                });
            }
            finally
            {
                // The finally block deletes the folder even when the body fails.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void OutputKeepsTextPerFilterAndOpensFindResults()
        {
            // GetTempFileName creates an empty file whose path stands in for the file named in a
            // find result.
            string file = Path.GetTempFileName();
            try
            {
                // A pane left by another test (its panel disposed) is dropped, so this one starts empty.
                typeof(Output).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                RunInDockPanel(panel =>
                {
                    Output output = Output.ShowSingleInstance(panel);
                    Assert.Same(output, Output.ShowSingleInstance(panel));
                    Assert.True(Output.IsCreated);
                    FindTextInfo hit = null;
                    // The Info of the event is a FindTextInfo describing the clicked result.
                    output.OpenInEditor += (sender, e) => hit = (FindTextInfo)e.Info;
                    TextBox text = Find<TextBox>(output);
                    ToolStripComboBox filters = (ToolStripComboBox)Find<ToolStrip>(output).Items["tscbFilter"];

                    Output.AddText("tool line");
                    // A line is added from another thread. The thread is joined and messages are
                    // processed before the box is read.
                    Thread worker = new Thread(() => Output.AddText("worker line"));
                    worker.Start();
                    worker.Join();
                    Application.DoEvents();
                    // The default filter's name is kept so the test can switch back to it later.
                    string tools = (string)filters.SelectedItem;
                    // Each added line ends with a newline, which leaves an empty last entry in
                    // Lines.
                    Assert.Equal(new[] { "tool line", "worker line", "" }, text.Lines);

                    // A find result is tab separated: file, row 3, column 7, then the matched
                    // text.
                    Output.AddText(file + "\t3\t7\tsome text", "Find Results");
                    Output.FindWhat = "some";
                    // Adding under a new filter selects it, which makes two filters.
                    Assert.Equal("Find Results", filters.SelectedItem);
                    Assert.Equal(2, filters.Items.Count);

                    filters.SelectedItem = tools;
                    // Switching back restores that filter's text, so text is kept per filter.
                    Assert.Contains("worker line", text.Text);
                    Output.ClearOutputText();
                    // Clearing empties only the shown filter; the Find Results text is still there
                    // below.
                    Assert.Equal(string.Empty, text.Text);
                    filters.SelectedItem = "Find Results";
                    Assert.StartsWith(file, text.Text);

                    // A double click on the result hands it on with the row counted from zero again.
                    text.SelectionStart = 2;
                    Raise(text, "OnDoubleClick", EventArgs.Empty);
                    Assert.Equal(file, hit.Filename);
                    // The row 3 written in the line comes back as 2.
                    Assert.Equal(2, hit.Row);
                    // The column is passed on unchanged as 7.
                    Assert.Equal(7, hit.Column);
                    // The keyword comes from FindWhat, set above.
                    Assert.Equal("some", hit.Keyword);
                    Assert.Equal("some text", hit.Text);
                    output.Close();
                    // Closing the pane clears IsCreated.
                    Assert.False(Output.IsCreated);
                });
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void DataViewShowsOneGridPerTable()
        {
            // The two tables hold two rows and one row, each in its own column.
            DataSet data = new DataSet();
            DataTable first = data.Tables.Add("First");
            first.Columns.Add("A");
            first.Rows.Add("x");
            first.Rows.Add("y");
            DataTable second = data.Tables.Add("Second");
            second.Columns.Add("B");
            second.Rows.Add("z");
            RunInDockPanel(panel =>
            {
                iNotepad.Forms.AddOn.DataView view = iNotepad.Forms.AddOn.DataView.ShowSingleInstance(panel);
                Assert.Same(view, iNotepad.Forms.AddOn.DataView.ShowSingleInstance(panel));
                view.ShowDataSet(data);
                // Showing the same set twice still leaves First and Second as the first two tabs.
                view.ShowDataSet(data);
                TabControl tabs = Find<TabControl>(view);
                Assert.Equal(new[] { "First", "Second" }, new[] { tabs.TabPages[0].Text, tabs.TabPages[1].Text });
                // The grid is bound to the DataTable object itself.
                Assert.Same(second, Find<DataGridView>(tabs.TabPages[1]).DataSource);
                view.Close();
            });
        }

        [Fact]
        public void PanesAroundTheControlsShowOnceAndHandOnTheirEvents()
        {
            string dir = Path.Combine(Path.GetTempPath(), "DockPaneTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Main.cs"), "class M {}");
            // The project file lists Main.cs as a Compile item, so the tree gains that node.
            File.WriteAllText(Path.Combine(dir, "App.csproj"), "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">" +
                "<ItemGroup><Compile Include=\"Main.cs\" /></ItemGroup></Project>");
            try
            {
                RunInDockPanel(panel =>
                {
                    Assert.False(iNotepad.Forms.Project.IsCreated);
                    iNotepad.Forms.Project project = iNotepad.Forms.Project.ShowSingleInstance(panel);
                    Assert.Same(project, iNotepad.Forms.Project.ShowSingleInstance(panel));
                    // OpenProject is static and loads the project into the pane shown above.
                    iNotepad.Forms.Project.OpenProject(Path.Combine(dir, "App.csproj"));
                    TreeView tree = Find<TreeView>(project);
                    // The project is the root node, and Main.cs is its first child.
                    TreeNode main = tree.Nodes[0].Nodes[0];
                    Assert.Equal("Main.cs", main.Text);
                    TreeNode opened = null;
                    project.NodeMouseDoubleClick += (sender, e) => opened = e.Node;
                    // The tree's double click is expected to come out of the pane's
                    // NodeMouseDoubleClick with the same node.
                    Raise(tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(main, MouseButtons.Left, 2, 0, 0));
                    Assert.Same(main, opened);
                    project.Close();
                    // Closing clears IsCreated again.
                    Assert.False(iNotepad.Forms.Project.IsCreated);

                    iNotepad.Forms.Favorite favorite = iNotepad.Forms.Favorite.ShowSingleInstance(panel);
                    Assert.Same(favorite, iNotepad.Forms.Favorite.ShowSingleInstance(panel));
                    TreeView favorites = Find<TreeView>(favorite);
                    TreeNode chosen = null;
                    favorite.NodeMouseDoubleClick += (sender, e) => chosen = e.Node;
                    // Without any setup, the favorites tree already has a first node to click.
                    Raise(favorites, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(favorites.Nodes[0], MouseButtons.Left, 2, 0, 0));
                    Assert.Same(favorites.Nodes[0], chosen);
                    favorite.Close();

                    iNotepad.Forms.AddOn.SQLServer server = iNotepad.Forms.AddOn.SQLServer.ShowSingleInstance(panel);
                    Assert.Same(server, iNotepad.Forms.AddOn.SQLServer.ShowSingleInstance(panel));
                    int clicks = 0;
                    server.ExecuteSQLClick += (sender, e) => clicks++;
                    // The Execute button raises ExecuteSQLClick exactly once.
                    Find<ToolStrip>(server).Items["tsbExecute"].PerformClick();
                    Assert.Equal(1, clicks);
                    // No server is connected: the view answers with its message.
                    DataSet result;
                    string message;
                    Assert.False(server.ExecuteSQL("SELECT 1", out result, out message));
                    Assert.NotEmpty(message);
                    server.Close();

                    iNotepad.Forms.AddOn.Command command = iNotepad.Forms.AddOn.Command.ShowSingleInstance(panel);
                    Assert.Same(command, iNotepad.Forms.AddOn.Command.ShowSingleInstance(panel));
                    // The command pane docks at the bottom and hosts a CommandView.
                    Assert.Equal(DockState.DockBottom, command.DockState);
                    Assert.NotNull(Find<iNotepad.CommandPrompt.CommandView>(command));
                    command.Close();
                });
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
