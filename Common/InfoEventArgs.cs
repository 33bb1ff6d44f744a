using System;

namespace iNotepad.Common
{
    /// <summary>
    /// Message info event args
    /// </summary>
    public class InfoEventArgs : EventArgs
    {
        private object info;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="InfoValue">Info value</param>
        public InfoEventArgs( object InfoValue )
        {
            // The value is stored as given and may be null; the event args never replace it.
            info = InfoValue;
        }
        /// <summary>
        /// Gets message info
        /// </summary>
        public object Info
        {
            get { return info; }
        }
    }
}
