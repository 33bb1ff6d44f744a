/*
 * Reads an MSBuild-style Visual Basic project file and fills the inherited Files and CodeFiles
 * lists from the Include attribute of its Compile, EmbeddedResource and Content items. IsProject
 * accepts an existing file with a .vbproj extension in any letter case. Load checks IsProject,
 * clears both lists, parses the XML and walks the ItemGroup children of the root.
 */
using System;
using System.IO;
using System.Xml;

namespace iNotepad.Project
{
    public class VB80Project : Project
    {
        #region Public Constructors
        public VB80Project()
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
            pProjectXml.Load(this.Filename);

            // Comment nodes under the root have names such as #comment, so they fail the ItemGroup
            // test and are skipped.
            foreach (XmlNode pNode in pProjectXml.DocumentElement.ChildNodes)
            {
                if (pNode.Name == "ItemGroup")
                {
                    foreach (XmlNode pSubNode in pNode.ChildNodes)
                    {
                        if (pSubNode.Name == "Compile" || pSubNode.Name == "EmbeddedResource" || pSubNode.Name == "Content")
                        {
                            // Each matching item needs an Include attribute; the value is taken
                            // literally, so a wildcard such as *.vb is not expanded and is not
                            // found on disk.
                            string Filename = pSubNode.Attributes.GetNamedItem("Include").Value;
                            if (Filename.StartsWith(@".\"))
                            {
                                Filename = Filename.Substring(2);
                            }

                            // CodeFiles keeps each listed item, while Files keeps only those that
                            // exist at the combined path.
                            CodeFiles.Add(Filename);
                            Filename = Path.Combine(RootFolder, Filename);
                            if (File.Exists(Filename))
                            {
                                Files.Add(Filename);
                            }
                        }
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
