/*
 * Enumerates the document kinds: plain text, HTML, PDF and RTF.
 */
using System.Windows.Forms;
using iNotepad.Controls;
using iNotepad.Command;
using iNotepad.Common;
using iNotepad.Resource;
using iNotepad.Setting.Tools;

namespace iNotepad.Controls
{
    /// <summary>
    /// 文档类型
    /// </summary>
    public enum DocumentType
    {
        //现有解决方案中默认为0
        Normal,
        /// <summary>
        /// HTML follows Normal, so its underlying value is 1.
        /// </summary>
        HTML,
        PDF,
        RTF
    }
}
