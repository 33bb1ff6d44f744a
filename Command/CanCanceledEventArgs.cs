using System;

namespace iNotepad.Command
{
    /// <summary>
    /// Event args whose listeners may cancel the action that raised them
    /// </summary>
    public class CanCanceledEventArgs : EventArgs
    {
        private bool cancel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="CancelValue">Initial value of Cancel</param>
        public CanCanceledEventArgs( bool CancelValue )
        {
            cancel = CancelValue;
        }
        /// <summary>
        /// Gets or sets whether the action is canceled
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
}
