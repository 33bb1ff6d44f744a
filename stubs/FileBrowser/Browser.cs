// Stand-in for FileBrowser.Browser, the shell namespace browser control that Explorer places:
// a tree of the file system's drives, folders and files. Each node's Tag is a ShellDll.ShellItem
// with the node's Path; a folder lists its content when first expanded. Icons come from
// iNotepad.Common.ShellIcon where the shell offers them (not under Mono).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ShellDll;

namespace FileBrowser
{
    public class Browser : TreeView
    {
        // Marks a folder whose content is not read yet.
        private const string Placeholder = "...";
        private static bool iconsAvailable = true;

        public Browser()
        {
            if (iconsAvailable)
            {
                ImageList = new ImageList();
                ImageList.ColorDepth = ColorDepth.Depth32Bit;
            }
            foreach (string drive in Directory.GetLogicalDrives())
                Nodes.Add(CreateNode(drive, drive, true));
        }

        private TreeNode CreateNode(string text, string path, bool folder)
        {
            TreeNode node = new TreeNode(text);
            node.Tag = new ShellItem(path);
            node.ImageKey = node.SelectedImageKey = IconKey(path, folder);
            if (folder)
                node.Nodes.Add(Placeholder);
            return node;
        }

        /// <summary>
        /// Folders share one icon and files one per extension; an empty key leaves the node
        /// without an icon.
        /// </summary>
        private string IconKey(string path, bool folder)
        {
            if (ImageList == null)
                return string.Empty;
            string key = folder ? "<folder>" : Path.GetExtension(path).ToLowerInvariant();
            if (ImageList.Images.ContainsKey(key))
                return key;
            try
            {
                Icon icon = iNotepad.Common.ShellIcon.GetSmallIcon(path);
                ImageList.Images.Add(key, icon);
                return key;
            }
            catch (Exception)
            {
                // No shell (Mono) or no icon: the tree goes on without icons.
                iconsAvailable = false;
                ImageList = null;
                return string.Empty;
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            if (node.Nodes.Count == 1 && node.Nodes[0].Tag == null && node.Nodes[0].Text == Placeholder)
            {
                string path = ((ShellItem)node.Tag).Path;
                List<TreeNode> children = new List<TreeNode>();
                try
                {
                    string[] folders = Directory.GetDirectories(path);
                    string[] files = Directory.GetFiles(path);
                    Array.Sort(folders, StringComparer.OrdinalIgnoreCase);
                    Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                    foreach (string folder in folders)
                        children.Add(CreateNode(Path.GetFileName(folder), folder, true));
                    foreach (string file in files)
                        children.Add(CreateNode(Path.GetFileName(file), file, false));
                }
                catch (Exception)
                {
                    // A folder that cannot be read (no access, drive not ready) shows empty.
                }
                BeginUpdate();
                node.Nodes.Clear();
                node.Nodes.AddRange(children.ToArray());
                EndUpdate();
            }
            base.OnBeforeExpand(e);
        }
    }
}
