using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace iNotepad.FindReplace
{
    /// <summary>
    /// Searches an array of lines for FindWhat and records each hit as Row and Column. The
    /// regular-expression path works over the joined Text and resumes from CharIndex. The plain and
    /// whole-word paths walk Lines from Row and resume from Column, so the two paths keep separate
    /// resume points.
    /// </summary>
    public class TextFinder
    {
        private bool matchCase;
        private bool matchWholeWord;
        private bool regularExpressions;

        private string findWhat;
        private string replaceText;

        private string[] lines;
        private string filename;

        //  The row and column match position
        private int row;
        private int column;

        private bool cancel;

        //  The total found number
        int FoundNumber;

        //  The index of the first character in the string that the find process begin to search.
        int CharIndex;

        //  The length of the last match. Column minus MatchLength is where the match starts.
        int matchLength;

        public TextFinder()
        {
            matchCase = false;
            matchWholeWord = false;
            regularExpressions = false;

            findWhat = string.Empty;

            lines = new string[] { };
            filename = string.Empty;

            row = 0;
            column = 0;

            cancel = false;

            FoundNumber = 0;
            CharIndex = 0;
        }

        //  To match case.
        //  The default value is false, case match is to be turned off
        public bool MatchCase
        {
            get
            {
                return matchCase;
            }
            set
            {
                matchCase = value;
            }
        }

        //  To match so-called whole word.
        //  The default value is false, whole word match is to be turned off.
        public bool MatchWholeWord
        {
            get
            {
                return matchWholeWord;
            }
            set
            {
                matchWholeWord = value;
            }
        }

        //  To use regular expressions.
        //  The default value is false, regular expressions is to be turned off.
        public bool RegularExpressions
        {
            get
            {
                return regularExpressions;
            }
            set
            {
                regularExpressions = value;
            }
        }

        //  Match the string
        //  The default value is string.Empty
        public string FindWhat
        {
            get
            {
                return findWhat;
            }
            set
            {
                findWhat = value;
            }
        }

        //  Replace string
        //  The default value is null
        //  It is only useful when Replace() or ReplaceAll() is called.
        public string ReplaceText
        {
            get
            {
                return replaceText;
            }
            set
            {
                replaceText = value;
            }
        }

        //  The text to be matched or replaced
        //  The default value is an empty array
        //  Set property Lines will clear the FoundNumber, CharIndex, Row, Column and Cancel property.
        public string[] Lines
        {
            get
            {
                return lines;
            }
            set
            {
                lines = value;
                row = 0;
                column = 0;
                FoundNumber = 0;
                CharIndex = 0;
                cancel = false;
            }
        }

        /// <summary>
        /// A newline follows every line, including the last. So a single empty line still gives a
        /// nonzero Length, and offsets count Environment.NewLine.Length characters per line break.
        /// </summary>
        public string Text
        {
            get
            {
                StringBuilder result = new StringBuilder();
                foreach (string item in Lines)
                {
                    result.Append(item);
                    result.Append(Environment.NewLine);
                }

                return result.ToString();
            }
        }

        //  Read text from file
        //  The default value is string.Empty
        //  Set property Filename will clear the FoundNumber, CharIndex, Row, Column and Cancel property.
        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
                // Assigning through the Lines property, not the field, resets Row, Column,
                // FoundNumber, CharIndex and Cancel, so every newly loaded file is searched from
                // its start. The file is read using the system's ANSI code page.
                Lines = File.ReadAllLines(filename, Encoding.Default);
            }
        }

        //  The Row and Column where text was found.
        //  Row and Column serves as the default starting point of Find() and ReplaceAll()
        //  Row and Column are set by function Find() and ReplaceAll().
        //  Row and Column should never be modify
        public int Row
        {
            get
            {
                return row;
            }
            set
            {
                row = value;
            }
        }
        public int Column
        {
            get
            {
                return column;
            }
            set
            {
                column = value;
            }
        }

        //  The length of the text matched by the last Find(), up to the end of its line
        public int MatchLength
        {
            get
            {
                return matchLength;
            }
        }

        //  Cancel find or replace operation
        public bool Cancel
        {
            get
            {
                return cancel;
            }
            set
            {
                cancel = value;
            }
        }

        /// <summary>
        /// Both a non-empty FindWhat and non-empty Text are needed. Text is rebuilt on each call,
        /// so this check costs one pass over all lines.
        /// </summary>
        private bool IsOK()
        {
            return !(string.IsNullOrEmpty(FindWhat) || Text.Length == 0);
        }

        //  Get Row and Column by CharIndex
        private bool GetRowAndColumn()
        {
            Row = -1;
            Column = -1;
            // Row and Column stay at -1 when CharIndex falls outside Text. Callers then see false.
            if (CharIndex < 0 || CharIndex >= Text.Length)
            {
                return false;
            }

            // ci is reduced by each skipped line plus its line break, until it lands inside a
            // line or its line break. For example, with Lines {"ab","cd"} and a two-character
            // NewLine, CharIndex 5 becomes 1 after the first line, giving Row 1, Column 1.
            int ci = CharIndex;       //  A break point

            int r = 0;
            int c = 0;
            bool find = false;

            foreach (string item in Lines)
            {
                c = 0;
                foreach (char ch in item)
                {
                    // Column counts characters before the match start within the current row.
                    if (c >= ci)
                    {
                        find = true;
                        break;
                    }
                    c++;
                }

                // An offset at the line end or inside its line break (an empty line, "$") also
                // belongs to this row, at its end.
                if (find || ci < item.Length + Environment.NewLine.Length)
                {
                    c = Math.Min(ci, item.Length);
                    break;
                }

                ci -= item.Length;
                ci -= Environment.NewLine.Length;

                r++;
            }

            Row = r;
            Column = c;
            return Row >= 0 && Column >= 0;
        }

        public bool Find()
        {
            if (!IsOK())
            {
                return false;
            }

            string find = FindWhat;
            if (RegularExpressions)
            {
                RegexOptions ro = MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase;
                // Multiline lets ^ and $ match at each line break inside the joined Text, not only
                // at its ends.
                Regex rx = new Regex(find, RegexOptions.Multiline | ro);

                // Searching starts at CharIndex, which the previous hit moved past its match. This
                // keeps repeated calls from returning the same match.
                Match m = rx.Match(Text, CharIndex);
                if (m != null && m.Success)
                {
                    CharIndex = m.Index;
                    bool result = GetRowAndColumn();

                    //  Point CharIndex and Column past the matched characters.
                    if (result)
                    {
                        // CharIndex moves only when the offset mapped to a row. Otherwise it stays
                        // at the match start. An empty match still moves it one character on.
                        // A match that runs on into the line break counts only up to the line end,
                        // where the line break stays.
                        CharIndex += Math.Max(m.Length, 1);
                        matchLength = Math.Min(m.Length, Lines[Row].Length - Column);
                        Column += matchLength;
                    }
                    return result;
                }
                
                return false;
            }

            // A scan begins at the current Row. Earlier rows are never revisited until Lines is
            // reassigned.
            for (int r = Row; r < Lines.Length; r++)
            {
                string str = Lines[r];
                string source = string.Empty;

                //  Match whole word
                if (MatchWholeWord)
                {
                    //  Add a space before and after source.
                    //  Then, the short word (but not separated word) can match the first or last word of a sentence.
                    source = " " + str + " ";

                    //  Replace #\t+\\()[]{}<>&?/%*.- with space
                    str = "";
                    // The pattern is padded with spaces to match the padded line. Since every
                    // separator in the line below became a space, only a complete word surrounded
                    // by separators or line ends is found.
                    find = " " + FindWhat + " ";
                    foreach (char ch in source)
                    {
                        if (".,+-*^\\/()[]{}@:;'??#%& \t=<>".IndexOf(ch) >= 0)
                        {
                            str = str + " ";
                        }
                        else
                        {
                            str = str + ch;
                        }
                    }
                }

                //  Ignore case
                if (!MatchCase)
                {
                    // Case is folded on both sides here, after the whole-word padding, so the
                    // padding also takes part in the comparison.
                    str = str.ToLower();
                    find = find.ToLower();
                }

                int ridx = str.IndexOf(find);

                //  The start index of string find will match
                int top = Column;

                //  The start index of string str will be matched
                //  When row>0, match from the first column of row will break the rule
                int belownow = Row;

                //  Find the total match number
                source = str;
                int i = ridx;
                while (i >= 0)
                {
                    // On the starting row, a hit must begin at or after Column, which is the end
                    // of the previous hit. On any later row, the first hit is accepted.
                    if (ridx >= top || (r > belownow && ridx >= 0))
                    {
                        // Column is stored as the index just past the match, not its start.
                        // Replace subtracts MatchLength to get the start back. A whole-word ridx
                        // counts the padding space, so it is the word's start in the line.
                        matchLength = MatchWholeWord ? find.Length - 2 : find.Length;
                        Column = ridx + matchLength;
                        Row = r;
                        FoundNumber++;
                        return true;
                    }

                    // When a hit lies before Column, the search continues one character on, so
                    // whole words that share a separator are all found. ridx keeps the offset
                    // from the line start.
                    source = source.Substring(i + 1);
                    i = source.IndexOf(find);
                    ridx += i + 1;
                }
            }

            return false;
        }

        public bool Replace()
        {
            if (!IsOK())
            {
                return false;
            }

            // A null ReplaceText stops the call before any search happens, so Row and Column are
            // left unchanged. An empty string is accepted and deletes the match.
            if (ReplaceText == null)
            {
                return false;
            }

            if (Find())
            {
                string str = Lines[Row];
                // The match starts at Column minus MatchLength, because Find leaves Column at
                // the match's end. For example, Column 7 with FindWhat "abc" replaces characters 4
                // through 6. The next search resumes after the replacement.
                Lines[Row] = str.Substring(0, Column - MatchLength) + ReplaceText + str.Substring(Column);
                Column += ReplaceText.Length - MatchLength;
                CharIndex += ReplaceText.Length - MatchLength;
                // Every successful single replace rewrites the whole file immediately, when a file
                // was loaded. Text set through Lines alone stays in memory.
                if (!string.IsNullOrEmpty(Filename))
                {
                    File.WriteAllLines(Filename, Lines, Encoding.Default);
                }
                return true;
            }

            return false;
        }

        public bool ReplaceAll()
        {
            if (!IsOK())
            {
                return false;
            }

            if (ReplaceText == null)
            {
                return false;
            }

            //  The Text is match unless Find() failed.
            bool ok = false;
            // Each pass resumes from the Column of the previous hit. The file is written once,
            // only after the loop ends.
            while (Find())
            {
                string str = Lines[Row];
                Lines[Row] = str.Substring(0, Column - MatchLength) + ReplaceText + str.Substring(Column);
                Column += ReplaceText.Length - MatchLength;
                CharIndex += ReplaceText.Length - MatchLength;
                ok = true;
            }

            // The file is written only when at least one replacement happened and a file was
            // loaded. Text set through Lines alone stays in memory.
            if (ok && !string.IsNullOrEmpty(Filename))
            {
                File.WriteAllLines(Filename, Lines, Encoding.Default);
            }

            return ok;
        }
    }
}
