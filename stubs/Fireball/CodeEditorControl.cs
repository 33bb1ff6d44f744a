// Stand-in for the Fireball code editor control (Fireball.Windows.Forms.CodeEditorControl),
// written from iNotepad's calls: a working text editor on a WinForms TextBox. Files open and save
// in their own encoding and line breaks; undo/redo, clipboard, find/replace/go-to, bookmarks and
// the text operations do the real work. Syntax colouring, folding marks, line numbers and split
// views are drawn by a renderer and are not: their settings are kept.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Fireball.Syntax;

namespace Fireball.Windows.Forms
{
    /// <summary>
    /// Hosts a multiline TextBox and builds the editor on it. Each text change outside a
    /// programmatic load saves the previous whole text and caret as one undo snapshot, keeps at
    /// most 500 of them, and clears redo. The applying flag keeps loads and undo or redo restores
    /// out of that history. Rows and columns are counted from '\n' in the box text, and anchor and
    /// active track which end of a selection holds the caret. CheckSelection raises the selection
    /// and caret events only when the start or length changed.
    /// </summary>
    public class CodeEditorControl : UserControl
    {
        private class EditBox : TextBox
        {
            internal CodeEditorControl Owner;

            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                // Undo and redo go to the editor's own history, not the text box's single step.
                if (keyData == (Keys.Control | Keys.Z)) { Owner.Undo(); return true; }
                if (keyData == (Keys.Control | Keys.Y)) { Owner.Redo(); return true; }
                // The editor selects all itself: Mono's text box does nothing with Ctrl+A.
                if (keyData == (Keys.Control | Keys.A)) { Owner.SelectAll(); return true; }
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        private const int MaxUndo = 500;

        internal readonly TextBox Box;
        private readonly SyntaxDocument document;
        private readonly Selection selection;
        private readonly Caret caret;
        private readonly EditViewControl view;
        private readonly LinkedList<KeyValuePair<string, int>> undo = new LinkedList<KeyValuePair<string, int>>();
        private readonly Stack<KeyValuePair<string, int>> redo = new Stack<KeyValuePair<string, int>>();
        private string lastText = string.Empty;
        private int lastCaret;
        private bool applying;
        private string fileName = string.Empty;
        private string lineBreak = Environment.NewLine;
        private Encoding encoding = Encoding.Default;
        private bool saved;
        private string fontName;
        private float fontSize;
        // Caret tracking: the text box does not say which end of a selection holds the caret.
        private int anchor, active, markStart = -1, markLength = -1;
        private int lastSelStart, lastSelLength;
        private FindReplaceForm findForm;
        internal string FindPattern = string.Empty;
        internal bool FindMatchCase, FindWholeWord, FindRegex;

        public event EventHandler FileNameChanged;
        public event EventHandler FileSavedChanged;
        public event EventHandler CaretChange;
        public event EventHandler SelectionChange;

        public CodeEditorControl()
        {
            EditBox box = new EditBox();
            box.Owner = this;
            Box = box;
            Box.Multiline = true;
            Box.AcceptsTab = true;
            Box.AcceptsReturn = true;
            Box.WordWrap = false;
            Box.HideSelection = false;
            Box.MaxLength = int.MaxValue;
            Box.ScrollBars = ScrollBars.Both;
            Box.Dock = DockStyle.Fill;
            Controls.Add(Box);
            document = new SyntaxDocument(this);
            selection = new Selection(this);
            caret = new Caret(this);
            view = new EditViewControl(this);
            fontName = Box.Font.Name;
            fontSize = Box.Font.Size;
            TabSize = 4;
            ShowLineNumbers = true;
            Box.TextChanged += new EventHandler(Box_TextChanged);
            Box.KeyUp += delegate { CheckSelection(); };
            Box.MouseUp += delegate { CheckSelection(); };
        }

        #region Properties

        public SyntaxDocument Document { get { return document; } }
        public Selection Selection { get { return selection; } }
        public Caret Caret { get { return caret; } }
        public EditViewControl ActiveViewControl { get { return view; } }
        public string FileName { get { return fileName; } }

        public Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value ?? Encoding.Default; }
        }

        /// <summary>
        /// True after the text was opened or saved, false after the next change.
        /// </summary>
        public bool Saved
        {
            get { return saved; }
            set
            {
                if (saved == value) return;
                saved = value;
                OnFileSavedChanged();
            }
        }

        public bool ReadOnly
        {
            get { return Box.ReadOnly; }
            set { Box.ReadOnly = value; }
        }

        public string FontName
        {
            get { return fontName; }
            set { fontName = value; Box.Font = new Font(fontName, fontSize); }
        }

        public float FontSize
        {
            get { return fontSize; }
            set { fontSize = value; Box.Font = new Font(fontName, fontSize); }
        }

        public int TabSize { get; set; }
        public bool AllowBreakPoints { get; set; }
        public bool ShowWhitespace { get; set; }
        public bool ShowEOLMarker { get; set; }
        public bool HighLightActiveLine { get; set; }
        public bool ShowLineNumbers { get; set; }
        public bool SplitView { get; set; }
        public int SplitviewV { get; set; }
        public int SplitviewH { get; set; }

        /// <summary>
        /// The selection's length, kept inside the text (Mono's text box can report more).
        /// </summary>
        internal int SelectionLength
        {
            get { return Math.Max(0, Math.Min(Box.SelectionLength, Box.TextLength - Box.SelectionStart)); }
        }

        public bool CanUndo { get { return undo.Count > 0 && !ReadOnly; } }
        public bool CanRedo { get { return redo.Count > 0 && !ReadOnly; } }
        public bool CanCut { get { return SelectionLength > 0 && !ReadOnly; } }
        public bool CanCopy { get { return SelectionLength > 0; } }

        public bool CanPaste
        {
            get
            {
                try { return Clipboard.ContainsText(); }
                catch (Exception) { return false; }
            }
        }

        #endregion

        #region Files

        public void Open(string filename)
        {
            byte[] bytes = File.ReadAllBytes(filename);
            int bom;
            encoding = DetectEncoding(bytes, out bom);
            string text = encoding.GetString(bytes, bom, bytes.Length - bom);
            lineBreak = text.Contains("\r\n") ? "\r\n" : (text.Contains("\n") ? "\n" : Environment.NewLine);
            applying = true;
            Box.Text = ToView(text);
            applying = false;
            lastText = Box.Text;
            undo.Clear();
            redo.Clear();
            document.ClearBookmarks();
            MoveCaretTo(0, false);
            fileName = filename;
            document.Modified = false;
            saved = true;
            OnFileNameChanged();
            OnFileSavedChanged();
        }

        public void Save(string filename)
        {
            string text = Box.Text.Replace("\r\n", "\n");
            if (lineBreak != "\n") text = text.Replace("\n", lineBreak);
            File.WriteAllText(filename, text, encoding);
            fileName = filename;
            document.Modified = false;
            saved = true;
            OnFileNameChanged();
            OnFileSavedChanged();
        }

        /// <summary>
        /// A byte order mark decides; else text that reads as UTF-8 is UTF-8 (kept without a mark);
        /// else the system code page, or GB2312 where the system code page is UTF-8.
        /// </summary>
        private static Encoding DetectEncoding(byte[] b, out int bom)
        {
            bom = 0;
            if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) { bom = 3; return Encoding.UTF8; }
            if (b.Length >= 4 && b[0] == 0xFF && b[1] == 0xFE && b[2] == 0 && b[3] == 0) { bom = 4; return Encoding.UTF32; }
            if (b.Length >= 2 && b[0] == 0xFF && b[1] == 0xFE) { bom = 2; return Encoding.Unicode; }
            if (b.Length >= 2 && b[0] == 0xFE && b[1] == 0xFF) { bom = 2; return Encoding.BigEndianUnicode; }
            try
            {
                new UTF8Encoding(false, true).GetString(b);
                return new UTF8Encoding(false);
            }
            catch (DecoderFallbackException) { }
            return Encoding.Default.CodePage != 65001 ? Encoding.Default : Encoding.GetEncoding(936);
        }

        internal static string ToView(string text)
        {
            text = text.Replace("\r\n", "\n").Replace('\r', '\n');
            return Environment.NewLine == "\n" ? text : text.Replace("\n", Environment.NewLine);
        }

        #endregion

        #region Editing

        /// <summary>
        /// Replaces the whole text as one undoable step and selects the given range.
        /// </summary>
        internal void ApplyText(string text, int selStart, int selLength)
        {
            Box.Text = text;
            selStart = Math.Max(0, Math.Min(selStart, Box.TextLength));
            Box.Select(selStart, Math.Max(0, Math.Min(selLength, Box.TextLength - selStart)));
            Box.ScrollToCaret();
            CheckSelection();
        }

        internal void ReplaceRange(int start, int length, string text)
        {
            string all = Box.Text;
            ApplyText(all.Substring(0, start) + text + all.Substring(start + length), start + text.Length, 0);
        }

        private void Box_TextChanged(object sender, EventArgs e)
        {
            string text = Box.Text;
            if (applying || text == lastText)
            {
                lastText = text;
                return;
            }
            undo.AddLast(new KeyValuePair<string, int>(lastText, lastCaret));
            if (undo.Count > MaxUndo) undo.RemoveFirst();
            redo.Clear();
            lastText = text;
            lastCaret = Box.SelectionStart;
            if (!document.Modified || saved)
            {
                document.Modified = true;
                saved = false;
                OnFileSavedChanged();
            }
            CheckSelection();
        }

        private void Restore(KeyValuePair<string, int> state)
        {
            applying = true;
            Box.Text = state.Key;
            applying = false;
            lastText = state.Key;
            // A return to another state is a change like any other.
            document.Modified = true;
            Saved = false;
            MoveCaretTo(Math.Min(state.Value, Box.TextLength), false);
        }

        public void Undo()
        {
            if (!CanUndo) return;
            KeyValuePair<string, int> state = undo.Last.Value;
            undo.RemoveLast();
            redo.Push(new KeyValuePair<string, int>(Box.Text, Box.SelectionStart));
            Restore(state);
        }

        public void Redo()
        {
            if (!CanRedo) return;
            KeyValuePair<string, int> state = redo.Pop();
            undo.AddLast(new KeyValuePair<string, int>(Box.Text, Box.SelectionStart));
            Restore(state);
        }

        public void Cut()
        {
            if (!CanCut) return;
            Copy();
            ReplaceRange(Box.SelectionStart, SelectionLength, string.Empty);
        }

        public void Copy()
        {
            if (CanCopy) Clipboard.SetText(Box.SelectedText);
        }

        public void Paste()
        {
            if (ReadOnly || !CanPaste) return;
            ReplaceRange(Box.SelectionStart, SelectionLength, ToView(Clipboard.GetText()));
        }

        /// <summary>
        /// Deletes the selection, or the character after the caret when nothing is selected.
        /// </summary>
        public void Delete()
        {
            if (ReadOnly) return;
            if (SelectionLength > 0)
                ReplaceRange(Box.SelectionStart, SelectionLength, string.Empty);
            else if (Box.SelectionStart < Box.TextLength)
                ReplaceRange(Box.SelectionStart, Box.Text.Substring(Box.SelectionStart, 1) == "\r" ? 2 : 1, string.Empty);
        }

        public void SelectAll()
        {
            Box.SelectAll();
            CheckSelection();
        }

        public void RemoveCurrentWord()
        {
            Word word = caret.CurrentWord;
            if (word.Text.Length > 0)
                ReplaceRange(LineStart(caret.Position.Y) + word.Column, word.Text.Length, string.Empty);
        }

        public void RemoveCurrentRow()
        {
            int row = caret.Position.Y;
            int start = LineStart(row);
            int end = row + 1 < LineCount ? LineStart(row + 1) : Box.TextLength;
            // The last row takes the line break before it.
            if (row + 1 >= LineCount && start > 0) start -= Environment.NewLine.Length;
            ReplaceRange(start, end - start, string.Empty);
        }

        #endregion

        #region Positions

        internal int LineCount
        {
            get { return document.Lines.Length; }
        }

        /// <summary>
        /// Index of the first character of a row (rows from 0).
        /// </summary>
        internal int LineStart(int row)
        {
            string text = Box.Text;
            int index = 0;
            for (int i = 0; i < row; i++)
            {
                int next = text.IndexOf('\n', index);
                if (next < 0) break;
                index = next + 1;
            }
            return index;
        }

        internal int IndexOf(int x, int y)
        {
            y = Math.Max(0, Math.Min(y, LineCount - 1));
            string line = document.Lines[y];
            return LineStart(y) + Math.Max(0, Math.Min(x, line.Length));
        }

        internal TextPoint PointOf(int index)
        {
            string text = Box.Text;
            index = Math.Max(0, Math.Min(index, text.Length));
            int lineStart = index == 0 ? 0 : text.LastIndexOf('\n', index - 1) + 1;
            int row = 0;
            for (int i = 0; i < lineStart; i++)
                if (text[i] == '\n') row++;
            return new TextPoint(index - lineStart, row);
        }

        private bool Marked
        {
            get { return Box.SelectionStart == markStart && SelectionLength == markLength; }
        }

        internal int ActiveIndex
        {
            get { return Marked ? active : Box.SelectionStart + SelectionLength; }
        }

        /// <summary>
        /// Moves the caret; with select the selection runs from its anchor to the new place.
        /// </summary>
        internal void MoveCaretTo(int index, bool select)
        {
            int from = Marked ? anchor : Box.SelectionStart;
            index = Math.Max(0, Math.Min(index, Box.TextLength));
            anchor = select ? from : index;
            active = index;
            Box.Select(Math.Min(anchor, active), Math.Abs(active - anchor));
            markStart = Box.SelectionStart;
            markLength = SelectionLength;
            Box.ScrollToCaret();
            CheckSelection();
        }

        private void CheckSelection()
        {
            if (Box.SelectionStart == lastSelStart && SelectionLength == lastSelLength) return;
            lastSelStart = Box.SelectionStart;
            lastSelLength = SelectionLength;
            if (!applying) lastCaret = Box.SelectionStart;
            if (SelectionChange != null) SelectionChange(this, EventArgs.Empty);
            if (CaretChange != null) CaretChange(this, EventArgs.Empty);
        }

        public void GotoLine(int row)
        {
            MoveCaretTo(LineStart(Math.Max(0, Math.Min(row, LineCount - 1))), false);
        }

        #endregion

        #region Find and replace

        public bool FindNext(string pattern, bool matchCase, bool wholeWord, bool useRegex)
        {
            FindPattern = pattern;
            FindMatchCase = matchCase;
            FindWholeWord = wholeWord;
            FindRegex = useRegex;
            return Find(true);
        }

        public bool FindNext()
        {
            return Find(true);
        }

        public bool FindPrevious()
        {
            return Find(false);
        }

        internal Regex FindExpression
        {
            get
            {
                string pattern = FindRegex ? FindPattern : Regex.Escape(FindPattern);
                if (FindWholeWord) pattern = @"\b" + pattern + @"\b";
                return new Regex(pattern, FindMatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
            }
        }

        /// <summary>
        /// Finds the next (or previous) hit from the caret, going round the end of the text.
        /// </summary>
        internal bool Find(bool forward)
        {
            if (string.IsNullOrEmpty(FindPattern)) return false;
            string text = Box.Text;
            Regex expression = FindExpression;
            Match found = null;
            if (forward)
            {
                found = expression.Match(text, Math.Min(Box.SelectionStart + SelectionLength, text.Length));
                if (!found.Success) found = expression.Match(text);
            }
            else
            {
                foreach (Match m in expression.Matches(text))
                {
                    if (found != null && m.Index >= Box.SelectionStart) break;
                    found = m;
                }
            }
            if (found == null || !found.Success || found.Length == 0) return false;
            Box.Select(found.Index, found.Length);
            Box.ScrollToCaret();
            CheckSelection();
            return true;
        }

        internal void ReplaceSelection(string replacement)
        {
            if (SelectionLength > 0 && FindExpression.Match(Box.SelectedText).Value == Box.SelectedText)
                ReplaceRange(Box.SelectionStart, SelectionLength, replacement);
            Find(true);
        }

        internal int ReplaceAll(string replacement)
        {
            int count = FindExpression.Matches(Box.Text).Count;
            if (count > 0)
                ApplyText(FindExpression.Replace(Box.Text, FindRegex ? replacement : replacement.Replace("$", "$$")), 0, 0);
            return count;
        }

        public void ShowFind()
        {
            ShowFindForm(false);
        }

        public void ShowReplace()
        {
            ShowFindForm(true);
        }

        private void ShowFindForm(bool replace)
        {
            if (findForm == null || findForm.IsDisposed)
                findForm = new FindReplaceForm(this);
            if (SelectionLength > 0 && Box.SelectedText.IndexOf('\n') < 0)
                FindPattern = Box.SelectedText;
            findForm.ShowFor(replace);
        }

        public void ShowGotoLine()
        {
            using (GotoLineForm form = new GotoLineForm(LineCount, caret.Position.Y + 1))
            {
                if (form.ShowDialog(FindForm()) == DialogResult.OK)
                    GotoLine(form.LineNumber - 1);
            }
        }

        #endregion

        #region Bookmarks

        public void ToggleBookmark()
        {
            int row = caret.Position.Y;
            if (!document.Bookmarks.Remove(row)) document.Bookmarks.Add(row);
        }

        public void SetBookmark(int number)
        {
            document.NumberedBookmarks[number] = caret.Position.Y;
        }

        public void GotoBookmark(int number)
        {
            int row;
            if (document.NumberedBookmarks.TryGetValue(number, out row)) GotoLine(row);
        }

        public void GotoNextBookmark()
        {
            GotoBookmarkFrom(true);
        }

        public void GotoPreviousBookmark()
        {
            GotoBookmarkFrom(false);
        }

        private void GotoBookmarkFrom(bool forward)
        {
            SortedSet<int> rows = new SortedSet<int>(document.Bookmarks);
            rows.UnionWith(document.NumberedBookmarks.Values);
            if (rows.Count == 0) return;
            int row = caret.Position.Y, target = forward ? rows.Min : rows.Max;
            foreach (int r in rows)
            {
                if (forward && r > row) { target = r; break; }
                if (!forward && r < row) target = r;
            }
            GotoLine(target);
        }

        #endregion

        #region Events

        protected virtual void OnFileNameChanged()
        {
            if (FileNameChanged != null) FileNameChanged(this, EventArgs.Empty);
        }

        protected virtual void OnFileSavedChanged()
        {
            if (FileSavedChanged != null) FileSavedChanged(this, EventArgs.Empty);
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            Box.ContextMenuStrip = ContextMenuStrip;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Box.Focus();
        }

        #endregion
    }
}
