using System.Runtime.InteropServices;

namespace iNotepad.Common
{
    /// <summary>
    /// Class ShellIcon.
    /// </summary>
    public class ShellIcon
    {
        /// <summary>
        /// Gets Small Icon.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns></returns>
        public static System.Drawing.Icon GetSmallIcon(string fileName)
        {
            Win32.SHFILEINFO shinfo = new Win32.SHFILEINFO();
            // The result of SHGetFileInfo is not checked; on failure hIcon stays zero.
            Win32.SHGetFileInfo(
                fileName,
                0,
                ref shinfo,
                (uint)Marshal.SizeOf(shinfo),
                (uint)(Win32.FileInfoFlags.SHGFI_ICON | Win32.FileInfoFlags.SHGFI_SMALLICON)
            );
            // Icon.FromHandle does not take ownership, so the icon is copied and the shell's
            // native handle is destroyed.
            System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shinfo.hIcon).Clone();
            Win32.DestroyIcon(shinfo.hIcon);
            return icon;
        }
        /// <summary>
        /// Gets Large Icon.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns></returns>
        public static System.Drawing.Icon GetLargeIcon(string fileName)
        {
            Win32.SHFILEINFO shinfo = new Win32.SHFILEINFO();
            Win32.SHGetFileInfo(
                fileName,
                0,
                ref shinfo,
                (uint)Marshal.SizeOf(shinfo),
                (uint)(Win32.FileInfoFlags.SHGFI_ICON | Win32.FileInfoFlags.SHGFI_LARGEICON)
            );
            System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shinfo.hIcon).Clone();
            Win32.DestroyIcon(shinfo.hIcon);
            return icon;
        }
    }
}
