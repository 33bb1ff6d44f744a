/*
 * Treats an existing directory as a project whose files are everything beneath it, filling Files
 * with full paths and CodeFiles with paths relative to that directory.
 */
using System;
using System.IO;

namespace iNotepad.Project
{
    public class FolderProject : Project
    {
        #region Public Constructors
        public FolderProject()
            : base()
        {
        }
        #endregion

        #region Public Override Methods
        public override bool IsProject
        {
            get
            {
                return Directory.Exists(this.Filename);
            }
        }

        public override bool Load()
        {
            if (this.Filename.Length <= 0 || !this.IsProject)
            {
                return false;
            }

            // Clears both the list of project absolute filenames and the project relative filenames
            Files.Clear();
            CodeFiles.Clear();

            // Skips the root and its separator: for C:\src (6 chars) or C:\src\ (7 chars) the
            // length is 7, so C:\src\a\b.txt becomes a\b.txt.
            int RootLength = this.Filename.EndsWith("\\") ? this.Filename.Length : this.Filename.Length + 1;
            // Searches every subfolder, and each returned path starts with the folder name as
            // given.
            foreach (string Filename in Directory.GetFiles(this.Filename, "*.*", SearchOption.AllDirectories))
            {
                Files.Add(Filename);
                if (Filename.Length > RootLength)
                {
                    CodeFiles.Add(Filename.Substring(RootLength));
                }
                else
                {
                    CodeFiles.Add(Filename);
                }
            }

            return true;
        }
        #endregion
    }
}
