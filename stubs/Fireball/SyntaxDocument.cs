// Stand-in for Fireball's SyntaxDocument, TextPoint, Row and Word (Fireball.Syntax), written from
// iNotepad's calls. The document is the text of its CodeEditorControl stand-in; every change is
// one undoable step there. Folded rows are kept but not drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Fireball.Syntax.SyntaxDocumentParsers;
using Fireball.Windows.Forms;

namespace Fireball.Syntax
{
    public class SyntaxDocument
    {
        private readonly CodeEditorControl owner;
        private readonly DefaultParser parser = new DefaultParser();
        internal readonly HashSet<int> Bookmarks = new HashSet<int>();
        internal readonly Dictionary<int, int> NumberedBookmarks = new Dictionary<int, int>();
        internal readonly HashSet<int> FoldedRows = new HashSet<int>();

        internal SyntaxDocument(CodeEditorControl Owner)
        {
            owner = Owner;
        }

        public DefaultParser Parser { get { return parser; } }
        public bool Modified { get; set; }
        public bool Folding { get; set; }

        public string Text
        {
            get { return owner.Box.Text; }
            set { owner.ApplyText(CodeEditorControl.ToView(value ?? string.Empty), 0, 0); }
        }

        public string[] Lines
        {
            get
            {
                string[] lines = owner.Box.Text.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                    lines[i] = lines[i].TrimEnd('\r');
                return lines;
            }
        }

        public void Clear()
        {
            Text = string.Empty;
        }

        /// <summary>
        /// Inserts text at column X of row Y and leaves the caret after it.
        /// </summary>
        public void InsertText(string Text, int X, int Y, bool StoreUndo)
        {
            // StoreUndo is ignored in this stub, and the insert always becomes one undo step
            // through ReplaceRange, unlike Fireball, which adds the insert to its undo list only
            // when StoreUndo is true.
            owner.ReplaceRange(owner.IndexOf(X, Y), 0, CodeEditorControl.ToView(Text));
        }

        public void Append(string Text)
        {
            owner.ReplaceRange(owner.Box.TextLength, 0, CodeEditorControl.ToView(Text));
        }

        public void ClearBookmarks()
        {
            Bookmarks.Clear();
            NumberedBookmarks.Clear();
        }

        public void ToggleRow(Row Row)
        {
            if (!FoldedRows.Remove(Row.Index)) FoldedRows.Add(Row.Index);
        }

        public void FoldAll()
        {
            for (int i = 0; i < Lines.Length; i++) FoldedRows.Add(i);
        }

        public void UnFoldAll()
        {
            FoldedRows.Clear();
        }

        /// <summary>
        /// Turns each tab into spaces up to the next tab stop.
        /// </summary>
        public void TabToSpaces(int TabSize)
        {
            ChangeLines(delegate(string line)
            {
                StringBuilder sb = new StringBuilder();
                foreach (char c in line)
                {
                    if (c == '\t') sb.Append(' ', TabSize - sb.Length % TabSize);
                    else sb.Append(c);
                }
                return sb.ToString();
            });
        }

        /// <summary>
        /// Turns the spaces that indent each row into tabs, a tab for each TabSize spaces.
        /// </summary>
        public void SpacesToTab(int TabSize)
        {
            ChangeLines(delegate(string line)
            {
                string body = line.TrimStart(' ', '\t');
                int width = 0;
                foreach (char c in line.Substring(0, line.Length - body.Length))
                    width = (c == '\t') ? (width / TabSize + 1) * TabSize : width + 1;
                return new string('\t', width / TabSize) + new string(' ', width % TabSize) + body;
            });
        }

        public void TrimBOLSpaces()
        {
            ChangeLines(delegate(string line) { return line.TrimStart(' ', '\t'); });
        }

        public void TrimEOLSpaces()
        {
            ChangeLines(delegate(string line) { return line.TrimEnd(' ', '\t'); });
        }

        public void Uppercase()
        {
            ChangeCase(delegate(string s) { return s.ToUpper(); });
        }

        public void Lowercase()
        {
            ChangeCase(delegate(string s) { return s.ToLower(); });
        }

        public void Titlecase()
        {
            ChangeCase(delegate(string s) { return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(s.ToLower()); });
        }

        /// <summary>
        /// Indents each row by its depth of braces, one tab a level.
        /// </summary>
        public void AutoFormat()
        {
            int depth = 0;
            ChangeLines(delegate(string line)
            {
                string body = line.Trim();
                int indent = Math.Max(0, depth - (body.StartsWith("}") ? 1 : 0));
                depth = Math.Max(0, depth + body.Split('{').Length - body.Split('}').Length);
                return body.Length > 0 ? new string('\t', indent) + body : body;
            });
        }

        /// <summary>
        /// Changes the case of the selection, or of the whole text when nothing is selected.
        /// </summary>
        private void ChangeCase(Func<string, string> change)
        {
            int start = owner.Box.SelectionStart, length = owner.SelectionLength;
            if (length > 0)
                owner.ApplyText(owner.Box.Text.Substring(0, start) + change(owner.Box.SelectedText) + owner.Box.Text.Substring(start + length), start, length);
            else
                owner.ApplyText(change(owner.Box.Text), start, 0);
        }

        private void ChangeLines(Func<string, string> change)
        {
            TextPoint caret = owner.PointOf(owner.Box.SelectionStart);
            string[] lines = Lines;
            for (int i = 0; i < lines.Length; i++)
                lines[i] = change(lines[i]);
            owner.ApplyText(string.Join(Environment.NewLine, lines), 0, 0);
            owner.MoveCaretTo(owner.IndexOf(caret.X, caret.Y), false);
        }
    }

    public class TextPoint
    {
        private int x, y;
        internal Action<TextPoint> Changed;

        public TextPoint(int X, int Y)
        {
            x = X;
            y = Y;
        }

        public int X
        {
            get { return x; }
            set { x = value; if (Changed != null) Changed(this); }
        }

        public int Y
        {
            get { return y; }
            set { y = value; if (Changed != null) Changed(this); }
        }
    }

    public class Row
    {
        public Row(int Index, string Text)
        {
            this.Index = Index;
            this.Text = Text;
        }

        public int Index { get; private set; }
        public string Text { get; private set; }
    }

    public class Word
    {
        public Word(int Column, string Text)
        {
            this.Column = Column;
            this.Text = Text;
        }

        public int Column { get; private set; }
        public string Text { get; private set; }
    }
}
