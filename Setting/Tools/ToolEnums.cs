/*
 * Declares two enums for tool settings: whether a command is of Dos or Windows type, and which
 * files to save.
 */
using System.Windows.Forms;
using iNotepad.Resource;

namespace iNotepad.Setting.Tools
{
    /// <summary>
    /// 命令类型
    /// </summary>
    public enum CommandType
    {
        Dos,
        //如果无法获取相应类型，首先要检查这里
        Windows
        
    }

    /// <summary>
    /// 活动文件
    /// </summary>
    public enum ActiveFile
    {
        /// <summary>
        /// SaveNone is first, so it is the default value 0.
        /// </summary>
        SaveNone,
        SaveCurrentFile,
        SaveAllFiles
    }

}
