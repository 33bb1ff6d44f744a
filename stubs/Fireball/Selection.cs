// Stand-in for Fireball's Selection, Caret and EditViewControl (Fireball.Windows.Forms), written
// from iNotepad's calls: they act on the text box of the CodeEditorControl stand-in.
using System;
using System.Text;
using System.Windows.Forms;
using Fireball.Syntax;

namespace Fireball.Windows.Forms
{
    public class Selection
    {
        private readonly CodeEditorControl owner;

        internal Selection(CodeEditorControl Owner)
        {
            owner = Owner;
        }

        public bool IsValid { get { return owner.SelectionLength > 0; } }
        public string Text { get { return owner.Box.SelectedText; } }

        public int SelStart
        {
            get { return owner.Box.SelectionStart; }
            set { owner.Box.Select(value, 0); }
        }

        public int SelLength
        {
            get { return owner.SelectionLength; }
            set { owner.Box.Select(owner.Box.SelectionStart, value); }
        }

        /// <summary>
        /// The selected range; setting its bounds selects from one text point to the other.
        /// </summary>
        public TextRange Bounds { get { return new TextRange(owner); } }

        public void DeleteSelection()
        {
            if (IsValid && !owner.ReadOnly)
                owner.ReplaceRange(owner.Box.SelectionStart, owner.SelectionLength, string.Empty);
        }

        public void Indent()
        {
            Indent("\t");
        }

        public void Indent(string Pattern)
        {
            ChangeLines(delegate(string line) { return Pattern + line; });
        }

        /// <summary>
        /// Takes one tab, or up to a tab's width of spaces, from the start of each selected row.
        /// </summary>
        public void Outdent()
        {
            ChangeLines(delegate(string line)
            {
                if (line.StartsWith("\t")) return line.Substring(1);
                int n = 0;
                while (n < owner.TabSize && n < line.Length && line[n] == ' ') n++;
                return line.Substring(n);
            });
        }

        /// <summary>
        /// Takes the pattern from the start of each selected row, after its indentation.
        /// </summary>
        public void Outdent(string Pattern)
        {
            ChangeLines(delegate(string line)
            {
                int n = line.Length - line.TrimStart().Length;
                return string.CompareOrdinal(line, n, Pattern, 0, Pattern.Length) == 0 ? line.Remove(n, Pattern.Length) : line;
            });
        }

        /// <summary>
        /// Changes each row that the selection (or the caret) touches and selects those rows.
        /// </summary>
        private void ChangeLines(Func<string, string> change)
        {
            TextBox box = owner.Box;
            TextPoint first = owner.PointOf(box.SelectionStart);
            TextPoint last = owner.PointOf(box.SelectionStart + owner.SelectionLength);
            int lastRow = (owner.SelectionLength > 0 && last.X == 0 && last.Y > first.Y) ? last.Y - 1 : last.Y;
            string[] lines = owner.Document.Lines;
            int length = 0;
            for (int row = first.Y; row <= lastRow; row++)
            {
                lines[row] = change(lines[row]);
                length += lines[row].Length + (row < lastRow ? Environment.NewLine.Length : 0);
            }
            owner.ApplyText(string.Join(Environment.NewLine, lines), owner.LineStart(first.Y), length);
        }
    }

    public class TextRange
    {
        private readonly CodeEditorControl owner;

        internal TextRange(CodeEditorControl Owner)
        {
            owner = Owner;
        }

        public void SetBounds(int FirstColumn, int FirstRow, int LastColumn, int LastRow)
        {
            int start = owner.IndexOf(FirstColumn, FirstRow);
            int end = owner.IndexOf(LastColumn, LastRow);
            owner.MoveCaretTo(start, false);
            owner.MoveCaretTo(end, true);
        }
    }

    public class Caret
    {
        private readonly CodeEditorControl owner;

        internal Caret(CodeEditorControl Owner)
        {
            owner = Owner;
        }

        /// <summary>
        /// Column (X) and row (Y) of the caret, from 0; setting either moves the caret there.
        /// </summary>
        public TextPoint Position
        {
            get
            {
                TextPoint point = owner.PointOf(owner.ActiveIndex);
                point.Changed = delegate(TextPoint p) { owner.MoveCaretTo(owner.IndexOf(p.X, p.Y), false); };
                return point;
            }
        }

        public Row CurrentRow
        {
            get
            {
                int y = Position.Y;
                return new Row(y, owner.Document.Lines[y]);
            }
        }

        /// <summary>
        /// The word (letters, digits and '_') at the caret, empty when there is none.
        /// </summary>
        public Word CurrentWord
        {
            get
            {
                TextPoint p = Position;
                string line = owner.Document.Lines[p.Y];
                int start = Math.Min(p.X, line.Length), end = start;
                while (start > 0 && IsWordChar(line[start - 1])) start--;
                while (end < line.Length && IsWordChar(line[end])) end++;
                return new Word(start, line.Substring(start, end - start));
            }
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }

        public void MoveHome(bool Select)
        {
            owner.MoveCaretTo(owner.LineStart(Position.Y), Select);
        }

        public void MoveEnd(bool Select)
        {
            TextPoint p = Position;
            owner.MoveCaretTo(owner.IndexOf(int.MaxValue, p.Y), Select);
        }

        public void MoveAbsoluteHome(bool Select)
        {
            owner.MoveCaretTo(0, Select);
        }

        public void MoveAbsoluteEnd(bool Select)
        {
            owner.MoveCaretTo(owner.Box.TextLength, Select);
        }
    }

    public class EditViewControl
    {
        private readonly CodeEditorControl owner;

        internal EditViewControl(CodeEditorControl Owner)
        {
            owner = Owner;
        }

        public Selection Selection { get { return owner.Selection; } }

        public void ScrollIntoView(TextPoint Point)
        {
            // Fireball's ScrollIntoView brings the given point into view, but this stub ignores
            // Point and only scrolls the text box to wherever its caret is.
            owner.Box.ScrollToCaret();
        }

        /// <summary>
        /// The text as an RTF document in the editor's font, without colours.
        /// </summary>
        public string GetTextAsRTF()
        {
            StringBuilder rtf = new StringBuilder();
            rtf.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0 ").Append(owner.FontName).Append(";}}");
            rtf.Append(@"\f0\fs").Append((int)Math.Round(owner.FontSize * 2)).Append(' ');
            string[] lines = owner.Document.Lines;
            for (int i = 0; i < lines.Length; i++)
            {
                foreach (char c in lines[i])
                {
                    if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                    else if (c == '\t') rtf.Append(@"\tab ");
                    else if (c > 127) rtf.Append(@"\u").Append((int)(short)c).Append('?');
                    else rtf.Append(c);
                }
                if (i < lines.Length - 1) rtf.Append(@"\par").Append("\r\n");
            }
            return rtf.Append('}').ToString();
        }
    }
}
