/*
 * Starts the editor as a single instance and routes unhandled errors to the user or a log. Main
 * skips the instance check under a debugger. Otherwise it takes a named mutex; if the mutex cannot
 * be created and SingleInstance.HandleRunningInstance reports a running copy, it exits. It then
 * attaches handlers for exceptions on the UI thread and on other threads, and runs frmMain with
 * the command-line arguments. The mutex is released in a finally block. Both handlers ignore the
 * collection-modified error, show IO and access errors to the user, and log everything else.
 */
using System;
using System.IO;
using System.Windows.Forms;
using iNotepad.Setting;
using iNotepad.Forms;
using iNotepad.Forms.Document;
using iNotepad.Common;
using iNotepad.Addin;

namespace iNotepad
{
    /// <summary>
    /// Static program class
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Every copy builds the same name from a fixed prefix and suffix, so CreateMutex can
        /// detect a copy that is already running.
        /// </summary>
        private const string iNotepadMutex = "iNotepad" + "5a054ffb93664aa3b80861b21f665d82";

        /// <summary>
        /// Application main entry point
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // Under a debugger no mutex is taken, so a debug run can start beside a running copy.
            if(!System.Diagnostics.Debugger.IsAttached)
            {
                // Verify whether mutex can be created.
                // If not, verify if the notepad  instance is running.
                if (!SingleInstance.CreateMutex(iNotepadMutex))
                {
                    // Notepad instance is running.
                    bool isRunning = SingleInstance.HandleRunningInstance(args);
                    // When no running copy takes over, startup goes on as a further instance.
                    if(isRunning)
                        return;
                }
            }

            // Both handlers are attached before Application.Run, so errors raised while frmMain is
            // built or while its message loop runs reach them.
            try
            {
                //捕获UI线程异常   
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                //捕获非UI线程异常   
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                Application.EnableVisualStyles();
                // This has to run before any window is created, which is why it comes before
                // frmMain is constructed.
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmMain(args));
            }
            finally
            {
                SingleInstance.ReleaseMutex();
            }
        }

        /// <summary>
        /// 处理 UI 线程异常
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // The match is on the start of the message text, so only the English or Chinese
            // wording of this error is ignored; other wordings fall through to logging.
            if (e.Exception.Message.StartsWith("Collection was modified after the enumerator was instantiated.", StringComparison.OrdinalIgnoreCase) ||
                e.Exception.Message.StartsWith("集合在枚举数实例化后进行了修改。", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // File and access errors are shown to the user instead of being logged, and the
            // application keeps running.
            if (e.Exception is IOException || e.Exception is UnauthorizedAccessException)
            {
                Functions.ShowMessageInfo(e.Exception.Message);
                return;
            }

            if (System.Diagnostics.Debugger.IsAttached)
            {
                LogManager.WriteLog(string.Format("{0}\r\n{1}", e.Exception.Message, e.Exception.StackTrace));
            }
            else
            {
                LogManager.WriteLog(e.Exception.Message);
            }
        }
        /// <summary>
        /// 处理非 UI 线程异常
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The value starts empty so that the catch and finally blocks can use it at whatever
            // point the report stopped.
            String sErrorMsg = "";
            try
            {
                Exception ex = (Exception)e.ExceptionObject;

                // The same message filter as the UI-thread handler.
                if (ex.Message.StartsWith("Collection was modified after the enumerator was instantiated.", StringComparison.OrdinalIgnoreCase) ||
                    ex.Message.StartsWith("集合在枚举数实例化后进行了修改。", StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }


                if (ex is IOException || ex is UnauthorizedAccessException)
                {
                    Functions.ShowMessageInfo(ex.Message);
                    return;
                }

                if (System.Diagnostics.Debugger.IsAttached)
                {
                    sErrorMsg += "++++++++++++++++++++++++++++UNHANDELD EXCEPTION++++++++++++++++++++++++++++++++++++++++++++" + "\r\n";
                    sErrorMsg += DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss:fff") + "\r\n";
                    sErrorMsg += "CLS Terminating = " + e.IsTerminating.ToString() + "\r\n";
                    sErrorMsg += "------------------------------------------------------------------------------------------" + "\r\n";
                    sErrorMsg += "Exception:" + "\r\n";
                    sErrorMsg += "Message: " + ex.Message + "\r\n";
                    sErrorMsg += "Source:  " + ex.Source + "\r\n";
                    sErrorMsg += "StackTrace:  " + ex.StackTrace + "\r\n";

                    sErrorMsg += "==========================================================================================" + "\r\n";
                    sErrorMsg += "Innerexception Message: " + "\r\n";

                    if (ex.InnerException != null)
                    {
                        sErrorMsg += ex.InnerException.Message + "\r\n";
                        sErrorMsg += "Source:  " + ex.InnerException.Source + "\r\n";
                        sErrorMsg += "StackTrace:  " + ex.InnerException.StackTrace + "\r\n";
                    }

                    sErrorMsg += "==========================================================================================" + "\r\n";

                    LogManager.WriteLog(sErrorMsg);
                }
                else
                {
                    sErrorMsg = ex.Message;
                    LogManager.WriteLog(sErrorMsg);
                }
            }
            catch (Exception exc)
            {
                // If building or writing the report throws, the part built so far is shown
                // together with the new error.
                Functions.ShowMessageInfo(sErrorMsg + " additional problem: " + exc.Message);
            }
            finally
            {
                // Under a debugger the full report is shown, else only the message.
                if (e.IsTerminating)
                {
                    // The finally block also runs after the early returns above, so this message
                    // appears for every terminating exception.
                    Functions.ShowMessageInfo(sErrorMsg);
                }
            }
        }
    }
}
