/*
 * Reads a line-based .dsp project file and fills the inherited Files and CodeFiles lists from the
 * SOURCE= lines inside its source file blocks. IsProject accepts an existing file with a .dsp
 * extension in any letter case. Load checks IsProject before it clears and rebuilds both lists.
 */
using System;
using System.IO;
using System.Text;

namespace iNotepad.Project
{
    public class VCProject : Project
    {
        #region Public Constructors
        public VCProject()
            : base()
        {
        }
        #endregion

        #region Public Override Methods
        public override bool IsProject
        {
            get
            {
                if (!File.Exists(this.Filename))
                {
                    return false;
                }

                string pProjectExtension = Path.GetExtension(this.Filename).ToLower();
                return (pProjectExtension == ".dsp");
            }
        }

        public override bool Load()
        {
            if (this.Filename.Length <= 0 || !File.Exists(this.Filename) || !this.IsProject)
            {
                return false;
            }

            string RootFolder = Path.GetDirectoryName(this.Filename) + Path.DirectorySeparatorChar;

            // Clears both the list of project absolute filenames and the project relative filenames
            Files.Clear();
            CodeFiles.Clear();

            using (StreamReader pProjectStreamReader = new StreamReader(this.Filename, Encoding.Default, true))
            {
                string Line = string.Empty;
                // Set by a # Begin Source File line and cleared once a SOURCE= line is taken, so
                // only the first SOURCE= line after each marker counts, and any that come before
                // the first marker are ignored.
                bool SourceBegunRead = false;
                while (!pProjectStreamReader.EndOfStream)
                {
                    Line = pProjectStreamReader.ReadLine();
                    if (Line.StartsWith("# Begin Source File"))
                    {
                        SourceBegunRead = true;
                    }

                    if (Line.StartsWith("SOURCE="))
                    {
                        if (SourceBegunRead)
                        {
                            // Quotes are removed before the prefix test, so SOURCE=".\Main
                            // Window.cpp" gives Main Window.cpp; with the steps the other way
                            // round, the .\ prefix would not be seen, and text after a second
                            // equals sign is dropped.
                            Line = Line.Split('=')[1].Replace("\"", string.Empty);
                            if (Line.StartsWith(@".\"))
                            {
                                Line = Line.Substring(2);
                            }

                            CodeFiles.Add(Line);
                            Line = Path.Combine(RootFolder, Line);
                            if (File.Exists(Line))
                            {
                                Files.Add(Line);
                            }

                            SourceBegunRead = false;
                        }
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
