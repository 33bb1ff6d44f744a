/*
 * A user control that puts a toolbar over a shell text box and a hidden file list. The toolbar
 * buttons pass their work to the shell text box by sending commands such as "cls", "history" and
 * "cd /D", or they use the clipboard or file dialogs. The file list opens from its button or from
 * Tab. It shows the shell's start path, and picking an entry appends its text to the shell.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;

namespace iNotepad.CommandPrompt
{
    public partial class CommandView : UserControl
    {
        public CommandView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These three properties style only the shell text box, not the toolbar or the file list.
        /// </summary>
        public Color ShellTextForeColor
        {
            get { return this.stxtCommand.ForeColor; }
            set { this.stxtCommand.ForeColor = value; }
        }

        public Color ShellTextBackColor
        {
            get { return this.stxtCommand.BackColor; }
            set { this.stxtCommand.BackColor = value; }
        }

        public Font ShellTextFont
        {
            get { return this.stxtCommand.Font; }
            set { this.stxtCommand.Font = value; }
        }

        #region Private Methods

        /// <summary>
        /// Runs on Load. The designer sets every button to show only an image, so the buttons have
        /// no visible content until this fills them in.
        /// </summary>
        void LoadResource()
        {
            this.tsbCopy.Image = ResourceHelper.LoadBitmap("Copy");
            this.tsbPaste.Image = ResourceHelper.LoadBitmap("Paste");
            this.tsbClear.Image = ResourceHelper.LoadBitmap("ClearText");
            this.tsbChangePath.Image = ResourceHelper.LoadBitmap("Open");
            this.tsbFileList.Image = ResourceHelper.LoadBitmap("FileList");
            this.tsbHistory.Image = ResourceHelper.LoadBitmap("History");
            this.tsbTerminate.Image = ResourceHelper.LoadBitmap("Stop");
            this.tsbExport.Image = ResourceHelper.LoadBitmap("Export");
            
            this.tsbCopy.ToolTipText = ResourceHelper.GetString("FCopyTooltip");
            this.tsbPaste.ToolTipText = ResourceHelper.GetString("FPasteTooltip");
            this.tsbClear.ToolTipText = ResourceHelper.GetString("FClearTooltip");
            this.tsbChangePath.ToolTipText = ResourceHelper.GetString("FChangePathTooltip");
            this.tsbFileList.ToolTipText = ResourceHelper.GetString("FFileListTooltip");
            this.tsbHistory.ToolTipText = ResourceHelper.GetString("FHistoryTooltip");
            this.tsbTerminate.ToolTipText = ResourceHelper.GetString("FTerminateTooltip");
            this.tsbExport.ToolTipText = ResourceHelper.GetString("FExportTooltip");
        }

        #endregion

        #region Event Methods

        void CommandPrompt_Load(object sender, EventArgs e)
        {
            this.LoadResource();
        }

        void tsbCopy_Click(object sender, EventArgs e)
        {
            string selText = this.stxtCommand.SelectedText;
            // An empty selection is skipped because Clipboard.SetText throws on an empty string.
            if (selText.Length > 0)
                Clipboard.SetText(selText);
        }

        void tsbPaste_Click(object sender, EventArgs e)
        {
            string text = Clipboard.GetText();
            // Clipboard.GetText returns an empty string when there is no text, so nothing is
            // written then.
            if (text.Length > 0)
                this.stxtCommand.WriteText(text);
        }

        void tsbClear_Click(object sender, EventArgs e)
        {
            this.stxtCommand.Execute("cls");
        }

        void tsbChangePath_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    // Sets this process's working directory and also sends the change to the
                    // shell. The /D switch lets cd change drives as well, for example from C: to
                    // D:.
                    System.IO.Directory.SetCurrentDirectory(fbd.SelectedPath);
                    this.stxtCommand.Execute("cd /D " + fbd.SelectedPath);
                }
            }
        }

        void tsbFileList_Click(object sender, EventArgs e)
        {
            string startPath = this.stxtCommand.StartPath;
            // If the start path is missing or does not exist, the list stays hidden and nothing
            // happens.
            if (string.IsNullOrEmpty(startPath) || !Directory.Exists(startPath))
                return;

            lbFiles.Items.Clear();
            // Sorting is off while items are added and turned on afterwards, which sorts the whole
            // list. Directory and file entries therefore end up mixed in name order, not
            // directories first.
            lbFiles.Sorted = false;
            IconicListItem item;
            string[] dirNames = Directory.GetDirectories(startPath);
            foreach (string dirName in dirNames)
            {
                item = new IconicListItem();
                // Index 0 is the "Open.png" image, used for directories; files below use index 1,
                // "Outline.png".
                item.ImageIndex = 0;
                item.Text = Path.GetFileName(dirName);
                lbFiles.Items.Add(item);
            }

            string[] fileNames = Directory.GetFiles(startPath);
            foreach (string fileName in fileNames)
            {
                item = new IconicListItem();
                item.ImageIndex = 1;
                item.Text = Path.GetFileName(fileName);
                lbFiles.Items.Add(item);
            }
            lbFiles.Sorted = true;

            lbFiles.Show();
            lbFiles.BringToFront();
            // The list takes focus so that its KeyDown handler receives Escape and Enter.
            lbFiles.Focus();
        }

        void tsbHistory_Click(object sender, EventArgs e)
        {
            this.stxtCommand.Execute("history");
        }

        void tsbTerminate_Click(object sender, EventArgs e)
        {
            // Kills the process only while it is running. Runner is then set to null, so a second
            // click does nothing.
            if (this.stxtCommand.Runner != null && this.stxtCommand.Runner.IsRunning)
            {
                this.stxtCommand.Runner.Kill();
                this.stxtCommand.Runner = null;
            }
        }

        void tsbSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())             
            {
                sfd.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
                sfd.OverwritePrompt = true;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // FileMode.Create overwrites an existing file. The saved text is the whole
                    // shell transcript, prompts and output included.
                    using (FileStream fs = new FileStream(sfd.FileName, FileMode.Create, FileAccess.ReadWrite))
                    {
                        using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                        {
                            sw.Write(this.stxtCommand.Text);
                        }
                    }
                }
            }
        }

        private void stxtCommand_TabKeyPress(object sender, KeyEventArgs e)
        {
            // Reuses the File List button handler, which ignores its sender and arguments.
            if (e.KeyCode == Keys.Tab)
                this.tsbFileList_Click(null, null);
        }

        private void lbFiles_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.lbFiles.Hide();
                    break;
                case Keys.Enter:
                {
                    // Enter with no selection returns early and leaves the list open.
                    if (this.lbFiles.SelectedItem == null)
                        return;
                    // The name is added at the end of the text, not at the caret. Escape above
                    // hides the list without adding anything.
                    this.stxtCommand.AppendText(this.lbFiles.SelectedItem.ToString());
                    this.lbFiles.Hide();
                    break;
                }
            }
        }

        private void lbFiles_Click(object sender, EventArgs e)
        {
            if (this.lbFiles.SelectedItem == null)
                return;
            // A mouse click behaves like Enter.
            this.stxtCommand.AppendText(this.lbFiles.SelectedItem.ToString());
            this.lbFiles.Hide();
        }

        #endregion
    }
}
