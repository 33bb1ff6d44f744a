namespace iNotepad.Command
{
    /// <summary>
    /// Cancelable event handler
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Set e.Cancel to stop the action</param>
    public delegate void CanCanceledEventHandler( object sender, CanCanceledEventArgs e );
}
