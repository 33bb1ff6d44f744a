// Stand-in for ShellDll.ShellItem, the shell namespace item that the FileBrowser control puts in
// each node's Tag. Here it is a plain file-system entry: Explorer reads only its Path.
namespace ShellDll
{
    public class ShellItem
    {
        private readonly string path;

        public ShellItem(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Full path of the drive, folder or file.
        /// </summary>
        public string Path
        {
            get { return path; }
        }
    }
}
