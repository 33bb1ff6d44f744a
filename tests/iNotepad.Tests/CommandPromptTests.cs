/*
 * Tests drive a CommandView shell pane: each test builds the view in a shown form, installs a
 * queue-based synchronization context and then runs commands and clicks toolbar buttons, which it
 * reaches through private fields by name. For a command that runs in the background, the test
 * waits with the context's Pump until the shell's Runner is gone. The tests then check the console
 * text line by line. Each test gets its own temporary folder holding an empty b.txt and a
 * subfolder, so the file list has a known content; Dispose deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using iNotepad.CommandPrompt;
using Xunit;

namespace iNotepad.Tests
{
    public class CommandPromptTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each test instance's folder apart from every other run.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "CommandPromptTests" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with exactly these two
        /// entries, which the file-list test expects.
        /// </summary>
        public CommandPromptTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "folder"));
            File.WriteAllText(Path.Combine(dir, "b.txt"), "");
        }

        public void Dispose()
        {
            // The recursive delete also removes files the tests write there, such as console.txt.
            Directory.Delete(dir, true);
        }

        /// <summary>Shows a CommandView in a form on a window's thread and hands it, its shell box and the thread's context to Body.</summary>
        private static void WithView(Action<CommandView, ShellTextBox, FindReplaceTests.QueueContext> Body)
        {
            FindReplaceTests.RunSta(() =>
            {
                using (Form form = new Form())
                {
                    CommandView view = new CommandView();
                    view.Dock = DockStyle.Fill;
                    form.Controls.Add(view);
                    // The form is shown before Body runs, so the controls are live when the test
                    // types into them and reads their text.
                    form.Show();
                    // Set after the controls exist, which install their own context.
                    FindReplaceTests.QueueContext context = new FindReplaceTests.QueueContext();
                    SynchronizationContext.SetSynchronizationContext(context);
                    // The shell box is only held in the private field stxtCommand, so it is
                    // fetched by reflection.
                    Body(view, FindReplaceTests.Field<ShellTextBox>(view, "stxtCommand"), context);
                }
            });
        }

        private static void Click(CommandView view, string button)
        {
            // PerformClick raises the button's Click just as a user click would, so the view's own
            // handler runs.
            FindReplaceTests.Field<ToolStripButton>(view, button).PerformClick();
        }

        [Fact]
        public void OutputAndErrorLinesAppearThenAPrompt()
        {
            WithView((view, shell, context) =>
            {
                // An idle console holds only the prompt, which is the start path followed by '>'.
                string prompt = shell.StartPath + ">";
                Assert.Equal(prompt, shell.Text);
                // One command writes to standard output and to standard error, so both streams
                // reach the console.
                shell.Execute("echo hello; echo oops >&2");
                // Runner is cleared when the command ends; Pump processes queued callbacks until
                // then, giving up after 10 seconds.
                context.Pump(() => shell.Runner == null, 10000);
                string[] lines = shell.Lines;
                Assert.Equal(prompt + "echo hello; echo oops >&2", lines[0]);
                // The two lines are sorted before the check, because output and error arrive
                // separately and their order is not fixed.
                Assert.Equal(new[] { "hello", "oops" }, lines.Skip(1).Take(2).OrderBy(l => l));
                Assert.Equal(prompt, lines[3]);
            });
        }

        [Fact]
        public void ChangedFolderIsListedAndAChosenNameJoinsTheCommandLine()
        {
            WithView((view, shell, context) =>
            {
                // cd is handled at once with no pump, so StartPath has already changed by the next
                // line.
                shell.Execute("cd /D " + dir);
                Assert.Equal(dir, shell.StartPath);
                shell.WriteText("cat ");
                Click(view, "tsbFileList");
                IconicListBox list = FindReplaceTests.Field<IconicListBox>(view, "lbFiles");
                Assert.True(list.Visible);
                // b.txt comes first with image 1, then folder with image 0.
                Assert.Equal(new[] { "b.txt:1", "folder:0" }, list.Items.Cast<IconicListItem>().Select(i => i.Text + ":" + i.ImageIndex));
                list.SelectedIndex = 0;
                // Setting SelectedIndex does not raise Click, so the private handler is invoked
                // directly to pick the item.
                typeof(CommandView).GetMethod("lbFiles_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { list, EventArgs.Empty });
                Assert.False(list.Visible);
                // The picked name is appended to the pending "cat " on the current prompt line.
                Assert.EndsWith(Environment.NewLine + dir + ">cat b.txt", shell.Text);

                // A folder that does not exist leaves StartPath unchanged.
                shell.Execute("cd /D missing");
                Assert.Equal(dir, shell.StartPath);
                // A relative name is resolved against the current StartPath.
                shell.Execute("cd folder");
                Assert.Equal(Path.Combine(dir, "folder"), shell.StartPath);
            });
        }

        [Fact]
        public void HistoryListsTheCommandsClsClearsAndStopEndsASleep()
        {
            WithView((view, shell, context) =>
            {
                shell.Execute("echo one");
                context.Pump(() => shell.Runner == null, 10000);
                Click(view, "tsbHistory");
                // The first three lines are the echo command, its output and the prompt on which
                // history runs. What follows is the history list, which already contains "history"
                // itself, and then a new prompt.
                Assert.Equal(new[] { "echo one", "history", shell.StartPath + ">" }, shell.Lines.Skip(3));

                Click(view, "tsbClear");
                // Clearing leaves nothing but a fresh prompt.
                Assert.Equal(shell.StartPath + ">", shell.Text);

                shell.Execute("sleep 30; echo never");
                // Right after Execute, the 30-second sleep is still running.
                Assert.True(shell.Runner.IsRunning);
                Click(view, "tsbTerminate");
                // The wait is cut off at 5 seconds, well under the sleep, so the prompt returning
                // in time shows that Terminate stopped the command.
                context.Pump(() => shell.Text.EndsWith(">"), 5000);
                // Only the command line and the new prompt remain, so "echo never" never ran.
                Assert.Equal(new[] { shell.StartPath + ">sleep 30; echo never", shell.StartPath + ">" }, shell.Lines);
            });
        }

        [Fact]
        public void SaveWritesTheConsoleText()
        {
            // The file is kept in the test folder so that Dispose removes it.
            string file = Path.Combine(dir, "console.txt");
            WithView((view, shell, context) =>
            {
                shell.Execute("history");
                // The save dialog is modal: a timer on the same thread fills in the name and presses Save.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 500 };
                timer.Tick += (s, e) =>
                {
                    // The open modal form is the save dialog shown by the export button.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog == null)
                    {
                        return;
                    }
                    timer.Stop();
                    Control[] all = Descendants(dialog).ToArray();
                    // The file dialog's editable combo box holds the file name.
                    all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    // The '&' mnemonic marker is stripped before the caption is compared.
                    all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                };
                timer.Start();
                // PerformClick blocks inside the modal dialog until the timer presses Save.
                Click(view, "tsbExport");
                timer.Dispose();
                // The saved file must match the console text exactly.
                Assert.Equal(shell.Text, File.ReadAllText(file));
            });
        }

        /// <summary>
        /// The tree is walked depth first, yielding each control before its children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in Descendants(child))
                {
                    yield return grandchild;
                }
            }
        }
    }
}
