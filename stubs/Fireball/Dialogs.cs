// Stand-in for Fireball's find/replace and go-to-line dialogs, written from iNotepad's calls
// (CodeEditorControl.ShowFind, ShowReplace, ShowGotoLine).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fireball.Windows.Forms
{
    /// <summary>
    /// A modeless find and replace window copies its fields into the editor's find settings before
    /// each search or replace, and reads them back each time it is shown; the go-to-line dialog
    /// keeps its number between 1 and the line count.
    /// </summary>
    internal class FindReplaceForm : Form
    {
        private readonly CodeEditorControl editor;
        private readonly TextBox txtFind = new TextBox();
        private readonly TextBox txtReplace = new TextBox();
        private readonly Label lblReplace = new Label();
        private readonly CheckBox chkCase = new CheckBox();
        private readonly CheckBox chkWord = new CheckBox();
        private readonly CheckBox chkRegex = new CheckBox();
        private readonly Button btnReplace = new Button();
        private readonly Button btnReplaceAll = new Button();

        internal FindReplaceForm(CodeEditorControl Editor)
        {
            editor = Editor;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 150);
            AddLabel("Find what:", 12);
            lblReplace.Text = "Replace with:";
            lblReplace.SetBounds(10, 42, 90, 20);
            Controls.Add(lblReplace);
            txtFind.SetBounds(100, 10, 200, 22);
            txtReplace.SetBounds(100, 40, 200, 22);
            Controls.Add(txtFind);
            Controls.Add(txtReplace);
            AddCheck(chkCase, "Match case", 72);
            AddCheck(chkWord, "Match whole word", 94);
            AddCheck(chkRegex, "Use regular expressions", 116);
            AddButton(new Button(), "Find Next", 10, delegate { Apply(); editor.Find(true); });
            AddButton(new Button(), "Find Previous", 38, delegate { Apply(); editor.Find(false); });
            AddButton(btnReplace, "Replace", 66, delegate { Apply(); editor.ReplaceSelection(txtReplace.Text); });
            AddButton(btnReplaceAll, "Replace All", 94, delegate { Apply(); editor.ReplaceAll(txtReplace.Text); });
            Button close = AddButton(new Button(), "Close", 122, delegate { Hide(); });
            CancelButton = close;
        }

        internal void ShowFor(bool Replace)
        {
            Text = Replace ? "Replace" : "Find";
            txtFind.Text = editor.FindPattern;
            chkCase.Checked = editor.FindMatchCase;
            chkWord.Checked = editor.FindWholeWord;
            chkRegex.Checked = editor.FindRegex;
            lblReplace.Visible = txtReplace.Visible = btnReplace.Visible = btnReplaceAll.Visible = Replace;
            if (!Visible) Show(editor.FindForm());
            Activate();
            txtFind.Focus();
        }

        private void Apply()
        {
            editor.FindPattern = txtFind.Text;
            editor.FindMatchCase = chkCase.Checked;
            editor.FindWholeWord = chkWord.Checked;
            editor.FindRegex = chkRegex.Checked;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing only hides, so the dialog keeps its settings for the next time.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        private void AddLabel(string Text, int Top)
        {
            Label label = new Label();
            label.Text = Text;
            label.SetBounds(10, Top, 90, 20);
            Controls.Add(label);
        }

        private void AddCheck(CheckBox Check, string Text, int Top)
        {
            Check.Text = Text;
            Check.SetBounds(10, Top, 290, 20);
            Controls.Add(Check);
        }

        private Button AddButton(Button Button, string Text, int Top, EventHandler Click)
        {
            Button.Text = Text;
            Button.SetBounds(310, Top, 100, 24);
            Button.Click += Click;
            Controls.Add(Button);
            return Button;
        }
    }

    internal class GotoLineForm : Form
    {
        private readonly NumericUpDown nudLine = new NumericUpDown();

        internal GotoLineForm(int LineCount, int CurrentLine)
        {
            Text = "Go To Line";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(260, 90);
            Label label = new Label();
            label.Text = string.Format("Line number (1 - {0}):", LineCount);
            label.SetBounds(10, 10, 240, 20);
            nudLine.SetBounds(10, 32, 240, 22);
            nudLine.Minimum = 1;
            nudLine.Maximum = Math.Max(1, LineCount);
            nudLine.Value = Math.Max(1, Math.Min(CurrentLine, LineCount));
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(94, 60, 75, 24);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(175, 60, 75, 24);
            Controls.AddRange(new Control[] { label, nudLine, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        internal int LineNumber { get { return (int)nudLine.Value; } }
    }
}
