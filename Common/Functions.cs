/*
 * Wraps common Windows Forms dialogs and a few helpers as static methods that return the user's
 * choice, or an empty value when the dialog is cancelled. The overload families forward to one
 * full version each, filling in defaults. Message overloads end in a modeless frmTooltip, and text
 * input overloads end in a TextInfo dialog in single- or multi-line mode. File dialogs add an
 * all-files entry to the filter. ShowProperty opens the shell's properties sheet through
 * ShellExecuteEx, and the tree searches walk nodes depth-first.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using iNotepad.Common.Forms;

namespace iNotepad.Common
{
    /// <summary>
    /// Functions 的摘要説明
    /// </summary>
    public class Functions
    {
        public Functions()
        {
        }

        #region Message

        /// <summary>
        /// Shows MessageBox content
        /// </summary>
        /// <param name="MessageInfo">Message info</param>
        public static void ShowMessageInfo( string MessageInfo )
        {
            // Uses the application's product name as the title; the next overload then passes an
            // interval of 0.
            Functions.ShowMessageInfo( MessageInfo, Application.ProductName );
        }

        /// <summary>
        /// Shows MessageBox content
        /// </summary>
        /// <param name="MessageInfo">Message info</param>
        /// <param name="TitleInfo">Title info</param>
        public static void ShowMessageInfo( string MessageInfo, string TitleInfo )
        {
            Functions.ShowMessageInfo( MessageInfo, TitleInfo, 0 );
        }
        /// <summary>
        /// Shows MessageBox content
        /// </summary>
        /// <param name="MessageInfo">Message info</param>
        /// <param name="TitleInfo">Title info</param>
        /// <param name="Interval">Display timespan(0 infinite)</param>
        public static void ShowMessageInfo( string MessageInfo, string TitleInfo, int Interval )
        {
            // Trimming a null message or title throws; that exception is caught and written to the
            // log file through LogManager instead of reaching the caller.
            try
            {
                frmTooltip lfrm = new frmTooltip();
                lfrm.msInfo = MessageInfo.Trim();
                lfrm.msTitle = TitleInfo.Trim();
                lfrm.miInterval = Interval;
                // Show is modeless, so this returns at once without waiting for the tooltip to
                // close.
                lfrm.Show();
            }
            catch( Exception Ex )
            {
                LogManager.WriteLog( Ex.Message );
            }
        }
        #endregion

        #region Input Infomation
        /// <summary>
        /// Gets some string
        /// </summary>
        public static string GetSomeString()
        {
            // Each shorter overload forwards to the two-argument version, using false and an empty
            // default where an argument is omitted.
            return Functions.GetSomeString( false, string.Empty );
        }

        /// <summary>
        /// Gets some string
        /// </summary>
        /// <param name="DateFormat">Is the date format?</param>
        public static string GetSomeString( bool DateFormat )
        {
            return Functions.GetSomeString( DateFormat, string.Empty );
        }

        /// <summary>
        /// Gets some string
        /// </summary>
        /// <param name="DefaultString">Default content</param>
        public static string GetSomeString( string DefaultString )
        {
            return Functions.GetSomeString( false, DefaultString );
        }

        /// <summary>
        /// Gets some string
        /// </summary>
        /// <param name="DateFormat">Is the date format?</param>
        /// <param name="DefaultString">Default content</param>
        public static string GetSomeString( bool DateFormat, string DefaultString )
        {
            // The dialog is preset with the date flag and the default text. Only an OK result
            // returns the edited text; any other result gives string.Empty, so a cancel can't be
            // told apart from an empty entry.
            using( TextInfo lFrm = new TextInfo() )
            {
                lFrm.DateFormat = DateFormat;
                lFrm.InfoText = DefaultString;
                if( lFrm.ShowDialog() == DialogResult.OK )
                {
                    return lFrm.InfoText;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets some lines
        /// </summary>
        public static string GetSomeLines()
        {
            return Functions.GetSomeLines( false, string.Empty );
        }

        /// <summary>
        /// Gets some lines
        /// </summary>
        /// <param name="DateFormat">Is the date format?</param>
        public static string GetSomeLines( bool DateFormat )
        {
            return Functions.GetSomeLines( DateFormat, string.Empty );
        }

        /// <summary>
        /// Gets some lines
        /// </summary>
        /// <param name="DefaultString">Default content</param>
        public static string GetSomeLines( string DefaultString )
        {
            return Functions.GetSomeLines( false, DefaultString );
        }

        /// <summary>
        /// Gets some lines
        /// </summary>
        /// <param name="DateFormat">Is the date format?</param>
        /// <param name="DefaultString">Default content</param>
        public static string GetSomeLines( bool DateFormat, string DefaultString )
        {
            using( TextInfo lFrm = new TextInfo() )
            {
                lFrm.DateFormat = DateFormat;
                lFrm.InfoText = DefaultString;
                // This is the only difference from GetSomeString: the same dialog is switched to
                // multi-line input before it is shown.
                lFrm.Multiline = true;
                if( lFrm.ShowDialog() == DialogResult.OK )
                {
                    return lFrm.InfoText;
                }
            }
            return string.Empty;
        }
        #endregion

        #region File

        /// <summary>
        /// A public, writable static field; changing it changes the filter that every file helper
        /// below falls back to and appends. It uses the dialog format of description|pattern pairs.
        /// </summary>
        public static string AllFilesFilter = "All Files (*.*)|*.*";

        /// <summary>
        /// Open File(All)
        /// </summary>
        public static string GetOpenFilename()
        {
            return Functions.GetOpenFilename( Functions.AllFilesFilter );
        }

        /// <summary>
        /// Open File
        /// </summary>
        /// <param name="Filter">Filter</param>
        public static string GetOpenFilename( string Filter )
        {
            // An empty filter becomes all-files. Otherwise all-files is appended unless it is
            // already present, so "Text (*.txt)|*.txt" becomes "Text (*.txt)|*.txt|All Files
            // (*.*)|*.*".
            if( String.IsNullOrEmpty( Filter ) )
            {
                Filter = Functions.AllFilesFilter;
            }
            else
            {
                if( Filter.IndexOf( Functions.AllFilesFilter ) < 0 )
                {
                    Filter = Filter + "|" + Functions.AllFilesFilter;
                }
            }
            using( OpenFileDialog lDlg = new OpenFileDialog() )
            {
                lDlg.Filter = Filter.Trim();
                // The dialog refuses names that do not exist. With DereferenceLinks off, picking a
                // shortcut returns the .lnk path itself rather than its target.
                lDlg.CheckFileExists = true;
                lDlg.CheckPathExists = true;
                lDlg.DereferenceLinks = false;
                if( lDlg.ShowDialog() == DialogResult.OK )
                {
                    return lDlg.FileName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Save File(All)
        /// </summary>
        public static string GetSaveFilename()
        {
            return Functions.GetSaveFilename( Functions.AllFilesFilter );
        }

        /// <summary>
        /// Save File
        /// </summary>
        /// <param name="Filter">Filter</param>
        public static string GetSaveFilename( string Filter )
        {
            // Normalises the filter in the same way as GetOpenFilename.
            if( String.IsNullOrEmpty( Filter ) )
            {
                Filter = Functions.AllFilesFilter;
            }
            else
            {
                if( Filter.IndexOf( Functions.AllFilesFilter ) < 0 )
                {
                    Filter = Filter + "|" + Functions.AllFilesFilter;
                }
            }
            using( SaveFileDialog lDlg = new SaveFileDialog() )
            {
                lDlg.Filter = Filter.Trim();
                // AddExtension appends the selected filter's extension when the user types none,
                // and OverwritePrompt asks before an existing file is chosen.
                lDlg.AddExtension = true;
                lDlg.CheckPathExists = true;
                lDlg.DereferenceLinks = false;
                lDlg.OverwritePrompt = true;
                if( lDlg.ShowDialog() == DialogResult.OK )
                {
                    return lDlg.FileName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Save File
        /// </summary>
        /// <param name="Filter">Filter</param>
        /// <param name="Filename">Filename</param>
        public static string GetSaveFilename( string Filter, string Filename )
        {
            if( String.IsNullOrEmpty( Filter ) )
            {
                Filter = Functions.AllFilesFilter;
            }
            else
            {
                if( Filter.IndexOf( Functions.AllFilesFilter ) < 0 )
                {
                    Filter = Filter + "|" + Functions.AllFilesFilter;
                }
            }
            using( SaveFileDialog lDlg = new SaveFileDialog() )
            {
                // For an existing file only its name is preset, so "C:\a\b.txt" becomes "b.txt"
                // and the dialog opens in its default folder. A name that does not exist is passed
                // through trimmed, including any directory part.
                if( !string.IsNullOrEmpty( Filename ) )
                {
                    if( File.Exists( Filename ) )
                    {
                        lDlg.FileName = Path.GetFileName( Filename );
                    }
                    else
                    {
                        lDlg.FileName = Filename.Trim();
                    }
                }
                lDlg.Filter = Filter.Trim();
                lDlg.AddExtension = true;
                lDlg.CheckPathExists = true;
                lDlg.DereferenceLinks = false;
                lDlg.OverwritePrompt = true;
                if( lDlg.ShowDialog() == DialogResult.OK )
                {
                    return lDlg.FileName;
                }
            }
            return string.Empty;
        }


        /// <summary>
        /// Gets Directory path
        /// </summary>
        public static string GetFilePath()
        {
            return GetFilePath( string.Empty );
        }

        /// <summary>
        /// Gets Directory path
        /// </summary>
        /// <param name="SelectedPath">The default selected path</param>
        public static string GetFilePath(string SelectedPath)
        {
            using (FolderBrowserDialog lDlg = new FolderBrowserDialog())
            {
                // With an empty path the dialog keeps its own default starting folder.
                if (!string.IsNullOrEmpty(SelectedPath))
                {
                    lDlg.SelectedPath = SelectedPath.Trim();
                }
                if (lDlg.ShowDialog() == DialogResult.OK)
                {
                    return lDlg.SelectedPath;
                }
            }
            return string.Empty;
        }
        #endregion

        #region Color
        /// <summary>
        /// Gets color
        /// </summary>
        public static System.Drawing.Color GetColor()
        {
            // Cancel also returns Color.Empty, so callers test IsEmpty to detect that no colour
            // was chosen.
            return Functions.GetColor( System.Drawing.Color.Empty );
        }

        /// <summary>
        /// Gets color
        /// </summary>
        /// <param name="DefaultColor">Default color</param>
        public static System.Drawing.Color GetColor( System.Drawing.Color DefaultColor )
        {
            using( ColorDialog lDlg = new ColorDialog() )
            {
                lDlg.AllowFullOpen = true;
                lDlg.AnyColor = true;
                lDlg.Color = DefaultColor;
                if( lDlg.ShowDialog() == DialogResult.OK )
                {
                    return lDlg.Color;
                }
            }
            return System.Drawing.Color.Empty;
        }
        #endregion

        #region Font
        /// <summary>
        /// Gets font
        /// </summary>
        /// <param name="SourceFont">Source font</param>
        public static Font GetFont(Font SourceFont)
        {
            using (FontDialog lDlg = new FontDialog())
            {
                // Cancel returns SourceFont itself, so the result can be assigned back
                // unconditionally.
                lDlg.Font = SourceFont;
                if (lDlg.ShowDialog() == DialogResult.OK)
                {
                    return lDlg.Font;
                }
            }
            return SourceFont;
        }
        #endregion

        #region Properties

        /// <summary>
        /// File properties
        /// </summary>
        /// <param name="hwnd">Handle</param>
        /// <param name="Filename">Filename</param>
        public static void ShowProperty(IntPtr hwnd, string Filename)
        {
            try
            {
                Win32.ShellExecuteInfo ExecInfo = new Win32.ShellExecuteInfo();
                // The "properties" verb is a shell context-menu verb, which is why INVOKEIDLIST is
                // set. FLAG_NO_UI keeps the shell from showing its own error dialogs.
                ExecInfo.Mask = (uint)(Win32.SEE_MASK.NOCLOSEPROCESS |
                    Win32.SEE_MASK.FLAG_NO_UI |
                    Win32.SEE_MASK.INVOKEIDLIST);
                ExecInfo.hwnd = hwnd;
                ExecInfo.Verb = "properties";
                ExecInfo.File = Filename;
                ExecInfo.Show = 1;
                // The size field must hold the marshalled structure size before the call, because
                // ShellExecuteEx checks it.
                ExecInfo.Size = Marshal.SizeOf(ExecInfo);
                // Neither the return value nor any exception reaches the caller; a failed call
                // simply shows nothing.
                Win32.ShellExecuteEx(ref ExecInfo);
            }
            catch
            {
            }
        }
        #endregion

        #region TreeView

        /// <summary>
        /// Find node by TreeNode text
        /// </summary>
        /// <param name="ParentNode">Parent tree node</param>
        /// <param name="TextInfo">TreeNode text</param>
        public static TreeNode FindNodeByText(TreeNode ParentNode, string TextInfo)
        {
            // Searches pre-order: the node is tested before its children, using a case-insensitive
            // ordinal comparison. The first match in that order wins, so among sibling children
            // "a" and "A" a search for "a" returns the first one.
            if ((ParentNode == null) || (TextInfo == null))
            {
                return null;
            }
            if (ParentNode.Text.Equals(TextInfo, StringComparison.OrdinalIgnoreCase))
            {
                return ParentNode;
            }
            // Stops at the first subtree that returns a node; if no child matches, lNode stays
            // null.
            TreeNode lNode = null;
            foreach (TreeNode cNode in ParentNode.Nodes)
            {
                lNode = Functions.FindNodeByText(cNode, TextInfo);
                if (lNode != null)
                {
                    break;
                }
            }
            return lNode;
        }

        /// <summary>
        /// Find node by TreeNode start text
        /// </summary>
        /// <param name="ParentNode">Parent tree node</param>
        /// <param name="TextInfo">TreeNode text</param>
        public static TreeNode FindNodeByStartText(TreeNode ParentNode, string TextInfo)
        {
            if ((ParentNode == null) || (TextInfo == null))
            {
                return null;
            }
            // Prefix match, so "Rep" finds "report.txt". An empty TextInfo matches ParentNode
            // itself, because every string starts with the empty string.
            if (ParentNode.Text.StartsWith(TextInfo, StringComparison.OrdinalIgnoreCase))
            {
                return ParentNode;
            }
            TreeNode lNode = null;
            foreach (TreeNode cNode in ParentNode.Nodes)
            {
                lNode = Functions.FindNodeByStartText(cNode, TextInfo);
                if (lNode != null)
                {
                    break;
                }
            }
            return lNode;
        }
        #endregion
    }
}
