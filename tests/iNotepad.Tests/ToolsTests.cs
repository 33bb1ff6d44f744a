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
        private readonly byte[] saved;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ToolsTests" + Guid.NewGuid().ToString("N"));

        public ToolsTests()
        {
            saved = File.Exists(config) ? File.ReadAllBytes(config) : null;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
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

        private static string Item(string title, string command, string children = "")
        {
            return "<Item><Title>" + title + "</Title><Command>" + command + "</Command><StartPath /><IconPath />"
                + "<Type>Dos</Type><ActiveWindow>SaveNone</ActiveWindow><ShowWindow>False</ShowWindow>"
                + "<CaptureOutput>True</CaptureOutput><PromptForModify>False</PromptForModify>" + children + "</Item>";
        }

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
            Assert.True(manager.Save());

            ToolsManager reread = new ToolsManager();
            Assert.True(reread.Load());
            Assert.Equal("Group:(A:a(A1:a1),B:b),Top:t", Tree(reread.Tools));
        }

        /// <summary>Runs Tool from a thread with a synchronization context, as the main window does, until it exits.</summary>
        private static List<string> Execute(Tool tool, string filename, bool cancel)
        {
            List<string> events = new List<string>();
            FindReplaceTests.RunSta(() =>
            {
                FindReplaceTests.QueueContext context = new FindReplaceTests.QueueContext();
                SynchronizationContext.SetSynchronizationContext(context);
                int thread = Thread.CurrentThread.ManagedThreadId;
                tool.OutputLineReceived += (s, e) => Assert.Equal(thread, Thread.CurrentThread.ManagedThreadId);
                tool.BeforeProcessStart += (s, e) => { events.Add("start"); e.Cancel = cancel; };
                tool.OutputLineReceived += (s, e) => events.Add("out " + e.Line);
                tool.ErrorLineReceived += (s, e) => events.Add("err " + e.Line);
                tool.ProcessExited += (s, e) => events.Add("exited");
                Assert.True(tool.Execute(filename));
                context.Pump(() => events.Contains("exited"), cancel ? 1000 : 20000);
            });
            return events;
        }

        [Fact]
        public void DosToolRunsWithFileParametersAndReportsEachLine()
        {
            string file = Path.Combine(dir, "input.txt");
            File.WriteAllLines(file, new[] { "first", "second" });
            Func<Tool> tool = () => new Tool { Title = "show", Type = CommandType.Dos, ShowWindow = false, CaptureOutput = true, StartPath = "%p",
                Command = "/bin/sh -c \"echo %n %e; pwd; cat %f; echo oops >&2; touch ran\"" };

            List<string> events = Execute(tool(), file, false);
            Assert.Equal(new[] { "start", "out input .txt", "out " + dir, "out first", "out second", "exited" }, events.Where(e => !e.StartsWith("err")));
            Assert.Equal(new[] { "err oops" }, events.Where(e => e.StartsWith("err")));
            Assert.True(File.Exists(Path.Combine(dir, "ran")));

            File.Delete(Path.Combine(dir, "ran"));
            Assert.Equal(new[] { "start" }, Execute(tool(), file, true));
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
                runner.ProcessExited += (s, e) => { countedAtExit = lines == 20000; exited.Set(); };
                runner.Start("/bin/sh", "-c \"seq 20000 >&2\"");
                Assert.True(exited.WaitOne(20000));
                Assert.True(countedAtExit);
                Assert.False(runner.IsRunning);
                runner.Kill();

                exited.Reset();
                runner.Start("/bin/sh", "-c \"sleep 30; echo never\"");
                Assert.True(runner.IsRunning);
                runner.Kill();
                Assert.True(exited.WaitOne(5000));
                Assert.False(runner.IsRunning);
            });
        }

        [Fact]
        public void DialogAddsAToolUnderTheShippedGroup()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tools.config"), config, true);
            FindReplaceTests.RunSta(() =>
            {
                using (ToolsSetting dialog = new ToolsSetting())
                {
                    dialog.Show();
                    TreeView tree = FindReplaceTests.Field<TreeView>(dialog, "tvTools");
                    typeof(ToolsSetting).GetMethod("tvTools_NodeMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(dialog, new object[] { tree, new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 0, 0) });
                    FindReplaceTests.Field<ToolStripMenuItem>(dialog, "tsmAddChildTool").PerformClick();
                    FindReplaceTests.Field<TextBox>(dialog, "txtTitle").Text = "List";
                    FindReplaceTests.Field<TextBox>(dialog, "txtCommand").Text = "ls -l";
                    FindReplaceTests.Field<ToolStripButton>(dialog, "tsbSave").PerformClick();
                }
            });
            ToolsManager manager = new ToolsManager();
            Assert.True(manager.Load());
            Assert.Equal("Tools:(List:ls -l)", Tree(manager.Tools));
        }
    }
}
