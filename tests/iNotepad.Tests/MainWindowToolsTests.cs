/*
 * Drives the main window's Find and Replace in Files, the tools settings, the command box and the
 * docking panes by calling frmMain's private handlers by name, then checks the Output pane, the
 * active MDI child and the files on disk. The constructor saves the bytes of Tools.config and
 * turns StartWithSplash off, and Dispose puts both back and deletes the temp folder, so every test
 * starts from the same host configuration. WithMain runs each body on an STA thread with a shown
 * main window. Get and Call reach private fields, properties and handlers, including the static
 * Instance field through which each pane is found.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using iNotepad.Forms;
using iNotepad.Forms.AddOn;
using iNotepad.Forms.Document;
using iNotepad.FindReplace;
using iNotepad.Forms.Tools;
using iNotepad.SQLServer;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace iNotepad.Tests
{
    /// <summary>
    /// The main window's search, tools, panes and command box, driven through frmMain's own handlers.
    /// StartWithSplash and Tools.config beside the test host are set for the test and put back.
    /// </summary>
    public class MainWindowToolsTests : IDisposable
    {
        /// <summary>
        /// Instance and static, public and non-public together, so one set of flags reaches both
        /// private handlers and static Instance fields.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// Tools.config beside the test host executable; the tools test overwrites it, so its
        /// content is saved first.
        /// </summary>
        private readonly string tools = Path.Combine(Application.StartupPath, "Tools.config");
        /// <summary>
        /// Null means no file existed before the test, and Dispose then deletes whatever the test
        /// wrote.
        /// </summary>
        private readonly byte[] savedTools;
        private readonly string savedSplash;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, which
        /// Dispose deletes with everything in it.
        /// </summary>
        private readonly string dir = DocumentTestHelper.TempFolder();

        public MainWindowToolsTests()
        {
            // Read before any test body can write the file.
            savedTools = File.Exists(tools) ? File.ReadAllBytes(tools) : null;
            // The old value, possibly null, is kept for Dispose.
            savedSplash = SetSplash("False");
        }

        public void Dispose()
        {
            // The saved bytes go back unchanged; with no saved file, a file the test created is
            // removed.
            if (savedTools != null) File.WriteAllBytes(tools, savedTools);
            else if (File.Exists(tools)) File.Delete(tools);
            // A null savedSplash removes the key again, as it was before.
            SetSplash(savedSplash);
            // Recursive, so the files the tests created go with the folder.
            Directory.Delete(dir, true);
        }

        /// <summary>Sets (null: removes) StartWithSplash in the host's config; returns the old value.</summary>
        private static string SetSplash(string value)
        {
            // Opens the configuration of the running executable, which is the test host.
            Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            KeyValueConfigurationElement old = config.AppSettings.Settings["StartWithSplash"];
            string result = old == null ? null : old.Value;
            // Removing first leaves at most one entry, holding the new value; with a null value
            // the key ends up absent.
            config.AppSettings.Settings.Remove("StartWithSplash");
            if (value != null) config.AppSettings.Settings.Add("StartWithSplash", value);
            // Modified mode writes only the settings that changed.
            config.Save(ConfigurationSaveMode.Modified);
            return result;
        }

        private static object Get(object target, string name)
        {
            // Passing a Type reads a static member, and GetValue then gets null as its instance.
            Type type = target as Type ?? target.GetType();
            FieldInfo field = type.GetField(name, Any);
            // A field is tried first; the property is looked up only when no field of that name
            // exists.
            return field != null ? field.GetValue(target is Type ? null : target) : type.GetProperty(name, Any).GetValue(target is Type ? null : target);
        }

        private static object Call(object target, string name, params object[] args)
        {
            // Looks only on the instance's type and passes args as given, so handlers get (sender,
            // EventArgs).
            return target.GetType().GetMethod(name, Any).Invoke(target, args);
        }

        /// <summary>Shows the main window, runs body, then closes the panes so their single instances go.</summary>
        private static void WithMain(Action<frmMain> body)
        {
            // WinForms controls need an STA thread, so the whole window lives on the thread Sta
            // runs.
            DocumentTestHelper.Sta(() =>
            {
                // An empty argument list, so no file is opened at start.
                frmMain main = new frmMain(new string[0]);
                main.Show();
                // Lets Load and the first-show messages run before the body looks at the window.
                Application.DoEvents();
                try
                {
                    body(main);
                }
                finally
                {
                    // ToArray copies the list because closing a pane changes Contents; documents
                    // (Window) stay open.
                    foreach (DockContent pane in main.MainPanel.Contents.OfType<DockContent>().Where(c => !(c is Window)).ToArray())
                        pane.Close();
                }
            });
        }

        private static void Pump(Func<bool> done)
        {
            // Pumps messages every 20 ms until done is true or 20 seconds pass, and returns in
            // both cases, leaving the check to the caller's assert.
            for (DateTime end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; )
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static string OutputText(string filter)
        {
            // Instance is null while the Output pane has never been made.
            Output output = (Output)Get(typeof(Output), "Instance");
            StringBuilder text;
            // Texts are kept per filter name; a missing pane or filter gives an empty string
            // rather than an exception.
            return output != null && ((Dictionary<string, StringBuilder>)Get(output, "texts")).TryGetValue(filter, out text) ? text.ToString() : string.Empty;
        }

        /// <summary>Double-clicks the Output line that starts with prefix.</summary>
        private static void DoubleClickOutput(string prefix)
        {
            Output output = (Output)Get(typeof(Output), "Instance");
            // The Output pane's text box, found by its control name.
            TextBox box = DocumentTestHelper.Find<TextBox>(output, "txtOutput");
            // One past the line's start puts the caret inside that line, e.g. a prefix at index 40
            // gives SelectionStart 41.
            box.SelectionStart = box.Text.IndexOf(prefix, StringComparison.Ordinal) + 1;
            // The double-click handler acts on the line under the caret.
            Call(output, "txtOutput_DoubleClick", box, EventArgs.Empty);
        }

        private static int CaretRow(Editor editor)
        {
            // Caret rows count from 0, so Output row 3 is caret row 2.
            return ((Fireball.Windows.Forms.CodeEditorControl)Get(editor, "teEditor")).Caret.Position.Y;
        }

        [Fact]
        public void FindAndReplaceInFilesResultsOpenAtTheirRowWhenOutputCameFromView()
        {
            string a = Path.Combine(dir, "a.txt"), b = Path.Combine(dir, "b.txt");
            // a.txt has foo on rows 2 and 3; the pattern a.txt keeps b.txt out of the find.
            File.WriteAllText(a, "one\nfoo two\nthree foo\n");
            File.WriteAllText(b, "x\ny\nz foo\n");
            WithMain(main =>
            {
                // Output is opened from the View menu before any search, the case the test name
                // names.
                Call(main, "tsmViewWindowsOutput_Click", null, EventArgs.Empty);
                Call(main, "tsmSearchFindInFiles_Click", null, EventArgs.Empty);
                FindInFiles find = (FindInFiles)Get(typeof(FindInFiles), "Instance");
                ((TextBox)Get(find, "txtFindWhat")).Text = "foo";
                ((TextBox)Get(find, "txtFolder")).Text = dir;
                ((TextBox)Get(find, "txtPattern")).Text = "a.txt";
                // The results are checked right after the click, so they are expected in Output
                // once btnFind_Click returns.
                Call(find, "btnFind_Click", null, EventArgs.Empty);
                // Each line is path, row, column and line text split by tabs; row 3 counts from 1,
                // and 6 is the 0-based index of foo in "three foo".
                string results = OutputText(ResourceHelper.GetString("SFindResults"));
                Assert.Contains(a + "\t3\t6\tthree foo", results);

                // The row-3 prefix picks the "three foo" hit.
                DoubleClickOutput(a + "\t3");
                Editor editor = Assert.IsType<Editor>(main.ActiveMdiChild);
                Assert.Equal(a, editor.Filename);
                // Output row 3 shown as caret row 2.
                Assert.Equal(2, CaretRow(editor));
                Assert.Equal("foo", editor.SelectedText);
                // Hooked once, where Output joined the dock panel: a result opens once.
                Assert.Single(((Delegate)Get(Get(typeof(Output), "Instance"), "openInEditor")).GetInvocationList());
                // A hit in a file already open brings that document forward.
                Call(main, "tsmFileNewEditor_Click", null, EventArgs.Empty);
                // A new editor is made active first, so the hit must bring the existing a.txt
                // editor back rather than open another.
                DoubleClickOutput(a + "\t2");
                // The same Editor instance is the active content of its pane.
                Assert.Same(editor, editor.Pane.ActiveContent);
                Assert.Equal(1, CaretRow(editor));

                Call(main, "tsmSearchReplaceInFiles_Click", null, EventArgs.Empty);
                ReplaceInFiles replace = (ReplaceInFiles)Get(typeof(ReplaceInFiles), "Instance");
                ((TextBox)Get(replace, "txtFindWhat")).Text = "foo";
                ((TextBox)Get(replace, "txtReplaceWith")).Text = "bar";
                ((TextBox)Get(replace, "txtFolder")).Text = dir;
                ((TextBox)Get(replace, "txtPattern")).Text = "b.txt";
                // Writes b.txt; the Output line shows the line after replacing, with foo at index
                // 2 of "z foo" giving column 2.
                Call(replace, "btnReplace_Click", null, EventArgs.Empty);
                Assert.Contains(b + "\t3\t2\tz bar", OutputText(ResourceHelper.GetString("SFindResults")));

                DoubleClickOutput(b + "\t3");
                editor = Assert.IsType<Editor>(main.ActiveMdiChild);
                Assert.Equal(b, editor.Filename);
                Assert.Equal(2, CaretRow(editor));
                // The selection covers the replaced word in the opened file.
                Assert.Equal("bar", editor.SelectedText);
            });
        }

        [Fact]
        public void ToolsSettingAddsAToolThatRunsIntoOutput()
        {
            // One group item of type Windows with no command, the node under which the test adds a
            // child tool.
            File.WriteAllText(tools, "<Items><Item><Title>Group</Title><Command /><StartPath /><IconPath /><Type>Windows</Type>"
                + "<ActiveWindow>SaveNone</ActiveWindow><ShowWindow>True</ShowWindow><CaptureOutput>False</CaptureOutput>"
                + "<PromptForModify>False</PromptForModify></Item></Items>");
            WithMain(main =>
            {
                // WithDialogs runs the click and hands each dialog it shows to the callback,
                // returning the forms it saw.
                List<Form> seen = DocumentTestHelper.WithDialogs(() => Call(main, "tsmAdvancedToolsSetting_Click", null, EventArgs.Empty), dialog =>
                {
                    TreeView tree = (TreeView)Get(dialog, "tvTools");
                    // The child tool is added under the selected node, so the group must be
                    // selected first.
                    tree.SelectedNode = tree.Nodes[0];
                    Call(dialog, "tsmAddChildTool_Click", null, EventArgs.Empty);
                    ((TextBox)Get(dialog, "txtTitle")).Text = "Echo";
                    ((TextBox)Get(dialog, "txtCommand")).Text = "echo tool-said-hi";
                    ((RadioButton)Get(dialog, "rbDos")).Checked = true;
                    ((CheckBox)Get(dialog, "ckbCaptureOutput")).Checked = true;
                    ((CheckBox)Get(dialog, "ckbShowWindow")).Checked = false;
                    // Save writes the tree to Tools.config, and Close ends the modal dialog so the
                    // click handler returns.
                    Call(dialog, "tsbSave_Click", null, EventArgs.Empty);
                    Call(dialog, "tsbClose_Click", null, EventArgs.Empty);
                });
                // Exactly one dialog was shown, and it was ToolsSetting.
                Assert.IsType<ToolsSetting>(Assert.Single(seen));

                // The Advanced menu is rebuilt from the saved tools, with the group as a submenu.
                ToolStripMenuItem group = DocumentTestHelper.MenuItem(main, "tsmAdvanced").DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == "Group");
                ToolStripMenuItem echo = Assert.Single(group.DropDownItems.OfType<ToolStripMenuItem>());
                Assert.Equal("Echo", echo.Text);
                // The tool's lines come back through the context it starts under; Mono's WinForms
                // context posts to the first thread that used it, so the test pumps its own (set
                // once Output exists, as creating controls puts Mono's back).
                Call(main, "tsmViewWindowsOutput_Click", null, EventArgs.Empty);
                // QueueContext holds posted work until this thread pumps it.
                FindReplaceTests.QueueContext context = new FindReplaceTests.QueueContext();
                SynchronizationContext.SetSynchronizationContext(context);
                echo.PerformClick();
                string filter = ResourceHelper.GetString("tsmViewWindowsOutput"), finished = ResourceHelper.GetString("SFinished");
                // Pumps for up to 20000 ms until the finished marker reaches Output.
                context.Pump(() => OutputText(filter).Contains(finished), 20000);
                // Output holds exactly the tool's one line and then the finished marker, each
                // ending in a newline.
                Assert.Equal("tool-said-hi" + Environment.NewLine + finished + Environment.NewLine, OutputText(filter));
            });
        }

        [Fact]
        public void CommandBoxFindsRunsAndOpensAnAddress()
        {
            string text = Path.Combine(dir, "t.txt"), ran = Path.Combine(dir, "ran"), page = "file://" + Path.Combine(dir, "p.html");
            File.WriteAllText(text, "alpha\nbeta gamma\n");
            WithMain(main =>
            {
                ToolStripComboBox box = (ToolStripComboBox)Get(main, "tscbCommand");
                // Opens the file as the active document for the quick find.
                Call(main, "OpenFile", text);
                // Puts the command box into find mode, where Enter selects the next match.
                Call(main, "tsmQuickFind_Click", null, EventArgs.Empty);
                box.Text = "gamma";
                // A KeyDown with Enter, as the box's handler receives from a key press.
                Call(main, "tscbCommand_KeyDown", box, new KeyEventArgs(Keys.Enter));
                Assert.Equal("gamma", ((Editor)main.ActiveMdiChild).SelectedText);

                // Run mode; the leading space in the command is trimmed, as the history check at
                // the end shows.
                Call(main, "tsmRunCommand_Click", null, EventArgs.Empty);
                box.Text = " touch " + ran;
                Call(main, "tsbtnGo_Click", null, EventArgs.Empty);
                // The command runs on its own, so the test waits for the file it creates.
                Pump(() => File.Exists(ran));
                Assert.True(File.Exists(ran));

                // URL mode, where Enter opens a Browser document.
                Call(main, "tsmOpenURL_Click", null, EventArgs.Empty);
                box.Text = page;
                Call(main, "tscbCommand_KeyDown", box, new KeyEventArgs(Keys.Enter));
                Assert.Equal(page, Assert.IsType<Browser>(main.ActiveMdiChild).URL);
                // The box keeps each entry once, in the order it was used, trimmed.
                Assert.Equal(new object[] { "gamma", "touch " + ran, page }, box.Items.Cast<object>());
            });
        }

        [Fact]
        public void PanesOpenOnceFromViewAndToolbarAndHandOnToTheMainWindow()
        {
            // Each file holds its own path as text.
            string[] files = new[] { "e.txt", "p.txt", "f.txt" }.Select(n => Path.Combine(dir, n)).ToArray();
            foreach (string file in files) File.WriteAllText(file, file);
            WithMain(main =>
            {
                // Each row is the toolbar handler, the View handler and the pane type names
                // expected; Project and Output have no toolbar button, so their View handler is
                // called twice, and SQLServer also brings DataView.
                foreach (string[] pane in new[] {
                    new[] { "tsbExplorer_Click", "tsmViewWindowsExplorer_Click", "Explorer" }, new[] { "tsbFavorite_Click", "tsmViewWindowsFavorite_Click", "Favorite" },
                    new[] { "tsbSQLServer_Click", "tsmViewWindowsSQLServer_Click", "SQLServer", "DataView" }, new[] { "tsbCommandPrompt_Click", "tsmViewWindowsCommand_Click", "Command" },
                    new[] { "tsmViewWindowsProject_Click", "tsmViewWindowsProject_Click", "Project" }, new[] { "tsmViewWindowsOutput_Click", "tsmViewWindowsOutput_Click", "Output" } })
                {
                    // Two openings per pane, so a second call must not add a second pane.
                    Call(main, pane[0], null, EventArgs.Empty);
                    Application.DoEvents();
                    Call(main, pane[1], null, EventArgs.Empty);
                    Application.DoEvents();
                    foreach (string name in pane.Skip(2))
                    {
                        // Exactly one pane of each type after both calls.
                        DockContent shown = Assert.Single(main.MainPanel.Contents.OfType<DockContent>().Where(c => c.GetType().Name == name));
                        // The name and state go into the message so a failure shows which pane
                        // docked where.
                        Assert.True(shown.DockState == DockState.DockLeft || shown.DockState == DockState.DockBottom, name + " " + shown.DockState);
                    }
                }
                // Looks a pane up by its type name, expecting exactly one.
                Func<string, DockContent> content = name => main.MainPanel.Contents.OfType<DockContent>().Single(c => c.GetType().Name == name);

                // Hooked exactly once, so a file opens once.
                Delegate explorer = (Delegate)Get(content("Explorer"), "openInEditor");
                Assert.Single(explorer.GetInvocationList());
                // The event carries the path to open.
                explorer.DynamicInvoke(null, new iNotepad.Common.InfoEventArgs(files[0]));
                Assert.Equal(files[0], ((Window)main.ActiveMdiChild).Filename);
                // The node's Tag carries the path, and 2 clicks make it a double-click.
                Call(Get(content("Project"), "pvProject"), "tvProject_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(new TreeNode { Tag = files[1] }, MouseButtons.Left, 2, 0, 0));
                Assert.Equal(files[1], ((Window)main.ActiveMdiChild).Filename);
                Call(Get(content("Favorite"), "fvFavorite"), "tvFavorite_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(new TreeNode { Tag = files[2] }, MouseButtons.Left, 2, 0, 0));
                Assert.Equal(files[2], ((Window)main.ActiveMdiChild).Filename);

                // Exported script goes to a new editor, also over an unnamed one, and its message to
                // Output; Execute SQL runs the active editor's text, and with no server its error
                // lands in Output too.
                object view = Get(content("SQLServer"), "stvServer");
                ((Delegate)Get(view, "ScriptExported")).DynamicInvoke(view, new ScriptExportedEventArgs("select 1", "exported", ExportDataTarget.NewWindow));
                // A NewWindow export opens a new Editor holding the script.
                Editor script = Assert.IsType<Editor>(main.ActiveMdiChild);
                Assert.Equal("select 1", script.TextContent.Trim());
                ((Delegate)Get(view, "ScriptExported")).DynamicInvoke(view, new ScriptExportedEventArgs("select 2", "", ExportDataTarget.NewWindow));
                Assert.NotSame(script, main.ActiveMdiChild);
                string sql = ResourceHelper.GetString("FSQLServer");
                // Output holds only the first export's message; the empty one added nothing.
                Assert.Equal("exported" + Environment.NewLine, OutputText(sql));
                ((Delegate)Get(view, "ExecuteSQLClick")).DynamicInvoke(view, EventArgs.Empty);
                // The error is appended after the existing message, so the text grows but keeps
                // its start.
                Assert.StartsWith("exported" + Environment.NewLine, OutputText(sql));
                Assert.NotEqual("exported" + Environment.NewLine, OutputText(sql));
            });
        }
    }
}
