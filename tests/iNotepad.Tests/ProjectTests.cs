/*
 * Exercises ProjectView and the static Project helpers against small solution and project trees
 * written to fresh temp folders. Write lays out the files and records each folder so that Dispose
 * can remove it after the test. WithView hosts the control on its own STA thread and hands the
 * test body the view's single TreeView and ToolStrip. The tests open files through OpenProject and
 * read the tree back: node Text gives names and order, and a leaf's Tag gives its file path.
 * Errors thrown on the view thread are carried back and rethrown on the test thread so that xUnit
 * reports them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using iNotepad.Project;
using Xunit;

namespace iNotepad.Tests
{
    // The project files use '\' inside; they resolve under MONO_IOMAP=all, as .ci/run sets.
    public class ProjectTests : IDisposable
    {
        /// <summary>
        /// Every temp folder made by Write. xUnit builds a new instance for each test, so this list
        /// only holds that test's folders.
        /// </summary>
        readonly List<string> dirs = new List<string>();

        /// <summary>
        /// Deletes each folder recursively, which also removes files created in it later, such as
        /// args.txt.
        /// </summary>
        public void Dispose() => dirs.ForEach(d => Directory.Delete(d, true));

        /// <summary>
        /// Solution text in format 9.00 that opens with a blank line before its header. Of its four
        /// entries, two name project files that Write creates, Docs names a folder rather than a
        /// project file, and Gone names a project file that is never written.
        /// </summary>
        const string Sln9 = "\r\nMicrosoft Visual Studio Solution File, Format Version 9.00\r\n# Visual Studio 2005\r\n" +
            "Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"Cs\", \"Cs\\Cs.csproj\", \"{1}\"\r\nEndProject\r\n" +
            "Project(\"{F184B08F-C81C-45F6-A57F-5ABD9991F28F}\") = \"Vb\", \"Vb\\Vb.vbproj\", \"{2}\"\r\nEndProject\r\n" +
            "Project(\"{2150E333-8FDC-42A3-9474-1A3956D46DE8}\") = \"Docs\", \"Docs\", \"{3}\"\r\nEndProject\r\n" +
            "Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"Gone\", \"Gone\\Gone.csproj\", \"{4}\"\r\nEndProject\r\n" +
            "Global\r\nEndGlobal\r\n";

        /// <summary>
        /// Maps each relative path to its contents for the shared solution. The .csproj uses
        /// MSBuild Compile items and the .vbproj uses the VisualStudioProject File RelPath form.
        /// Both reach into subfolders with a backslash (Src\A.cs, My\Form1.vb).
        /// </summary>
        static readonly Dictionary<string, string> SolutionFiles = new Dictionary<string, string>
        {
            { "App.sln", Sln9 },
            { "Cs/Cs.csproj", "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\"><ItemGroup><Reference Include=\"System\" /></ItemGroup>" +
                "<ItemGroup><Compile Include=\"Src\\A.cs\" /><Compile Include=\"Main.cs\" /></ItemGroup></Project>" },
            { "Cs/Src/A.cs", "class A {}" }, { "Cs/Main.cs", "class M {}" },
            { "Vb/Vb.vbproj", "<VisualStudioProject><VisualBasic ProductVersion=\"7.10.3077\"><Files><Include>" +
                "<File RelPath=\"Module1.vb\" /><File RelPath=\"My\\Form1.vb\" /></Include></Files></VisualBasic></VisualStudioProject>" },
            { "Vb/Module1.vb", "Module M" }, { "Vb/My/Form1.vb", "Class F" },
            { "Docs/readme.txt", "docs" },
        };

        string Write(Dictionary<string, string> files)
        {
            // The GUID in "N" form (32 hex digits, no dashes) keeps repeated or parallel runs from
            // sharing a folder.
            string dir = Path.Combine(Path.GetTempPath(), "ProjectTests_" + Guid.NewGuid().ToString("N"));
            // The folder is recorded before any file is written, so Dispose still removes it if a
            // write fails.
            dirs.Add(dir);
            foreach (var f in files)
            {
                string path = Path.Combine(dir, f.Key);
                // Keys may contain '/', so the parent folder is created for each file;
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, f.Value);
            }
            return dir;
        }

        // Shows a ProjectView in a form on an STA thread and runs the body with its tree.
        static void WithView(Action<ProjectView, TreeView, ToolStrip> body)
        {
            // Written on the worker thread and read only after Join, which orders the write before
            // the read.
            Exception error = null;
            var t = new Thread(() =>
            {
                try
                {
                    using (var form = new Form())
                    {
                        // Docking fills the form, so the view has a real size before the body
                        // runs.
                        var view = new ProjectView { Dock = DockStyle.Fill };
                        form.Controls.Add(view);
                        form.Show();
                        // Processes pending window messages so the form and its child controls
                        // exist and are laid out before the body touches them.
                        Application.DoEvents();
                        // Single throws if the view has no TreeView or ToolStrip as a direct
                        // child, or has more than one.
                        body(view, view.Controls.OfType<TreeView>().Single(), view.Controls.OfType<ToolStrip>().Single());
                    }
                }
                catch (Exception ex) { error = ex; }
            });
            // WinForms controls and the clipboard need a single-threaded apartment, which the
            // xUnit worker thread need not have.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            // Wrapping keeps the original exception and its stack trace as the inner exception.
            if (error != null) throw new Exception("in view", error);
        }

        /// <summary>
        /// Works depth-first: a node with no children is returned as itself, otherwise the leaves
        /// of all its children are returned in tree order.
        /// </summary>
        static IEnumerable<TreeNode> Leaves(TreeNode node) =>
            node.Nodes.Count == 0 ? new[] { node } : node.Nodes.Cast<TreeNode>().SelectMany(Leaves);

        /// <summary>
        /// Joins the Text of the direct children only, in order, for example "Cs,Vb,Docs".
        /// </summary>
        static string Texts(TreeNodeCollection nodes) => string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Text));

        [Fact]
        public void Solution_ShowsProjectsFoldersAndFiles_AndDoubleClickRaisesEvent()
        {
            string dir = Write(SolutionFiles);
            WithView((view, tree, tools) =>
            {
                view.OpenProject(Path.Combine(dir, "App.sln"));
                // One OpenProject call yields exactly one root node, named after the solution file
                // without its extension.
                TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("App", root.Text);
                // The missing project adds nothing.
                Assert.Equal("Cs,Vb,Docs", Texts(root.Nodes));
                // Order follows the Compile items: Src\A.cs comes first, so the Src folder node
                // comes before Main.cs.
                Assert.Equal("Src,Main.cs", Texts(root.Nodes[0].Nodes));
                Assert.Equal("Module1.vb,My", Texts(root.Nodes[1].Nodes));
                // Walks from Cs to its Src folder and then to that folder's only child, A.cs.
                TreeNode a = root.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single();
                // GetFullPath normalises the Tag, which may hold its separators or segments in a
                // different form than the expected path.
                Assert.Equal(Path.Combine(dir, "Cs/Src/A.cs"), Path.GetFullPath((string)a.Tag));
                // Each leaf under Cs, Vb and Docs must carry the path of an existing file; the
                // assertion message names the failing path.
                foreach (TreeNode project in root.Nodes)
                    foreach (TreeNode leaf in Leaves(project))
                        Assert.True(File.Exists((string)leaf.Tag), (string)leaf.Tag);

                TreeNode raised = null;
                // The view raises its own event for a double-click in the tree; the handler keeps
                // the node it is given.
                view.NodeMouseDoubleClick += (s, e) => raised = e.Node;
                tree.SelectedNode = a;
                // The open-in-editor button raises the same event for the selected node, so no
                // real mouse click is needed.
                tools.Items["tsbOpenInEditor"].PerformClick();
                Assert.Same(a, raised);
            });
        }

        [Fact]
        public void EveryProjectKind_ParsesItsSourceFiles()
        {
            string dir = Write(new Dictionary<string, string>
            {
                { "Ws.dsw", "Microsoft Developer Studio Workspace File, Format Version 6.00\r\n\r\n" +
                    "Project: \"Hello\"=.\\Hello\\Hello.dsp - Package Owner=<4>\r\n\r\nPackage=<5>\r\n{{{\r\n}}}\r\n" },
                { "Hello/Hello.dsp", "# Begin Target\r\nSOURCE=.\\skip.rc\r\n# Begin Source File\r\n\r\nSOURCE=.\\hello.cpp\r\n# End Source File\r\n" },
                { "Hello/hello.cpp", "int main() {}" },
                { "Grp.vbg", "VBGROUP 5.0\r\nStartupProject=Vb6\\Vb6.vbp\r\nProject=Vb6\\Two.vbp\r\n" },
                { "Vb6/Vb6.vbp", "Type=Exe\r\nForm=Form1.frm\r\nModule=Module1; Module1.bas\r\nStartup=\"Form1\"\r\n" },
                { "Vb6/Two.vbp", "Type=Exe\r\nModule=Module1; Module1.bas\r\n" },
                { "Vb6/Form1.frm", "" }, { "Vb6/Module1.bas", "" },
                { "Old.sln", "Microsoft Visual Studio Solution File, Format Version 7.00\r\n" +
                    "Project(\"{8BC9CEB8}\") = \"Vc\", \"Vc\\Vc.vcproj\", \"{1}\"\r\nEndProject\r\n" +
                    "Project(\"{FAE04EC0}\") = \"Cs7\", \"Cs7\\Cs7.csproj\", \"{2}\"\r\nEndProject\r\n" +
                    "Project(\"{F184B08F}\") = \"Vb8\", \"Vb8\\Vb8.vbproj\", \"{3}\"\r\nEndProject\r\nGlobal\r\n" },
                { "Vc/Vc.vcproj", "<VisualStudioProject Version=\"7.00\"><Files><Filter Name=\"Source\"><File RelativePath=\".\\main.cpp\" /></Filter>" +
                    "<File RelativePath=\"ReadMe.txt\" /></Files></VisualStudioProject>" },
                { "Vc/main.cpp", "" }, { "Vc/ReadMe.txt", "" },
                { "Cs7/Cs7.csproj", "<VisualStudioProject><CSHARP ProductVersion=\"7.0.9466\"><Files><Include><File RelPath=\"Class1.cs\" />" +
                    "</Include></Files></CSHARP></VisualStudioProject>" },
                { "Cs7/Class1.cs", "" },
                { "Vb8/Vb8.vbproj", "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\"><ItemGroup><Compile Include=\"Module1.vb\" />" +
                    "<Content Include=\"App.config\" /></ItemGroup></Project>" },
                { "Vb8/Module1.vb", "" }, { "Vb8/App.config", "" },
            });
            // The type is detected from file contents: the 7.00 solution header, the classic
            // CSHARP element with a 7.0 product version, and an MSBuild project with a .vbproj
            // extension.
            Assert.Equal(ProjectType.NetSolution70, iNotepad.Project.Project.GetProjectType(Path.Combine(dir, "Old.sln")));
            Assert.Equal(ProjectType.CSharp70, iNotepad.Project.Project.GetProjectType(Path.Combine(dir, "Cs7/Cs7.csproj")));
            Assert.Equal(ProjectType.VB80, iNotepad.Project.Project.GetProjectType(Path.Combine(dir, "Vb8/Vb8.vbproj")));
            WithView((view, tree, tools) =>
            {
                // Each OpenProject call appends a further root node, in call order.
                foreach (string f in new[] { "Ws.dsw", "Grp.vbg", "Old.sln" })
                    view.OpenProject(Path.Combine(dir, f));
                Assert.Equal("Ws,Grp,Old", Texts(tree.Nodes));
                // Only hello.cpp appears, because the SOURCE line that comes before "# Begin
                // Source File" is skipped.
                Assert.Equal("hello.cpp", Texts(tree.Nodes[0].Nodes[0].Nodes));
                // The start-up project is listed as well as the others.
                Assert.Equal("Vb6,Two", Texts(tree.Nodes[1].Nodes));
                // Entries come from the Form and Module lines. For a Module line the file name
                // after the semicolon is shown, and the Startup line adds nothing.
                Assert.Equal("Form1.frm,Module1.bas", Texts(tree.Nodes[1].Nodes[0].Nodes));
                Assert.Equal("Vc,Cs7,Vb8", Texts(tree.Nodes[2].Nodes));
                // Lists each project's children, with '|' between projects. The .vcproj
                // contributes files both inside a Filter and at top level, with the leading .\
                // dropped. The MSBuild .vbproj contributes Content items as well as Compile items.
                Assert.Equal("main.cpp,ReadMe.txt|Class1.cs|Module1.vb,App.config",
                    string.Join("|", tree.Nodes[2].Nodes.Cast<TreeNode>().Select(n => Texts(n.Nodes))));
            });
        }

        [Fact]
        public void HyphenatedWorkspaceProjectIsListed_AndExtensionlessFileIsNoProject()
        {
            // The workspace has no header line, and its only project name contains a hyphen.
            string dir = Write(new Dictionary<string, string>
            {
                { "Ws.dsw", "Project: \"my-app\"=.\\my-app\\my-app.dsp - Package Owner=<4>\r\n" },
                { "my-app/my-app.dsp", "# Begin Source File\r\nSOURCE=.\\main.cpp\r\n# End Source File\r\n" },
                { "my-app/main.cpp", "" }, { "Makefile", "all:" },
            });
            // A file with no extension is rejected by both checks.
            Assert.False(iNotepad.Project.Project.IsProjectFile(Path.Combine(dir, "Makefile")));
            Assert.False(iNotepad.Project.Project.IsDotNetProjectFile(Path.Combine(dir, "Makefile")));
            WithView((view, tree, tools) =>
            {
                view.OpenProject(Path.Combine(dir, "Ws.dsw"));
                Assert.Equal("my-app", Texts(tree.Nodes[0].Nodes));
                Assert.Equal("main.cpp", Texts(tree.Nodes[0].Nodes[0].Nodes));
            });
        }

        [Fact]
        public void MissingProjectAndUnknownSolutionFormat_AddNothing()
        {
            string dir = Write(new Dictionary<string, string>
            {
                { "New.sln", "Microsoft Visual Studio Solution File, Format Version 12.00\r\n" +
                    "Project(\"{FAE04EC0}\") = \"Cs\", \"Cs.csproj\", \"{1}\"\r\nEndProject\r\n" },
                { "Cs.csproj", "<Project><ItemGroup><Compile Include=\"A.cs\" /></ItemGroup></Project>" },
            });
            WithView((view, tree, tools) =>
            {
                // None of these adds a node: a path that does not exist, a solution in format
                // 12.00, and null. Any exception they threw would be rethrown by WithView and fail
                // the test.
                view.OpenProject(Path.Combine(dir, "Missing.csproj"));
                view.OpenProject(Path.Combine(dir, "New.sln"));
                view.OpenProject(null);
                Assert.Empty(tree.Nodes);
            });
        }

        [Fact]
        public void Toolbar_ActsOnSelectedNode()
        {
            string dir = Write(SolutionFiles);
            // A stand-in Explorer.exe on the PATH records what Locate hands it.
            string bin = Write(new Dictionary<string, string> { { "Explorer.exe", "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/args.txt\"\n" } });
            // File.WriteAllText leaves the script without the execute bit, so chmod marks it
            // executable; WaitForExit makes sure that finishes before Locate runs.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "Explorer.exe")).WaitForExit();
            // The original PATH, which the finally below puts back even if the click throws.
            string path = Environment.GetEnvironmentVariable("PATH");
            WithView((view, tree, tools) =>
            {
                view.OpenProject(Path.Combine(dir, "App.sln"));
                // The second child of the first project (Cs): Main.cs, a file node.
                TreeNode file = tree.Nodes[0].Nodes[0].Nodes[1];
                tree.SelectedNode = file;
                // Close project stays disabled while a file node is selected.
                Assert.False(tools.Items["tsbCloseProject"].Enabled);

                tools.Items["tsbCopyFilename"].PerformClick();
                // Copy filename puts the node's Tag, the file path, on the clipboard.
                Assert.Equal((string)file.Tag, Clipboard.GetText());

                tools.Items["tsbProperty"].PerformClick();
                try
                {
                    // bin goes first so its Explorer.exe is found before any other. PATH is
                    // process-wide, which is why it is restored right after the click.
                    Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
                    tools.Items["tsbLocate"].PerformClick();
                }
                finally { Environment.SetEnvironmentVariable("PATH", path); }
                string args = Path.Combine(bin, "args.txt");
                // The script runs in its own process, so the test polls for args.txt up to 100
                // times at 50 ms, about 5 seconds in all.
                for (int i = 0; i < 100 && !File.Exists(args); i++) Thread.Sleep(50);
                // Locate passes one argument, "/Select," joined to the file path with no space.
                // Trim drops the newline that echo adds.
                Assert.Equal("/Select," + file.Tag, File.ReadAllText(args).Trim());

                tree.SelectedNode = tree.Nodes[0];
                // With the root solution node selected, Close project is enabled and removes that
                // root, leaving the tree empty.
                Assert.True(tools.Items["tsbCloseProject"].Enabled);
                tools.Items["tsbCloseProject"].PerformClick();
                Assert.Empty(tree.Nodes);
            });
        }
    }
}
