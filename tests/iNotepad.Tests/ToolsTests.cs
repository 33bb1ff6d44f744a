/*
 * These tests cover three things: loading and saving nested tool trees through ToolsManager,
 * running tools with file placeholders through Tool and ProcessRunner, and editing tools in the
 * ToolsSetting dialog. Commands go through /bin/sh, so the tests need a POSIX shell. The dialog
 * tests run on an STA thread and reach private controls and handlers by reflection, then check
 * what was saved by reloading Tools.config from disk. Each instance snapshots Tools.config in the
 * constructor, restores it in Dispose, and works in its own temp directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using iNotepad.Command;
using iNotepad.Forms.Tools;
using iNotepad.Setting.Tools;
using Xunit;

namespace iNotepad.Tests
{
    /// <summary>
    /// Tools.config lives beside the test host; each test keeps the file that was there and puts it back.
    /// </summary>
    public class ToolsTests : IDisposable
    {
        private readonly string config = Path.Combine(Application.StartupPath, "Tools.config");
        /// <summary>
        /// Null means no Tools.config existed, so Dispose deletes any file the test created.
        /// </summary>
        private readonly byte[] saved;
        /// <summary>
        /// Tests use this folder for input files and for the working directory of spawned
        /// processes.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ToolsTests" + Guid.NewGuid().ToString("N"));

        public ToolsTests()
        {
            saved = File.Exists(config) ? File.ReadAllBytes(config) : null;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The original bytes are restored exactly rather than re-saved through ToolsManager.
            if (saved != null)
            {
                File.WriteAllBytes(config, saved);
            }
            else if (File.Exists(config))
            {
                File.Delete(config);
            }
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Builds one Item element with its child items nested inside it. Title and command are
        /// inserted unescaped, so they must not contain XML markup characters.
        /// </summary>
        private static string Item(string title, string command, string children = "")
        {
            return "<Item><Title>" + title + "</Title><Command>" + command + "</Command><StartPath /><IconPath />"
                + "<Type>Dos</Type><ActiveWindow>SaveNone</ActiveWindow><ShowWindow>False</ShowWindow>"
                + "<CaptureOutput>True</CaptureOutput><PromptForModify>False</PromptForModify>" + children + "</Item>";
        }

        /// <summary>
        /// Flattens a tree to "Title:Command(children)". For example, a Group with no command
        /// holding A (which holds A1) and B gives "Group:(A:a(A1:a1),B:b)".
        /// </summary>
        private static string Tree(IEnumerable<Tool> tools)
        {
            return string.Join(",", tools.Select(t => t.Title + ":" + t.Command + (t.Tools.Count > 0 ? "(" + Tree(t.Tools) + ")" : "")));
        }

        [Fact]
        public void EveryLevelLoadsAndSurvivesSave()
        {
            File.WriteAllText(config, "<Items>" + Item("Group", "", Item("A", "a", Item("A1", "a1")) + Item("B", "b")) + Item("Top", "t") + "</Items>");
            ToolsManager manager = new ToolsManager();
            Assert.True(manager.Load());
            Assert.Equal("Group:(A:a(A1:a1),B:b),Top:t", Tree(manager.Tools));
            // Saving and then loading into a fresh manager proves that every level survives a
            // round trip, not only the first.
            Assert.True(manager.Save());

            ToolsManager reread = new ToolsManager();
            Assert.True(reread.Load());
            Assert.Equal("Group:(A:a(A1:a1),B:b),Top:t", Tree(reread.Tools));
        }

        /// <summary>Runs Tool from a thread with a synchronization context, as the main window does, until it exits.</summary>
        private static List<string> Execute(Tool tool, bool cancel, params string[] filenames)
        {
            List<string> events = new List<string>();
            FindReplaceTests.RunSta(() =>
            {
                FindReplaceTests.QueueContext context = new FindReplaceTests.QueueContext();
                // Tool is expected to post its events to this context, which is why the first
                // handler asserts that output arrives on this thread.
                SynchronizationContext.SetSynchronizationContext(context);
                int thread = Thread.CurrentThread.ManagedThreadId;
                tool.OutputLineReceived += (s, e) => Assert.Equal(thread, Thread.CurrentThread.ManagedThreadId);
                // Setting Cancel here is the only way a run is stopped before its process starts.
                tool.BeforeProcessStart += (s, e) => { events.Add("start"); e.Cancel = cancel; };
                tool.OutputLineReceived += (s, e) => events.Add("out " + e.Line);
                tool.ErrorLineReceived += (s, e) => events.Add("err " + e.Line);
                tool.ProcessExited += (s, e) => events.Add("exited");
                foreach (string filename in filenames)
                {
                    // Execute still returns true when BeforeProcessStart cancels the run.
                    Assert.True(tool.Execute(filename));
                }
                // Pumping stops once there is one "exited" per file. A cancelled run never exits,
                // so its short 1000 ms limit only bounds the wait.
                context.Pump(() => events.Count(e => e == "exited") == filenames.Length, cancel ? 1000 : 20000);
            });
            return events;
        }

        [Fact]
        public void DosToolRunsWithFileParametersAndReportsEachLine()
        {
            string file = Path.Combine(dir, "input.txt");
            File.WriteAllLines(file, new[] { "first", "second" });
            // For input.txt, %n gives "input", %e gives ".txt" and %f gives the full path. %p as
            // StartPath makes the folder the working directory, so pwd prints dir. The factory
            // gives each run a fresh Tool with no handlers attached.
            Func<Tool> tool = () => new Tool { Title = "show", Type = CommandType.Dos, ShowWindow = false, CaptureOutput = true, StartPath = "%p",
                Command = "/bin/sh -c \"echo %n %e; pwd; cat %f; echo oops >&2; touch ran\"" };

            List<string> events = Execute(tool(), false, file);
            // Output and error lines are compared separately because their order relative to each
            // other is not fixed.
            Assert.Equal(new[] { "start", "out input .txt", "out " + dir, "out first", "out second", "exited" }, events.Where(e => !e.StartsWith("err")));
            Assert.Equal(new[] { "err oops" }, events.Where(e => e.StartsWith("err")));
            // "ran" is created in the working directory, which proves that the process ran and
            // that StartPath was applied.
            Assert.True(File.Exists(Path.Combine(dir, "ran")));

            File.Delete(Path.Combine(dir, "ran"));
            // When cancelled, only "start" is raised and no process runs, so "ran" is never
            // created.
            Assert.Equal(new[] { "start" }, Execute(tool(), true, file));
            Assert.False(File.Exists(Path.Combine(dir, "ran")));
        }

        [Fact]
        public void ProcessRunnerDrainsBothStreamsBeforeExitAndKillStopsIt()
        {
            FindReplaceTests.RunSta(() =>
            {
                ProcessRunner runner = new ProcessRunner();
                int lines = 0;
                bool countedAtExit = false;
                ManualResetEvent exited = new ManualResetEvent(false);
                runner.ErrorLineReceived += (s, e) => Interlocked.Increment(ref lines);
                // The count is sampled when ProcessExited is raised, so this is true only if all
                // 20000 stderr lines were delivered before the exit event.
                runner.ProcessExited += (s, e) => { countedAtExit = lines == 20000; exited.Set(); };
                runner.Start("/bin/sh", "-c \"seq 20000 >&2\"");
                Assert.True(exited.WaitOne(20000));
                Assert.True(countedAtExit);
                Assert.False(runner.IsRunning);
                // Kill on a runner whose process has already exited is expected not to throw.
                runner.Kill();

                exited.Reset();
                // The same runner is reused. The sleep keeps the process alive long enough for
                // Kill to be what ends it.
                runner.Start("/bin/sh", "-c \"sleep 30; echo never\"");
                Assert.True(runner.IsRunning);
                runner.Kill();
                // Killing still raises ProcessExited, and IsRunning turns false.
                Assert.True(exited.WaitOne(5000));
                Assert.False(runner.IsRunning);
            });
        }

        [Fact]
        public void AnEarlierRunsExitLeavesTheLaterRunRunning()
        {
            // The file names make %n equal 0 and 1, so the first run exits while the second is
            // still sleeping.
            File.WriteAllText(Path.Combine(dir, "0.txt"), "");
            File.WriteAllText(Path.Combine(dir, "1.txt"), "");
            Tool tool = new Tool { Title = "wait", Type = CommandType.Dos, ShowWindow = false, CaptureOutput = true, Command = "/bin/sh -c \"sleep %n; echo done %n\"" };

            List<string> events = Execute(tool, false, Path.Combine(dir, "0.txt"), Path.Combine(dir, "1.txt"));
            // Both lines must arrive, which shows that the first exit did not stop the later run.
            // They are sorted so the check does not depend on order.
            Assert.Equal(new[] { "out done 0", "out done 1" }, events.Where(e => e.StartsWith("out")).OrderBy(e => e));
        }

        /// <summary>Shows the dialog on a window thread and runs Body with it and its tree.</summary>
        private static void WithDialog(Action<ToolsSetting, TreeView> Body)
        {
            // Body receives the shown dialog and its private tvTools tree.
            FindReplaceTests.RunSta(() =>
            {
                using (ToolsSetting dialog = new ToolsSetting())
                {
                    dialog.Show();
                    Body(dialog, FindReplaceTests.Field<TreeView>(dialog, "tvTools"));
                }
            });
        }

        private static void Click(ToolsSetting dialog, TreeNode node)
        {
            // The private click handler is invoked directly, standing in for a real mouse click.
            typeof(ToolsSetting).GetMethod("tvTools_NodeMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(dialog, new object[] { node.TreeView, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
        }

        private static void Press(ToolsSetting dialog, string item, string title = null, string command = null)
        {
            // Fields are filled in before the named toolbar or menu item is clicked, so the click
            // acts on the new text.
            if (title != null) FindReplaceTests.Field<TextBox>(dialog, "txtTitle").Text = title;
            if (command != null) FindReplaceTests.Field<TextBox>(dialog, "txtCommand").Text = command;
            FindReplaceTests.Field<ToolStripItem>(dialog, item).PerformClick();
        }

        private static string Saved()
        {
            ToolsManager manager = new ToolsManager();
            Assert.True(manager.Load());
            return Tree(manager.Tools);
        }

        [Fact]
        public void DialogAddsToolsAndCancelDropsOnlyUnsavedOnes()
        {
            // The Tools.config from the base directory is expected to hold a single top-level
            // "Tools" group.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tools.config"), config, true);
            WithDialog((dialog, tree) =>
            {
                // A child is added under "Tools" and saved. After reselecting "Tools", the typed
                // rename "Renamed" is cancelled. The title should revert while the saved child
                // stays.
                Click(dialog, tree.Nodes[0]);
                Press(dialog, "tsmAddChildTool");
                Press(dialog, "tsbSave", "List", "ls -l");
                Click(dialog, tree.Nodes[0]);
                Press(dialog, "tsbCancel", "Renamed");
                Assert.Equal(new[] { "Tools" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Tools", FindReplaceTests.Field<TextBox>(dialog, "txtTitle").Text);
            });
            Assert.Equal("Tools:(List:ls -l)", Saved());

            // With no config the tree starts empty, so adding a sibling creates the first
            // top-level tool.
            File.Delete(config);
            WithDialog((dialog, tree) =>
            {
                Press(dialog, "tsmAddSiblingTool");
                Press(dialog, "tsbSave", "First", "ls");
            });
            Assert.Equal("First:ls", Saved());
        }

        [Fact]
        public void DialogSavesTheFieldsOfTheNodeChosenWithTheKeyboard()
        {
            File.WriteAllText(config, "<Items>" + Item("A", "a") + Item("B", "b") + "</Items>");
            WithDialog((dialog, tree) =>
            {
                Click(dialog, tree.Nodes[0]);
                // The Down key moves the selection to B without a click, so Save must write to the
                // node chosen with the keyboard. B's command stays "b" because only the title was
                // typed.
                typeof(TreeView).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(tree, new object[] { new KeyEventArgs(Keys.Down) });
                Assert.Same(tree.Nodes[1], tree.SelectedNode);
                Press(dialog, "tsbSave", "B2");
            });
            Assert.Equal("A:a,B2:b", Saved());
        }
    }
}
