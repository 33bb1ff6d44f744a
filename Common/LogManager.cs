/*
 * Appends a timestamped message block to a .log file beside the executable. Each call opens,
 * writes and closes the file, and any logging error goes to the console instead of being thrown.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace iNotepad.Common
{
    /// <summary>
    /// Log Manager
    /// </summary>
    public class LogManager
    {
        /// <summary>
        /// Write log to file
        /// </summary>
        /// <param name="MessageInfo">Message info</param>
        public static void WriteLog( string MessageInfo )
        {
            try
            {
                // For example, C:\App\iNotepad.exe logs to C:\App\iNotepad.log.
                string lFilename = Path.ChangeExtension( Application.ExecutablePath, ".log" );

                if( File.Exists( lFilename ) )
                {
                    // Setting the attributes to Archive alone clears ReadOnly, Hidden or System
                    // flags, so the file can be opened for appending.
                    File.SetAttributes( lFilename, FileAttributes.Archive );
                }
                using( StreamWriter lWriter = new StreamWriter( lFilename, true, Encoding.Default ) )
                {
                    lWriter.WriteLine( DateTime.Now.ToString( "u" ) );
                    lWriter.WriteLine( MessageInfo );
                    lWriter.WriteLine( "****************************************************************" );
                }
            }
            catch( Exception Ex )
            {
                Console.WriteLine( Ex.Message );
            }
        }
    }
}
