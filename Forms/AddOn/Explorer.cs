/*
 * Provides a dockable file-browser panel whose toolbar buttons act on the path of the selected
 * tree node. At most one panel is kept: ShowSingleInstance creates and docks it the first time,
 * and the FormClosed handler clears the static reference so the next call builds a new one. Each
 * button starts from GetSelectPath and does nothing, or falls back, when that path is empty.
 * Opening a file in the editor is left to subscribers of OpenInEditor, and double-clicking a node
 * does the same.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using iNotepad.FindReplace;
using iNotepad.Common;
using ShellDll;

namespace iNotepad.Forms.AddOn
{
    public partial class Explorer : DockContent
    {
        /// <summary>
        /// Null whenever no panel is open; it is set and cleared only by ShowSingleInstance and the
        /// close handler.
        /// </summary>
        private static Explorer Instance;
        private InfoEventHandler openInEditor;

        public Explorer()
        {
            InitializeComponent();
            this.TabText = ResourceHelper.GetString("SExplorer");
        }

        public static Explorer ShowSingleInstance(DockPanel OwnerPanel)
        {
            if (Instance == null)
            {
                Instance = new Explorer();
                // Only a new panel is docked on the left; a reused one is shown in whatever dock
                // state it already has.
                Instance.Show(OwnerPanel, DockState.DockLeft);
            }
            else
            {
                Instance.Show(OwnerPanel);
                Instance.Focus();
            }
            return Instance;
        }

        #region User Event

        private void Explorer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Without this reset, ShowSingleInstance would keep returning the closed panel.
            Instance = null;
        }

        private void LoadResource()
        {
            tsbOpenInEditor.Image = ResourceHelper.LoadBitmap("Open");
            tsbDefaultOpen.Image = ResourceHelper.LoadBitmap("DefaultOpen");
            tsbCopyFilename.Image = ResourceHelper.LoadBitmap("CopyFilename");
            tsbProperty.Image = ResourceHelper.LoadBitmap("Property");
            tsbLocate.Image = ResourceHelper.LoadBitmap("Locate");
            tsbFindInFiles.Image = ResourceHelper.LoadBitmap("FindInFiles");
            tsbReplaceInFiles.Image = ResourceHelper.LoadBitmap("ReplaceInFiles");

            tsbOpenInEditor.ToolTipText = ResourceHelper.GetString("FOpenTooltip");
            tsbDefaultOpen.ToolTipText = ResourceHelper.GetString("FDefaultOpenTooltip");
            tsbCopyFilename.ToolTipText = ResourceHelper.GetString("FCopyFilenameTooltip");
            tsbProperty.ToolTipText = ResourceHelper.GetString("FPropertyTooltip");
            tsbLocate.ToolTipText = ResourceHelper.GetString("FLocateTooltip");
            tsbFindInFiles.ToolTipText = ResourceHelper.GetString("FFindInFilesTooltip");
            tsbReplaceInFiles.ToolTipText = ResourceHelper.GetString("FReplaceInFilesTooltip");
        }

        private string GetSelectPath()
        {
            string path = string.Empty;

            // No selection, or a node without a tag, gives an empty string rather than null, so
            // callers can test its Length directly.
            if (tvExplorer.SelectedNode == null || tvExplorer.SelectedNode.Tag == null)
                return path;

            ShellItem item = tvExplorer.SelectedNode.Tag as ShellItem;
            path = item.Path;

            return path;
        }

        private void Explorer_Load(object sender, EventArgs e)
        {
            LoadResource();
        }

        private void tsbOpenInEditor_Click(object sender, EventArgs e)
        {
            string path = GetSelectPath();
            // Folders pass as well as files, so OpenInEditor subscribers may receive a directory
            // path.
            if (!File.Exists(path) && !Directory.Exists(path))
                return;

            #region Event

            // With no subscriber the click has no effect; the tree, not the button, is passed as
            // the sender.
            if (openInEditor != null)
                openInEditor(tvExplorer, new InfoEventArgs(path));

            #endregion
        }

        private void tsbDefaultOpen_Click(object sender, EventArgs e)
        {
            string path = GetSelectPath();
            if (path.Length > 0)
            {
                // A file opens in its associated program through the shell; anything else, such as
                // a folder, is opened in Windows Explorer.
                if (File.Exists(path))
                    Process.Start(path);
                else
                    Process.Start("Explorer.exe", path);
            }
        }

        private void tsbCopyFilename_Click(object sender, EventArgs e)
        {
            string path = GetSelectPath();
            if (path.Length > 0)
                Clipboard.SetText(path);
        }

        private void tsbProperty_Click(object sender, EventArgs e)
        {
            string path = GetSelectPath();
            if (path.Length > 0)
                Functions.ShowProperty(this.Handle, path);
        }

        private void tsbLocate_Click(object sender, EventArgs e)
        {
            string path = GetSelectPath();
            // /Select opens Explorer at the containing folder with the item highlighted; the
            // quotes keep a path that has spaces as one argument.
            if (path.Length > 0)
                Process.Start("Explorer.exe", "/Select,\"" + path + "\"");
        }

        private void tsbSearch_Click(object sender, EventArgs e)
        {
            string path = GetSelectPath();
            // A file narrows to its folder, so C:\a\b.txt searches C:\a; a path that is not an
            // existing folder becomes empty, and the dialog opens without a start folder.
            if (File.Exists(path))
                path = Path.GetDirectoryName(path);
            if (!Directory.Exists(path))
                path = string.Empty;

            FindInFiles.ShowSingleInstance(this.FindForm(), @"*.*", path);
        }

        private void tsbReplace_Click(object sender, EventArgs e)
        {
            string path = GetSelectPath();
            // Uses the same folder rule as tsbSearch_Click, passed to the replace dialog.
            if (File.Exists(path))
                path = Path.GetDirectoryName(path);
            if (!Directory.Exists(path))
                path = string.Empty;

            ReplaceInFiles.ShowSingleInstance(this.FindForm(), @"*.*", path);
        }

        private void tvExplorer_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Reuses the open handler, which ignores its sender and arguments and reads the
            // selection itself.
            tsbOpenInEditor_Click(tvExplorer, e);
        }

        #endregion

        #region Public Event

        public event InfoEventHandler OpenInEditor
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.openInEditor += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.openInEditor -= value;
            }
        }
        #endregion
    }
}
