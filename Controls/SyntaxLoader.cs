/*
 * Gathers the syntax-highlighting languages the Fireball editor offers into one list shared by the
 * whole process. The first SyntaxLoader constructed while that list is empty fills it, first from
 * every .syn file in the SynFile folder beside the executable, then from each value of the
 * library's built-in SyntaxLanguage enum. Later instances reuse the list as it stands.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Fireball.Syntax;

namespace iNotepad.Controls
{
    class SyntaxLoader
    {
        /// <summary>
        /// Static and created lazily, and filled once: by the first SyntaxLoader that finds it empty.
        /// </summary>
        private static LanguageList languages;

        public SyntaxLoader()
        {
            if (Languages.Count == 0)
                LoadSyntaxes();
        }

        #region Properties

        private string SynPath
        {
            get { return Path.Combine(Application.StartupPath, "SynFile"); }
        }

        public static LanguageList Languages
        {
            get
            {
                if (languages == null)
                    languages = new LanguageList();

                return languages;
            }
        }

        #endregion

        #region Methods
        
        private void LoadSyntaxes()
        {
            string path = SynPath;
            Language language;

            // A missing SynFile folder is skipped, which leaves only the built-in languages.
            if (Directory.Exists(path))
            {
                foreach (string filename in Directory.GetFiles(path, "*.syn"))
                {
                    language = Language.FromSyntaxFile(filename);
                    SyntaxLoader.Languages.Add(language);
                }
            }

            // Built-ins are appended after the file languages, so the file-loaded ones come first
            // in the list.
            Fireball.CodeEditor.SyntaxFiles.SyntaxLanguage[] values = (Fireball.CodeEditor.SyntaxFiles.SyntaxLanguage[])Enum.GetValues(typeof(Fireball.CodeEditor.SyntaxFiles.SyntaxLanguage));
            foreach (Fireball.CodeEditor.SyntaxFiles.SyntaxLanguage value in values)
            {
                language = Fireball.CodeEditor.SyntaxFiles.CodeEditorSyntaxLoader.GetLanguageFrom(value);
                SyntaxLoader.Languages.Add(language);
            }
        }

        #endregion
    }
}
