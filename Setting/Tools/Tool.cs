/*
 * Holds the settings of one user-defined external command, with nested child commands in Tools,
 * and launches it against a given file. Execute first checks IsOK, may send a save request to this
 * process's main window and may let the user edit the command. It then expands the placeholders
 * through CheckParameter and splits the text into a program and its arguments. A Windows-type
 * command starts through System.Diagnostics.Process, and every other type goes through
 * ProcessRunner, whose output, error and exit events are forwarded to this object's own events
 * when CaptureOutput is set. The Runner field links Execute to the exit handler, which clears it.
 * Clone copies the settings and the child tree but no event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using iNotepad.Command;
using iNotepad.Common;
using System.Runtime.CompilerServices;

namespace iNotepad.Setting.Tools
{
    /// <summary>
    /// 用户自定义工具类
    /// </summary>
    public class Tool : ICloneable
    {
        private string title;
        /// <summary>
        /// 工具标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private string command;
        /// <summary>
        /// 工具命令
        /// </summary>
        public string Command
        {
            get { return command; }
            set { command = value; }
        }

        private string startPath;
        /// <summary>
        /// 工具启动目录
        /// </summary>
        public string StartPath
        {
            get { return startPath; }
            set { startPath = value; }
        }

        private string iconPath;
        /// <summary>
        /// 工具图标
        /// </summary>
        public string IconPath
        {
            get { return iconPath; }
            set { iconPath = value; }
        }

        private CommandType type;
        /// <summary>
        /// 工具类型
        /// </summary>
        public CommandType Type
        {
            get { return type; }
            set { type = value; }
        }

        private ActiveFile activeWindow;
        /// <summary>
        /// 用户自定义工具在执行前，自动保存文件
        /// </summary>
        public ActiveFile ActiveWindow
        {
            get { return activeWindow; }
            set { activeWindow = value; }
        }

        private bool showWindow;
        /// <summary>
        /// DOS 工具要求显示独立窗口
        /// </summary>
        public bool ShowWindow
        {
            get { return showWindow; }
            set { showWindow = value; }
        }

        private bool captureOutput;
        /// <summary>
        /// DOS 工具拦截控制台输出
        /// </summary>
        public bool CaptureOutput
        {
            get { return captureOutput; }
            set { captureOutput = value; }
        }

        private bool promptForModify;
        /// <summary>
        /// DOS 工具要求参数修改提示
        /// </summary>
        public bool PromptForModify
        {
            get
            {
                return promptForModify;
            }
            set
            {
                promptForModify = value;
            }
        }

        /// <summary>
        /// 子工具菜单
        /// </summary>
        public List<Tool> Tools;

        /// <summary>
        /// 命令行执行器
        /// </summary>
        private ProcessRunner Runner;
        /// <summary>
        /// The defaults give a Windows-type tool that shows its window, saves nothing beforehand,
        /// captures no output and has no children. Every string starts empty, so IsOK and
        /// CheckParameter get no null from the constructor.
        /// </summary>
        public Tool()
        {
            title = string.Empty;
            command = string.Empty;
            startPath = string.Empty;
            iconPath = string.Empty;
            type = CommandType.Windows;
            activeWindow = ActiveFile.SaveNone;
            showWindow = true;
            captureOutput = false;
            promptForModify = false;
            Tools = new List<Tool>();
            Runner = null;
        }

        public bool IsOK
        {
            get
            {
                // A tool is runnable only when Title and Command each hold something other than
                // whitespace, and Execute returns false at once otherwise. Because Trim is called
                // directly, a null assigned through either property throws here instead of
                // yielding false.
                return Title.Trim().Length > 0 && Command.Trim().Length > 0;
            }
        }

        public override string ToString()
        {
            return Title;
        }

        /// <summary>
        /// Returns false only when IsOK fails. Past that check it returns true even if
        /// BeforeProcessStart cancels or the command ends up empty, and any exception from starting
        /// reaches the caller because the catch block rethrows it. Filename feeds the %p, %f, %n
        /// and %e placeholders in both Command and StartPath.
        /// </summary>
        public bool Execute(string Filename)
        {
            bool result = false;
            if (!IsOK)
                return result;

            string __command = Command;

            // The save request is sent before the command text is touched. The two save modes
            // differ only in the message code passed, and any other ActiveWindow value sends
            // nothing.
            if (ActiveWindow == ActiveFile.SaveCurrentFile)
            {
                Win32.COPYDATASTRUCT _cds = new Win32.COPYDATASTRUCT();
                _cds.dwData = (IntPtr)1024;
                _cds.lpData = "";
                _cds.cbData = 1;

                Win32.SendMessage(Process.GetCurrentProcess().MainWindowHandle, 1027, 0, ref _cds);
            }
            else if (ActiveWindow == ActiveFile.SaveAllFiles)
            {
                Win32.COPYDATASTRUCT _cds = new Win32.COPYDATASTRUCT();
                _cds.dwData = (IntPtr)1024;
                _cds.lpData = "";
                _cds.cbData = 1;

                Win32.SendMessage(Process.GetCurrentProcess().MainWindowHandle, 1028, 0, ref _cds);
            }

            // The text from Functions.GetSomeString replaces the command only when it is
            // non-empty, so an empty result keeps the stored command. This happens before
            // expansion, so placeholders in the edited text are expanded too.
            if (PromptForModify)
            {
                string _extractstring = Functions.GetSomeString(__command);
                if(!string.IsNullOrEmpty(_extractstring))
                {
                    __command = _extractstring;
                }
            }
            // Expansion comes before splitting, and the split uses the first space or closing
            // quote of the expanded text. A path with spaces substituted into the program part
            // must therefore be quoted in Command to stay whole.
            __command = CheckParameter(__command, Filename);

            try
            {
                string _arguments = string.Empty;
                //1." 开头结束
                if(__command.StartsWith("\""))
                {
                    // For "C:\a b\x.exe" -v, dropping the first quote leaves the closing quote at
                    // index 12, so the program becomes C:\a b\x.exe and the arguments " -v",
                    // leading space included. With no closing quote the whole rest is the program
                    // and there are no arguments.
                    __command = __command.Substring(1);
                    int _nextIndex = __command.IndexOf("\"");
                    if(_nextIndex >0 && _nextIndex < __command.Length)
                    {
                        _arguments = __command.Substring(_nextIndex + 1);
                        __command = __command.Substring(0, _nextIndex);
                    }
                }
                else //2.空格分离
                {
                    // The text splits at its first space, so notepad.exe C:\d\a.txt gives the
                    // program notepad.exe and the arguments C:\d\a.txt. Text with no space, or
                    // starting with one, stays whole as the program.
                    int _nextIndex = __command.IndexOf(" ");
                    if (_nextIndex > 0 && _nextIndex < __command.Length)
                    {
                        _arguments = __command.Substring(_nextIndex + 1);
                        __command = __command.Substring(0, _nextIndex);
                    }
                }

                //根据不同的类型进行不同的方式调用
                switch (Type)
                {
                    // CommandType.Dos and every value other than Windows share this branch.
                    case CommandType.Dos:
                    default:

                        #region Using internal process runner
                        // Each call puts a new runner in the field. Only when CaptureOutput
                        // attaches the exit handler is it cleared again after the process ends.
                        Runner = new ProcessRunner();
                        Runner.CreateNoWindow = !ShowWindow;
                        Runner.WorkingDirectory = CheckParameter(StartPath,Filename);

                        if (CaptureOutput)
                        {
                            Runner.OutputLineReceived += new LineReceivedEventHandler(ProcessRunner_OutputLineReceived);
                            Runner.ErrorLineReceived += new LineReceivedEventHandler(ProcessRunner_ErrorLineReceived);
                            Runner.ProcessExited += new EventHandler(ProcessRunner_ProcessExited);
                        }

                        

                        // Handlers may set Cancel to skip the start, but the runner is created and
                        // subscribed either way. An empty program name is simply not started.
                        CanCanceledEventArgs _e = new CanCanceledEventArgs(false);
                        if (BeforeProcessStart != null)
                        {
                            BeforeProcessStart(this, _e);
                        }
                        if (!_e.Cancel)
                        {
                            if (__command.Length > 0)
                            {
                                Runner.Start(__command, _arguments);
                            }
                        }
                        #endregion

                        break;
                    case CommandType.Windows:

                        #region Using system process runner

                        // This branch ignores ShowWindow and CaptureOutput. It starts the program
                        // with the expanded arguments and working directory and does not wait for
                        // it.
                        Process _process = new Process();
                        _process.StartInfo.FileName = __command;
                        _process.StartInfo.Arguments = _arguments;
                        _process.StartInfo.WorkingDirectory = CheckParameter(StartPath, Filename);

                        CanCanceledEventArgs e = new CanCanceledEventArgs(false);
                        if (BeforeProcessStart != null)
                        {
                            BeforeProcessStart(this, e);
                        }
                        if (!e.Cancel)
                        {
                            if (_process.StartInfo.FileName.Length > 0)
                            {
                                _process.Start();
                            }
                        }
                        // The started program runs on without it; only this handle is released.
                        _process.Dispose();
                        #endregion

                        break;
                }

                result = true;
            }
            catch
            {
                throw;
            }

            return result;
        }



        /*user define event*/
        #region user define event
        public event CanCanceledEventHandler BeforeProcessStart;
        /// <summary>
        /// These events are raised with the runner as sender, not this Tool. They fire only for
        /// runs where CaptureOutput was set at Execute time, because the runner handlers are
        /// attached only then.
        /// </summary>
        public event LineReceivedEventHandler OutputLineReceived;
        public event LineReceivedEventHandler ErrorLineReceived;
        public event EventHandler ProcessExited;

        void ProcessRunner_ProcessExited(object sender, EventArgs e)
        {
            // The runner is killed and cleared once its process reports exit, so the next Execute
            // builds a fresh one. An earlier run's exit leaves a later run's runner alone.
            if (Runner != null && Runner == sender)
            {
                Runner.Kill();
                Runner = null; //使用完毕后，立即消除对象
            }
            /* 激发退出后的事件 */
            if (ProcessExited != null)
            {
                ProcessExited(sender, e);
            }
        }

        void ProcessRunner_ErrorLineReceived(object sender, LineReceivedEventArgs e)
        {
            if (ErrorLineReceived != null)
            {
                ErrorLineReceived(sender, e);
            }
        }

        void ProcessRunner_OutputLineReceived(object sender, LineReceivedEventArgs e)
        {
            if (OutputLineReceived != null)
            {
                OutputLineReceived(sender, e);
            }
        }
        #endregion
        /// <summary>
        /// 检查并置换参数
        /// </summary>
        /// <param name="Parameter">要检查的参数</param>
        /// <returns>已经转换的参数</returns>
        private string CheckParameter(string Parameter,string SourceFilename)
        {
            // Null or empty input yields an empty string, which is how an unset StartPath becomes
            // an empty working directory.
            if (string.IsNullOrEmpty(Parameter))
            {
                return string.Empty;
            }

            // %w becomes the application's startup folder whatever Filename is. Replace is
            // case-sensitive, so %W stays as typed.
            string result = Parameter.Replace("%w", Application.StartupPath);

            string filename = string.IsNullOrEmpty(SourceFilename) ? 
                     string.Empty : SourceFilename.Trim();

            // An existing file uses the Path helpers for the four file placeholders, and %e keeps
            // its leading dot, as in .txt.
            if (File.Exists(filename))
            {
                result = result.Replace("%p", Path.GetDirectoryName(filename));
                result = result.Replace("%f", filename);
                result = result.Replace("%n", System.IO.Path.GetFileNameWithoutExtension(filename));
                result = result.Replace("%e", Path.GetExtension(filename));
            }
            else if (filename.Length > 0 && filename.IndexOf("\\") >= 0)
            {
                // A name that does not exist but contains a backslash is split by hand. For
                // C:\docs\note.txt the last slash is at 7 and the last dot at 12, giving %p
                // C:\docs, %n note and %e .txt.
                int _slashIndex = filename.LastIndexOf("\\");
                int _dotIndex = filename.LastIndexOf(".");
                // A dot before the last slash belongs to a folder name. In C:\v1.2\readme the dot
                // at 5 precedes the slash at 7, so the dot index moves to the length 14, giving %n
                // readme and an empty %e.
                if (_dotIndex < _slashIndex)
                {
                    _dotIndex = filename.Length;
                }
                result = result.Replace("%p", filename.Substring(0, _slashIndex));
                result = result.Replace("%f", filename);
                result = result.Replace("%n", filename.Substring(_slashIndex + 1, _dotIndex - _slashIndex - 1));
                result = result.Replace("%e", filename.Substring(_dotIndex));
            }
            else
            {
                // A blank name, or one without a backslash, clears all four file placeholders so
                // none reaches the command as literal text.
                result = result.Replace("%p", string.Empty);
                result = result.Replace("%f",string.Empty);
                result = result.Replace("%n", string.Empty);
                result = result.Replace("%e", string.Empty);
            }

            return result;
        }
        #region ICloneable Members

        /// <summary>
        /// Copies every setting into a fresh Tool. Subscribers to the events and the current Runner
        /// are not carried over, so the copy starts with no listeners and no runner.
        /// </summary>
        public object Clone()
        {
            Tool _tool = new Tool();

            _tool.Title = Title;
            _tool.Command = Command;
            _tool.StartPath = this.StartPath;
            _tool.IconPath = this.IconPath;
            _tool.Type = this.Type;
            _tool.ActiveWindow = this.ActiveWindow;
            _tool.ShowWindow = this.ShowWindow;
            _tool.CaptureOutput = this.CaptureOutput;
            _tool.PromptForModify = this.PromptForModify;

            Tool _child;
            foreach (Tool _toolchild in this.Tools)
            {
                _child = new Tool();
                // Each child is cloned in turn, so a change made through the clone leaves the source
                // as it was.
                _child = (Tool)_toolchild.Clone();
              
                _tool.Tools.Add(_child);
            }

            return _tool;
        }

        #endregion
    }
}
