/*
 * Reads an XML project file of the older VisualStudioProject/VisualBasic layout and fills the
 * inherited Files and CodeFiles lists from the RelPath attribute of its File entries. IsProject
 * accepts an existing file with a .vbproj extension in any letter case. Load checks IsProject
 * before it clears and rebuilds both lists.
 */
using System;
using System.IO;
using System.Xml;

namespace iNotepad.Project
{
    public class VB70Project : Project
    {
        #region Public Constructors
        public VB70Project()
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
                return (pProjectExtension == ".vbproj");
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

            XmlDocument pProjectXml = new XmlDocument();
            pProjectXml.XmlResolver = null;
            // Malformed XML makes this call throw, so Load passes on an exception instead of
            // returning false, and both lists have already been cleared by then.
            pProjectXml.Load(this.Filename);

            XmlNodeList NodeList = pProjectXml.SelectNodes("VisualStudioProject/VisualBasic/Files/Include/File");
            foreach (XmlNode pNode in NodeList)
            {
                // Each File element needs a RelPath attribute; a value such as .\Form1.vb is
                // stored as Form1.vb.
                string Filename = pNode.Attributes.GetNamedItem("RelPath").Value;
                if (Filename.StartsWith(@".\"))
                {
                    Filename = Filename.Substring(2);
                }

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
