/*
 * Reads a .csproj whose XML uses the VisualStudioProject/CSHARP/Files layout. Each File element's
 * RelPath goes into CodeFiles. The absolute path of each file found on disk goes into Files.
 */
using System;
using System.IO;
using System.Xml;

namespace iNotepad.Project
{
    public class CSharp71Project : Project
    {
        #region Public Constructors
        public CSharp71Project()
            : base()
        {
        }
        #endregion

        #region Public Override Methods
        public override bool IsProject
        {
            get
            {
                // A missing file is never a project, whatever its extension.
                if (!File.Exists(this.Filename))
                {
                    return false;
                }

                string pProjectExtension = Path.GetExtension(this.Filename).ToLower();
                return (pProjectExtension == ".csproj");
            }
        }

        public override bool Load()
        {
            if (this.Filename.Length <= 0 || !File.Exists(this.Filename) || !this.IsProject)
            {
                return false;
            }

            // The trailing separator gives a folder prefix for every relative path.
            string RootFolder = Path.GetDirectoryName(this.Filename) + Path.DirectorySeparatorChar;

            // Clears both the list of project absolute filenames and the project relative filenames
            Files.Clear();
            CodeFiles.Clear();

            XmlDocument pProjectXml = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities named in the
            // file.
            pProjectXml.XmlResolver = null;
            pProjectXml.Load(this.Filename);

            // A project with any other XML layout matches no nodes: both lists end empty and Load
            // still returns true.
            XmlNodeList NodeList = pProjectXml.SelectNodes("VisualStudioProject/CSHARP/Files/Include/File");
            foreach (XmlNode pNode in NodeList)
            {
                string Filename = pNode.Attributes.GetNamedItem("RelPath").Value;
                // Example: ".\Forms\Main.cs" becomes "Forms\Main.cs".
                if (Filename.StartsWith(@".\"))
                {
                    Filename = Filename.Substring(2);
                }

                // CodeFiles keeps every listed entry, but Files holds only those that exist, so
                // the two lists can differ in length.
                CodeFiles.Add(Filename);
                Filename = Path.Combine(RootFolder, Filename);
                if (File.Exists(Filename))
                {
                    Files.Add(Filename);
                }
            }

            return true;
        }
        #endregion
    }
}
