namespace iNotepad.SQLServer
{
    /// <summary>
    /// 导出脚本的目标
    /// </summary>
    public enum ExportDataTarget
    {
        /// <summary>
        /// 当前未命名的编辑器，没有时新建
        /// </summary>
        Default,
        /// <summary>
        /// 新窗口
        /// </summary>
        NewWindow
    }
}
