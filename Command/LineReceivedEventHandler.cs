namespace iNotepad.Command
{
    /// <summary>
    /// Line received event handler
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">The line</param>
    public delegate void LineReceivedEventHandler( object sender, LineReceivedEventArgs e );
}
