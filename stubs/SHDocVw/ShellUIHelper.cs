// Stand-in for SHDocVw's ShellUIHelper (the shell's Add Favorite dialog): no dialog; the address is
// written as an Internet shortcut (.url, named after the title) into the Favorites folder that
// the favorites menu reads, when there is one (Mono on Linux has none, and nothing is written).
using System;
using System.IO;
using System.Text;

namespace SHDocVw
{
    public interface ShellUIHelper
    {
        void AddFavorite(string URL, string Title);
    }

    public class ShellUIHelperClass : ShellUIHelper
    {
        /// <summary>
        /// The folder the shortcuts go into.
        /// </summary>
        public string FavoritesFolder = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);

        public void AddFavorite(string URL, string Title)
        {
            if (string.IsNullOrEmpty(FavoritesFolder) || !Directory.Exists(FavoritesFolder))
            {
                return;
            }
            string name = string.IsNullOrEmpty(Title) ? URL : Title;
            foreach (char c in "\\/:*?\"<>|")
            {
                name = name.Replace(c, '_');
            }
            File.WriteAllText(Path.Combine(FavoritesFolder, name + ".url"), "[InternetShortcut]\r\nURL=" + URL + "\r\n", Encoding.Default);
        }
    }
}
