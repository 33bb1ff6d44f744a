using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;


namespace iNotepad.Controls
{
    /// <summary>
    /// Converts a character index into 1-based line and column numbers, using the real caret
    /// position to correct what RichTextBox reports. Pass the caret index, because GetCaretPos
    /// always reads the caret.
    /// </summary>
    class CursorPosition
    {
        /// <summary>
        /// Defines the position of the text cursor (caret) for the specified window.
        /// </summary>
        /// <param name="lpPoint">The caret's new position.</param>
        /// <returns>
        /// TRUE if successful or FALSE otherwise. To get extended error 
        /// information, call GetLastError. 
        /// </returns>
        [DllImport("user32", EntryPoint = "GetCaretPos")]
        public static extern int GetCaretPos(ref Point lpPoint);


        /// <summary>
        /// Returns 1 when the caret's pixel position differs from the one reported for index, and 0
        /// otherwise.
        /// </summary>
        private static int GetCorrection(RichTextBox rtb, int index)
        {
            Point p = Point.Empty;
            try
            {
                GetCaretPos(ref p);   // This is where the cursor REALLY is
            }
            catch (System.EntryPointNotFoundException)
            {
                // Mono has no user32 caret: the position the control reports stands.
                return 0;
            }
            Point v = rtb.GetPositionFromCharIndex(index); // This is where RichTextBox THINKS it is

            // If they are different then we have to start counting from one line later than
            // the position returned by GetPositionFromCharIndex
            return p != v ? 1 : 0;    // If we had to  correct then we are one line out; otherwise we are correcter
        }
        public static int Line(RichTextBox rtb, int index)
        {
            int iCorrect = GetCorrection(rtb, index);
            // Do a correction if necessary by deducting an index of 1 (i.e. start the count at the second line)
            return rtb.GetLineFromCharIndex(index) - iCorrect + 1;
        }

        public static int Column(RichTextBox rtb, int index1)
        {
            int iCorrect = GetCorrection(rtb, index1);
            // Do a correction if necessary by deducting an index of 1 (i.e. start the count at the second line)
            Point ptSelection = rtb.GetPositionFromCharIndex(index1 - iCorrect);
            // An X of 1 is the left edge, so the character is the first on its line.
            if (ptSelection.X == 1) return 1; // First column is column 1
            ptSelection.X = 0; // Remove linenumber offset calculated by GetCharIndexFromPosition
            int index2 = rtb.GetCharIndexFromPosition(ptSelection);  // Go to the first character on the line
            // Example: index1 57 on a line starting at index 50 gives column 8.
            int column = index1 - index2 + 1;
            return column;
        }
    }
}
