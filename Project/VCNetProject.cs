/*
 * Reads an XML .vcproj project file and fills the inherited Files and CodeFiles lists from the
 * RelativePath attribute of its File elements. IsProject accepts an existing file with a .vcproj
 * extension in any letter case. Load checks IsProject, clears both lists, then makes two passes
 * over the XML: one for files inside filters, one for files directly under Files.
 */
using System;
using System.IO;
using System.Xml;

namespace iNotepad.Project
{
    public class VCNetProject : Project
    {
        #region Public Constructors
        public VCNetProject()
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
                return (pProjectExtension == ".vcproj");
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
            pProjectXml.Load(this.Filename);

            // Files inside a Filter, at any depth of nested filters, are read first.
            XmlNodeList NodeList = pProjectXml.SelectNodes("VisualStudioProject/Files//Filter/File");
            // A File nested in several filters is matched once, through its own parent Filter, so
            // this pass adds no entry twice.
            foreach (XmlNode pNode in NodeList)
            {
                string Filename = pNode.Attributes.GetNamedItem("RelativePath").Value;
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

            // Only File elements that are direct children of Files are taken here, so entries
            // already read inside a Filter are not read again; in CodeFiles they follow all
            // filtered entries.
            NodeList = pProjectXml.SelectNodes("VisualStudioProject/Files/File");
            foreach (XmlNode pNode in NodeList)
            {
                string Filename = pNode.Attributes.GetNamedItem("RelativePath").Value;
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
