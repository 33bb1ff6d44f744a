namespace iNotepad.Common
{
    /// <summary>
    /// Message info event handler
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Message info</param>
    public delegate void InfoEventHandler( object sender, InfoEventArgs e );
}
