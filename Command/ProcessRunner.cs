using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace iNotepad.Command
{
    /// <summary>
    /// 命令行执行器: runs a console program and hands on its output and error lines.
    /// Both streams are read line by line whether or not anyone listens, so the child never
    /// blocks on a full pipe. Events are raised on the synchronization context of the thread
    /// that called Start when it has one (a window's thread), else on a reader thread.
    /// ProcessExited comes after both streams are drained, or at once after Kill.
    /// </summary>
    public class ProcessRunner
    {
        private Process process;
        private SynchronizationContext context;
        private volatile bool isRunning;
        private volatile bool killed;

        private bool createNoWindow;
        /// <summary>
        /// Runs the program without a console window
        /// </summary>
        public bool CreateNoWindow
        {
            get { return createNoWindow; }
            set { createNoWindow = value; }
        }

        private string workingDirectory;
        /// <summary>
        /// The program's start folder; empty keeps the current folder
        /// </summary>
        public string WorkingDirectory
        {
            get { return workingDirectory; }
            set { workingDirectory = value; }
        }

        /// <summary>
        /// True from Start until the program has exited and its streams are drained
        /// </summary>
        public bool IsRunning
        {
            get { return isRunning; }
        }

        public event LineReceivedEventHandler OutputLineReceived;
        public event LineReceivedEventHandler ErrorLineReceived;
        public event EventHandler ProcessExited;

        public ProcessRunner()
        {
            createNoWindow = true;
            workingDirectory = string.Empty;
        }

        /// <summary>
        /// Starts the program. A program that cannot be started throws, as Process.Start does.
        /// </summary>
        /// <param name="fileName">The program</param>
        /// <param name="arguments">Its command line arguments</param>
        public void Start(string fileName, string arguments)
        {
            Process p = new Process();
            p.StartInfo.FileName = fileName;
            p.StartInfo.Arguments = arguments == null ? string.Empty : arguments;
            p.StartInfo.WorkingDirectory = workingDirectory == null ? string.Empty : workingDirectory;
            p.StartInfo.CreateNoWindow = createNoWindow;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;

            context = SynchronizationContext.Current;
            p.Start();
            process = p;
            isRunning = true;

            killed = false;
            Thread errorReader = new Thread(delegate() { ReadLines(p.StandardError, false); });
            errorReader.IsBackground = true;
            errorReader.Start();
            Thread outputReader = new Thread(delegate() { ReadLines(p.StandardOutput, true); });
            outputReader.IsBackground = true;
            outputReader.Start();

            Thread watcher = new Thread(delegate()
            {
                p.WaitForExit();
                // A killed shell may leave a child that keeps the streams open, so after Kill the
                // exit is reported without waiting for them.
                while (!killed && !(outputReader.Join(50) & errorReader.Join(50)))
                {
                }
                isRunning = false;
                Raise(delegate()
                {
                    if (ProcessExited != null)
                    {
                        ProcessExited(this, EventArgs.Empty);
                    }
                });
            });
            watcher.IsBackground = true;
            watcher.Start();
        }

        /// <summary>
        /// Ends the running program; after it has exited this does nothing
        /// </summary>
        public void Kill()
        {
            if (process == null || !isRunning)
            {
                return;
            }
            try
            {
                if (!process.HasExited)
                {
                    killed = true;
                    process.Kill();
                }
            }
            catch (InvalidOperationException)
            {
                // The program exited between the check and the kill.
            }
        }

        private void ReadLines(StreamReader reader, bool isOutput)
        {
            string line;
            // Lines that come after Kill are dropped.
            while ((line = reader.ReadLine()) != null && !killed)
            {
                LineReceivedEventArgs e = new LineReceivedEventArgs(line);
                Raise(delegate()
                {
                    LineReceivedEventHandler handler = isOutput ? OutputLineReceived : ErrorLineReceived;
                    if (handler != null)
                    {
                        handler(this, e);
                    }
                });
            }
        }

        private void Raise(ThreadStart action)
        {
            if (context != null)
            {
                context.Post(delegate(object state) { action(); }, null);
            }
            else
            {
                action();
            }
        }
    }
}
