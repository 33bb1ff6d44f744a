/*
 * Reads a line-based .vbp project file and fills the inherited Files and CodeFiles lists from its
 * Form= and Module= lines; all other lines are ignored. IsProject accepts an existing file with a
 * .vbp extension in any letter case. Load checks IsProject before it clears and rebuilds both
 * lists.
 */
using System;
using System.IO;
using System.Text;

namespace iNotepad.Project
{
    public class VB60Project : Project
    {
        #region Public Constructors
        public VB60Project()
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
                return (pProjectExtension == ".vbp");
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

            // Reads with the system's default ANSI code page unless a byte order mark in the file
            // names another encoding.
            using (StreamReader pProjectStreamReader = new StreamReader(this.Filename, Encoding.Default, true))
            {
                string Line = string.Empty;
                while (!pProjectStreamReader.EndOfStream)
                {
                    Line = pProjectStreamReader.ReadLine();
                    if (Line.StartsWith("Form="))
                    {
                        // Takes the text between the first equals sign and any next one, so
                        // Form=.\frmMain.frm gives .\frmMain.frm, and the .\ prefix is then
                        // dropped.
                        Line = Line.Split('=')[1];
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
                    }
                    else if (Line.StartsWith("Module="))
                    {
                        // Module lines must contain a semicolon: Module=Module1; Module1.bas gives
                        // Module1.bas after trimming, and no .\ prefix is removed on this path.
                        Line = Line.Split(';')[1].Trim();

                        CodeFiles.Add(Line);
                        Line = Path.Combine(RootFolder, Line);
                        if (File.Exists(Line))
                        {
                            Files.Add(Line);
                        }
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
