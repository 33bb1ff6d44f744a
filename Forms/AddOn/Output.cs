using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using iNotepad.Common;
using iNotepad.FindReplace;

namespace iNotepad.Forms.AddOn
{
    /// <summary>
    /// Output panel: text is kept per filter name (tool output, find results, SQL messages) and
    /// the filter picked in the list is shown.
    /// </summary>
    public partial class Output : DockContent
    {
        private static Output Instance;
        private static string findWhat = string.Empty;
        private InfoEventHandler openInEditor;
        private readonly Dictionary<string, StringBuilder> texts = new Dictionary<string, StringBuilder>();

        public Output()
        {
            InitializeComponent();
            this.TabText = DefaultFilter;
            this.Text = this.TabText;
        }

        /// <summary>
        /// The filter of AddText(string) and ClearOutputText: the output of tools.
        /// </summary>
        private static string DefaultFilter
        {
            get { return ResourceHelper.GetString("tsmViewWindowsOutput"); }
        }

        public static bool IsCreated
        {
            get { return Instance != null; }
        }

        /// <summary>
        /// The keyword of the find results; double-clicking a result hands it on.
        /// </summary>
        public static string FindWhat
        {
            get { return findWhat; }
            set { findWhat = value; }
        }

        /// <summary>
        /// The first call docks the panel at the bottom; later calls re-show the existing panel.
        /// </summary>
        public static Output ShowSingleInstance(DockPanel OwnerPanel)
        {
            if (Instance == null)
            {
                Instance = new Output();
                Instance.Show(OwnerPanel, DockState.DockBottom);
            }
            else
            {
                Instance.Show(OwnerPanel);
                Instance.Focus();
            }
            return Instance;
        }

        public static void AddText(string text)
        {
            AddText(text, DefaultFilter);
        }

        /// <summary>
        /// Appends a line under the filter and shows that filter. May be called from any thread;
        /// nothing is kept while the panel is not created.
        /// </summary>
        public static void AddText(string text, string filter)
        {
            Output output = Instance;
            if (output == null)
                return;
            if (output.InvokeRequired)
            {
                output.BeginInvoke(new Action<string, string>(AddText), text, filter);
                return;
            }
            StringBuilder buffer;
            if (!output.texts.TryGetValue(filter, out buffer))
            {
                buffer = new StringBuilder();
                output.texts.Add(filter, buffer);
                output.tscbFilter.Items.Add(filter);
            }
            buffer.Append(text).Append(Environment.NewLine);
            if (filter.Equals(output.tscbFilter.SelectedItem))
                output.txtOutput.AppendText(text + Environment.NewLine);
            else
                output.tscbFilter.SelectedItem = filter;
        }

        public static void ClearText(string filter)
        {
            Output output = Instance;
            if (output == null)
                return;
            if (output.InvokeRequired)
            {
                output.BeginInvoke(new Action<string>(ClearText), filter);
                return;
            }
            StringBuilder buffer;
            if (output.texts.TryGetValue(filter, out buffer))
                buffer.Length = 0;
            if (filter.Equals(output.tscbFilter.SelectedItem))
                output.txtOutput.Clear();
        }

        public static void ClearOutputText()
        {
            ClearText(DefaultFilter);
        }

        #region User Event

        private void Output_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
        }

        private void tscbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            StringBuilder buffer;
            string filter = tscbFilter.SelectedItem as string;
            txtOutput.Text = filter != null && texts.TryGetValue(filter, out buffer) ? buffer.ToString() : string.Empty;
            txtOutput.SelectionStart = txtOutput.TextLength;
            txtOutput.ScrollToCaret();
        }

        /// <summary>
        /// A find result line is "file\trow\tcolumn\ttext" with the row counted from one; it is
        /// handed on with the row and column as the finder gave them.
        /// </summary>
        private void txtOutput_DoubleClick(object sender, EventArgs e)
        {
            // The line is cut from Text around the caret (Mono's GetLineFromCharIndex counts
            // lines from one).
            string text = txtOutput.Text;
            int caret = Math.Min(txtOutput.SelectionStart, text.Length);
            int start = caret > 0 ? text.LastIndexOf('\n', caret - 1) + 1 : 0;
            int end = text.IndexOf('\n', start);
            string line = (end < 0 ? text.Substring(start) : text.Substring(start, end - start)).TrimEnd('\r');
            string[] parts = line.Split(new char[] { '\t' }, 4);
            int row, column;
            if (parts.Length < 4 || !int.TryParse(parts[1], out row) || !int.TryParse(parts[2], out column) || !File.Exists(parts[0]))
                return;

            FindTextInfo info = new FindTextInfo();
            info.Filename = parts[0];
            info.Row = row - 1;
            info.Column = column;
            info.Text = parts[3];
            info.Keyword = FindWhat;
            if (openInEditor != null)
                openInEditor(this, new InfoEventArgs(info));
        }

        #endregion

        #region Public Event

        public event InfoEventHandler OpenInEditor
        {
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
