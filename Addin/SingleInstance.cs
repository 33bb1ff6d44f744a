/*
 * Keeps an application to one running process by three separate means: a named mutex, a flag file
 * under the common application data folder, and a search for another process with the same
 * executable file name. When another process is found, its main window is brought to the
 * foreground. The overloads that take arguments first send them to that window as one quoted
 * string in a WM_COPYDATA message. The mutex and the flag file path are held in static fields.
 * CreateMutex must run before ReleaseMutex has anything to close, and InitRunFlag and
 * DisposeRunFlag both use the path resolved by RunFlag.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using iNotepad.Common;
using System.IO;

namespace iNotepad.Addin 
{
    /// <summary>
    /// 単一プロセスにてアプリケーションの動作を確認
    /// </summary>
    public static class SingleInstance
    {
        /// <summary>
        /// プロセスを最小化
        /// </summary>
        private const int WS_SHOWMIN = 0;
        /// <summary>
        /// プロセスをノーマルスタイルで表示
        /// </summary>
        private const int WS_SHOWNORMAL = 1;
        /// <summary>
        /// プロセスを最大化
        /// </summary>
        private const int WS_SHOWMAX = 2;

        #region API

       /// <summary>
        /// 指定されたウィンドウの表示状態を設定する
        /// </summary>
        /// <param name="hWnd">ウィンドウのハンドル</param>
        /// <param name="cmdShow">表示状態を定義した定数を指定</param>
        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        /// <summary>
        /// ウィンドウをアクティブにする
        /// </summary>
        /// <param name="hWnd">ウィンドウのハンドル</param>
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        #endregion

        #region Field

        /// <summary>
        /// Cached flag file path, null until RunFlag is first read or set.
        /// </summary>
        private static string runFlagFullname;
        /// <summary>
        /// Kept in a static field so the mutex stays referenced for the life of the process after
        /// CreateMutex.
        /// </summary>
        private static Mutex mutex;

        #endregion

        #region Method

        /// <summary>
        /// 実行中のプロセスを取得
        /// </summary>
        /// <returns>該当プロセスを返却</returns>
        public static System.Diagnostics.Process GetRunningInstance()
        {
            System.Diagnostics.Process current = System.Diagnostics.Process.GetCurrentProcess();
            string currentPath = Path.GetFileName(current.MainModule.FileName);

            // Narrows the candidates by process name, then compares executable file names without
            // their folders.
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(current.ProcessName);
            foreach (System.Diagnostics.Process process in processes)
            {
                // The match ignores case, and the current process is excluded by its Id, so two
                // copies started from different folders still match each other.
                if (string.Compare(currentPath, Path.GetFileName(process.MainModule.FileName), StringComparison.OrdinalIgnoreCase) == 0 && process.Id != current.Id)
                {
                    return process;
                }
            }
            // No other process with the same executable file name was found.
            return null;
        }

        /// <summary>
        /// 指定したプロセスの動作を管理
        /// </summary>
        /// <param name="instance">プロセス</param>
        /// <returns>true:実行中 false:該当動作なし</returns>
        public static bool HandleRunningInstance(System.Diagnostics.Process instance)
        {
            return SetForegroundWindow(instance.MainWindowHandle);
        }

        /// <summary>
        /// 指定したプロセスの動作を管理
        /// </summary>
        /// <param name="instance">プロセス</param>
        /// <param name="args">起動パラメータ</param>
        /// <returns>true:実行中 false:該当動作なし</returns>
        public static bool HandleRunningInstance(System.Diagnostics.Process instance, string[] args)
        {
            string arg = string.Empty;
            // Each argument is quoted and prefixed with a space, so {"a.txt", "b c"} becomes `
            // "a.txt" "b c"` and an empty array gives an empty string.
            foreach (string tmp in args) arg += " " + "\"" + tmp + "\"";

            Common.Win32.COPYDATASTRUCT cds;
            cds.dwData = (System.IntPtr)1024;
            cds.lpData = arg;
            // The length counts bytes in the system default encoding, not characters.
            cds.cbData = System.Text.Encoding.Default.GetBytes(arg).Length + 1;//最後の 1 は \0 の分

            // The same 1024 is passed both as the message parameter and as dwData.
            Common.Win32.SendMessage(instance.MainWindowHandle, Win32.WM_COPYDATA, 1024, ref cds);
            
            // The result reflects only the foreground switch, not whether the arguments were
            // delivered.
            return SetForegroundWindow(instance.MainWindowHandle);
        }

        /// <summary>
        /// 指定したプロセスの動作を管理
        /// </summary>
        /// <returns>true:実行中 false:該当動作なし</returns>
        public static bool HandleRunningInstance()
        {
            System.Diagnostics.Process instance = GetRunningInstance();
            if (instance != null)
            {
                // Returns true whenever another process exists, even if SetForegroundWindow fails.
                HandleRunningInstance(instance);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定したプロセスの動作を管理
        /// </summary>
        /// <param name="args">起動パラメータ</param>
        /// <returns>true:実行中 false:該当動作なし</returns>
        public static bool HandleRunningInstance(string[] args)
        {
            System.Diagnostics.Process instance = GetRunningInstance();
            if (instance != null)
            {
                HandleRunningInstance(instance, args);
                return true;
            }
            return false;
        }

        /// <summary>
        /// アプリケーション名の排他制御処理
        /// </summary>
        /// <returns>排他制御結果</returns>
        public static bool CreateMutex()
        {
            // Uses the entry assembly's full name as the mutex name, so every copy of the same
            // assembly competes for one mutex.
            return CreateMutex(System.Reflection.Assembly.GetEntryAssembly().FullName);
        }

        /// <summary>
        /// アプリケーション名指定の排他制御処理
        /// </summary>
        /// <param name="name">アプリケーション名</param>
        /// <returns>排他制御結果</returns>
        public static bool CreateMutex(string name)
        {
            bool createdNew = false;
            // Requests initial ownership; createdNew is false when another process already created
            // a mutex with this name.
            mutex = new Mutex(true, name, out createdNew);
            // A return of false means another instance already holds the name.
            return createdNew;
        }

        /// <summary>
        /// Mutexの削除
        /// </summary>
        public static void ReleaseMutex()
        {
            if (mutex != null)
            {
                // Closes the handle but leaves the field set.
                mutex.Close();
            }
        }

        /// <summary>
        /// 起動パスの初期化
        /// </summary>
        public static bool InitRunFlag()
        {
            // An existing file is treated as another instance running, and nothing is created.
            if (File.Exists(RunFlag))
            {
                return false;
            }
            // Creates an empty file whose presence alone is the flag.
            FileStream fileStream = new FileStream(RunFlag, FileMode.Create);
            fileStream.Close();
            fileStream.Dispose();

            return true;
        }

        /// <summary>
        /// 起動パスの解除
        /// </summary>
        public static void DisposeRunFlag()
        {
            // Reads the property once so the existence check and the delete use the same path.
            string runFlag = RunFlag;
            if (File.Exists(runFlag))
            {
                File.Delete(runFlag);
            }
        }

        /// <summary>
        /// 起動パスの取得・設定
        /// </summary>
        public static string RunFlag
        {
            get
            {
                // The path is computed once and then reused until the setter replaces it; setting
                // null makes the next read compute it again.
                if (runFlagFullname == null)
                {
                    string launchPath = System.Reflection.Assembly.GetEntryAssembly().FullName;
                    string commonPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                    // The file name is the assembly full name, so the flag lives directly in the
                    // common application data folder.
                    runFlagFullname = Path.Combine(commonPath, launchPath);
                }
                return runFlagFullname;

            }
            set
            {
                runFlagFullname = value;
            }
        }
        #endregion
    }
}
