using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iNotepad.Command;

namespace iNotepad.CommandPrompt
{
    /// <summary>
    /// A console in a text box: the user types a command line after the prompt and presses
    /// Enter. The line runs through the platform's command interpreter (cmd.exe /c on Windows,
    /// /bin/sh -c elsewhere) in StartPath; its output and error lines are appended as they come,
    /// then a new prompt. cls, history and cd (with or without /D) are handled by the box itself.
    /// </summary>
    public class ShellTextBox : TextBox
    {
        /// <summary>
        /// Where the text after the prompt begins
        /// </summary>
        private int inputStart;
        private List<string> history;

        private string startPath;
        /// <summary>
        /// The folder commands run in, shown by the prompt
        /// </summary>
        public string StartPath
        {
            get { return startPath; }
            set { startPath = value; }
        }

        private ProcessRunner runner;
        /// <summary>
        /// The runner of the last command started, for stopping it
        /// </summary>
        public ProcessRunner Runner
        {
            get { return runner; }
            set { runner = value; }
        }

        /// <summary>
        /// Tab is caught by the box and raised here instead of moving the focus
        /// </summary>
        public event KeyEventHandler TabKeyPress;

        public ShellTextBox()
        {
            history = new List<string>();
            startPath = Directory.GetCurrentDirectory();
            WritePrompt();
        }

        /// <summary>
        /// Appends Text at the end of the command line
        /// </summary>
        public void WriteText(string Text)
        {
            this.AppendText(Text);
        }

        /// <summary>
        /// Runs a command line as if the user had typed it after the prompt and pressed Enter
        /// </summary>
        public void Execute(string CommandLine)
        {
            string command = CommandLine.Trim();
            this.Select(inputStart, this.TextLength - inputStart);
            this.SelectedText = command + "\r\n";
            inputStart = this.TextLength;
            if (command.Length == 0)
            {
                WritePrompt();
                return;
            }
            history.Add(command);

            Match cd = Regex.Match(command, @"^cd\s+(?:/d\s+)?(.+)$", RegexOptions.IgnoreCase);
            if (string.Compare(command, "cls", true) == 0)
            {
                this.Clear();
            }
            else if (string.Compare(command, "history", true) == 0)
            {
                foreach (string item in history)
                {
                    WriteLine(item);
                }
            }
            else if (cd.Success)
            {
                string path = Path.Combine(startPath, cd.Groups[1].Value.Trim().Trim('"'));
                if (Directory.Exists(path))
                {
                    startPath = Path.GetFullPath(path);
                }
                else
                {
                    WriteLine(ResourceHelper.GetString("SFilePathNotExists"));
                }
            }
            else
            {
                Run(command);
                return;
            }
            WritePrompt();
        }

        /// <summary>
        /// Starts the command in the interpreter; the prompt comes back when it exits
        /// </summary>
        private void Run(string command)
        {
            ProcessRunner process = new ProcessRunner();
            process.CreateNoWindow = true;
            process.WorkingDirectory = startPath;
            process.OutputLineReceived += new LineReceivedEventHandler(Runner_LineReceived);
            process.ErrorLineReceived += new LineReceivedEventHandler(Runner_LineReceived);
            process.ProcessExited += new EventHandler(Runner_ProcessExited);
            runner = process;
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    process.Start("cmd.exe", "/c " + command);
                }
                else
                {
                    // The command line becomes one quoted argument of the shell.
                    process.Start("/bin/sh", "-c \"" + Regex.Replace(command, "[\\\\\"$`]", "\\$0") + "\"");
                }
            }
            catch (Exception ex)
            {
                runner = null;
                WriteLine(ex.Message);
                WritePrompt();
            }
        }

        private void Runner_LineReceived(object sender, LineReceivedEventArgs e)
        {
            WriteLine(e.Line);
        }

        private void Runner_ProcessExited(object sender, EventArgs e)
        {
            if (runner == sender)
            {
                runner = null;
            }
            WritePrompt();
        }

        private bool IsRunning
        {
            get { return runner != null && runner.IsRunning; }
        }

        /// <summary>
        /// Output goes before the text typed after the prompt while a command runs
        /// </summary>
        private void WriteLine(string Line)
        {
            int length = this.TextLength;
            this.Select(inputStart, 0);
            this.SelectedText = Line + "\r\n";
            inputStart += this.TextLength - length;
            this.Select(this.TextLength, 0);
        }

        private void WritePrompt()
        {
            this.AppendText(startPath + ">");
            inputStart = this.TextLength;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Tab || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab && e.Modifiers == Keys.None)
            {
                e.SuppressKeyPress = true;
                if (TabKeyPress != null)
                {
                    TabKeyPress(this, e);
                }
                return;
            }
            if (e.KeyCode == Keys.Enter)
            {
                // A new command waits until the running one has exited.
                e.SuppressKeyPress = true;
                if (!IsRunning)
                {
                    Execute(this.Text.Substring(inputStart));
                }
                return;
            }
            // The text before the prompt cannot be deleted.
            if ((e.KeyCode == Keys.Back && this.SelectionStart <= inputStart && this.SelectionLength == 0)
                || ((e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete) && this.SelectionStart < inputStart))
            {
                e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Typing always goes to the command line.
            if (this.SelectionStart < inputStart)
            {
                this.Select(this.TextLength, 0);
            }
            base.OnKeyPress(e);
        }
    }
}
