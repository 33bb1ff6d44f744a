namespace iNotepad.FindReplace
{
    /// <summary>
    /// Holds one search hit: the keyword, its text, its position and the file it came from.
    /// </summary>
    public class FindTextInfo : System.ICloneable
    {
        //  The find text
        private string keyword;
        private string text;

        //  The row and column match position
        private int row;
        /// <summary>
        /// Row counts from zero and Column is where the hit starts in that row, so an editor can
        /// select Keyword there.
        /// </summary>
        private int column;

        //  The file location
        //  Not empty if the text is write in the file.
        private string filename;

        public FindTextInfo()
        {
            keyword = string.Empty;
            text = string.Empty;

            row = 0;
            column = 0;

            filename = string.Empty;
        }

        public string Keyword
        {
            get
            {
                return keyword;
            }
            set
            {
                keyword = value;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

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

        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }

        /// <summary>
        /// Returns a new instance carrying Text, Row, Column and Filename. The strings are shared,
        /// which is harmless because strings are immutable. Keyword is not copied, so it stays
        /// empty in the clone.
        /// </summary>
        public object Clone()
        {
            FindTextInfo result = new FindTextInfo();
            result.Text = Text;
            result.Row = Row;
            result.Column = Column;
            result.Filename = Filename;

            return result;
        }
    }
}
