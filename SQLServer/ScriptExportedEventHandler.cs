namespace iNotepad.SQLServer
{
    /// <summary>
    /// SQL脚本导出事件处理方法
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">导出的脚本和信息</param>
    public delegate void ScriptExportedEventHandler(object sender, ScriptExportedEventArgs e);
}
