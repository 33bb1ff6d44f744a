/*
 * Reads an XML project file of the older VisualStudioProject/CSHARP layout and fills the inherited
 * Files and CodeFiles lists from its File entries. IsProject accepts an existing file whose
 * extension is .csproj in any letter case. Load checks IsProject before it clears and rebuilds
 * both lists.
 */
using System;
using System.IO;
using System.Xml;

namespace iNotepad.Project
{
    public class CSharp70Project : Project
    {
        #region Public Constructors
        public CSharp70Project()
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
                return (pProjectExtension == ".csproj");
            }
        }

        public override bool Load()
        {
            // Returns false without touching either list when the name is empty, the file is
            // missing or the extension is wrong.
            if (this.Filename.Length <= 0 || !File.Exists(this.Filename) || !this.IsProject)
            {
                return false;
            }

            string RootFolder = Path.GetDirectoryName(this.Filename) + Path.DirectorySeparatorChar;

            // Clears both the list of project absolute filenames and the project relative filenames
            Files.Clear();
            CodeFiles.Clear();

            XmlDocument pProjectXml = new XmlDocument();
            pProjectXml.XmlResolver = null;
            pProjectXml.Load(this.Filename);

            // The path is relative to the document, so a root element other than
            // VisualStudioProject yields no nodes, and Load still returns true with empty lists.
            XmlNodeList NodeList = pProjectXml.SelectNodes("VisualStudioProject/CSHARP/Files/Include/File");
            foreach (XmlNode pNode in NodeList)
            {
                string Filename = pNode.Attributes.GetNamedItem("RelPath").Value;
                if (Filename.StartsWith(@".\"))
                {
                    Filename = Filename.Substring(2);
                }

                // Every entry reaches CodeFiles, but only those found on disk reach Files, so the
                // two lists can differ in length.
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
