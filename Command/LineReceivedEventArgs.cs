using System;

namespace iNotepad.Command
{
    /// <summary>
    /// One line written by a child process to its output or error stream
    /// </summary>
    public class LineReceivedEventArgs : EventArgs
    {
        private string line;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="LineValue">The line, without its line break</param>
        public LineReceivedEventArgs( string LineValue )
        {
            line = LineValue;
        }
        /// <summary>
        /// Gets the line
        /// </summary>
        public string Line
        {
            get { return line; }
        }
    }
}
