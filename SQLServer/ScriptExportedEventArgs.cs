using System;

namespace iNotepad.SQLServer
{
    /// <summary>
    /// SQL脚本导出事件参数
    /// </summary>
    public class ScriptExportedEventArgs : EventArgs
    {
        private string script;
        private string message;
        private ExportDataTarget target;

        /// <summary>
        /// 导出到默认目标
        /// </summary>
        /// <param name="Script">脚本</param>
        /// <param name="Message">信息</param>
        public ScriptExportedEventArgs(string Script, string Message)
            : this(Script, Message, ExportDataTarget.Default)
        {
        }
        /// <summary>
        /// 导出到指定目标
        /// </summary>
        /// <param name="Script">脚本</param>
        /// <param name="Message">信息</param>
        /// <param name="Target">目标</param>
        public ScriptExportedEventArgs(string Script, string Message, ExportDataTarget Target)
        {
            // The handler reads Script.Length and Message.Length, so null becomes empty.
            script = Script ?? string.Empty;
            message = Message ?? string.Empty;
            target = Target;
        }
        /// <summary>
        /// 导出的脚本
        /// </summary>
        public string Script
        {
            get { return script; }
        }
        /// <summary>
        /// 导出的信息
        /// </summary>
        public string Message
        {
            get { return message; }
        }
        /// <summary>
        /// 导出的目标
        /// </summary>
        public ExportDataTarget Target
        {
            get { return target; }
        }
    }
}
