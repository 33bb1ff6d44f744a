/*
 * Platform invoke declarations for the Windows user32, shell32 and shdocvw functions the program
 * calls, with the structures and flag values those functions need. Nothing here holds state:
 * callers fill the structures and pass them by reference.
 */
using System;
using System.Runtime.InteropServices;

namespace iNotepad.Common
{
    /// <summary>
    /// Win32 API declarations used by the program
    /// </summary>
    public class Win32
    {
        #region Message
        public const int WM_COPYDATA = 0x004A;

        [StructLayout( LayoutKind.Sequential )]
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// Application-defined value the receiving window can read to tell different kinds of
            /// WM_COPYDATA messages apart.
            /// </summary>
            public IntPtr dwData;
            /// <summary>
            /// Byte count of the data that lpData points to, which tells the receiver how much to
            /// read. lpData is marshaled as an ANSI string.
            /// </summary>
            public int cbData;
            [MarshalAs( UnmanagedType.LPStr )]
            public string lpData;
        }

        /// <summary>
        /// Used with WM_COPYDATA. SendMessage returns only after the target window has handled the
        /// message, so the marshaled data stays valid for the whole call.
        /// </summary>
        [DllImport( "user32.dll", CharSet = CharSet.Auto )]
        public static extern int SendMessage( IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam );
        #endregion

        #region Shell execute
        [Flags]
        public enum SEE_MASK : uint
        {
            CLASSNAME = 0x00000001,
            CLASSKEY = 0x00000003,
            IDLIST = 0x00000004,
            INVOKEIDLIST = 0x0000000c,
            ICON = 0x00000010,
            HOTKEY = 0x00000020,
            NOCLOSEPROCESS = 0x00000040,
            CONNECTNETDRV = 0x00000080,
            FLAG_DDEWAIT = 0x00000100,
            DOENVSUBST = 0x00000200,
            FLAG_NO_UI = 0x00000400,
            UNICODE = 0x00004000,
            NO_CONSOLE = 0x00008000,
            ASYNCOK = 0x00100000,
            HMONITOR = 0x00200000
        }

        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto )]
        public struct ShellExecuteInfo
        {
            /// <summary>
            /// Must be set to the marshaled size of this structure before ShellExecuteEx is called.
            /// </summary>
            public int Size;
            public uint Mask;
            public IntPtr hwnd;
            public string Verb;
            public string File;
            public string Parameters;
            public string Directory;
            public int Show;
            public IntPtr InstApp;
            public IntPtr IDList;
            public string Class;
            public IntPtr hkeyClass;
            public uint HotKey;
            public IntPtr Icon;
            /// <summary>
            /// Receives a process handle only when Mask includes NOCLOSEPROCESS.
            /// </summary>
            public IntPtr Process;
        }

        [DllImport( "shell32.dll", CharSet = CharSet.Auto )]
        public static extern bool ShellExecuteEx( ref ShellExecuteInfo lpExecInfo );
        #endregion

        #region File info
        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto )]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            /// <summary>
            /// Fixed in-place character buffers of 260 and 80 characters, which match the shell's
            /// layout of this structure.
            /// </summary>
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 260 )]
            public string szDisplayName;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 80 )]
            public string szTypeName;
        }

        [Flags]
        public enum FileInfoFlags : uint
        {
            /// <summary>
            /// This value is zero, so it is the default whenever SHGFI_SMALLICON is absent, and any
            /// flag test for it is always true.
            /// </summary>
            SHGFI_LARGEICON = 0x000000000,
            SHGFI_SMALLICON = 0x000000001,
            SHGFI_ICON = 0x000000100
        }

        /// <summary>
        /// With SHGFI_ICON, hIcon receives an icon handle that the caller releases with
        /// DestroyIcon.
        /// </summary>
        [DllImport( "shell32.dll", CharSet = CharSet.Auto )]
        public static extern IntPtr SHGetFileInfo( string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags );

        [DllImport( "user32.dll" )]
        public static extern bool DestroyIcon( IntPtr hIcon );
        #endregion

        #region System
        public const int SPI_SETDESKWALLPAPER = 20;

        [DllImport( "user32.dll", CharSet = CharSet.Auto )]
        public static extern int SystemParametersInfo( int uAction, int uParam, string lpvParam, int fuWinIni );

        [DllImport( "shdocvw.dll", CharSet = CharSet.Unicode )]
        public static extern long DoOrganizeFavDlg( IntPtr hWnd, string lpszRootFolder );
        #endregion
    }
}
