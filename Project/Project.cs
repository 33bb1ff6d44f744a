/*
 * Holds a project path plus two lists of file names, and classifies paths into ProjectType values.
 * The static helpers check existence first, then the extension, and for .sln, .csproj and .vbproj
 * files they also read the file's content. The Filename setter only accepts paths that exist, so
 * Title, IsProject, Load and GetReferencePath all depend on what was last accepted there. Load and
 * the other virtual members only check the path and reset state here, so that derived project
 * kinds can add their own parsing.
 */
namespace iNotepad.Project {
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a project item/file.
    /// </summary>
    public class Project {
        /// <summary>
        /// Stays empty until the setter gets a path that exists as a file or a directory; a
        /// rejected value leaves the previous one in place.
        /// </summary>
        private string filename;
        /// <summary>
        /// Created once and never replaced; the setter copies into it, so references already handed
        /// out by the getter stay valid.
        /// </summary>
        private List<string> files;
        private List<string> codeFiles;

        #region Constructures

        /// <summary>
        /// With an empty filename, IsProject is false and Load returns false until a valid Filename
        /// is assigned.
        /// </summary>
        public Project() {
            this.filename = string.Empty;
            this.files = new List<string>();
            this.codeFiles = new List<string>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the file name, including its URI.
        /// </summary>
        public string Filename {
            get { return this.filename; }
            set {
                if (!string.IsNullOrEmpty(value)) {
                    // Existence is tested on the trimmed text, but the value is stored exactly as
                    // given.
                    if (File.Exists(value.Trim()) ||
                        Directory.Exists(value.Trim()))
                        this.filename = value;
                }
            }
        }

        /// <summary>
        /// Gets the title with the path excluded.
        /// </summary>
        public virtual string Title {
            get {
                // For "C:\src\App.csproj" this gives "App"; for an accepted directory IsProject is
                // false, so the whole path is returned.
                return this.IsProject ? Path.GetFileNameWithoutExtension(this.filename) : this.filename;
            }
        }

        /// <summary>
        /// Gets a value indicating if the current file is a project.
        /// </summary>
        public virtual bool IsProject {
            // True only for an existing file, so a directory accepted by Filename does not count
            // as a project.
            get { return File.Exists(this.filename); }
        }

        /// <summary>
        /// Gets or sets the list of files attached to the project.
        /// </summary>
        public List<string> Files {
            get { return this.files; }
            set {
                // The list is cleared before copying, so assigning the list to itself leaves it
                // empty.
                this.files.Clear();
                foreach (string file in value) {
                    this.files.Add(file);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of code files attached to the project.
        /// </summary>
        public List<string> CodeFiles {
            get { return this.codeFiles; }
            set {
                this.codeFiles.Clear();
                foreach (string file in value) {
                    this.codeFiles.Add(file);
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets the type of project.
        /// </summary>
        public static ProjectType GetProjectType(string ProjectFilename) {
            // Null or empty input returns before any file system access.
            if (string.IsNullOrEmpty(ProjectFilename)) {
                return ProjectType.None;
            }

            string filename = ProjectFilename.Trim();
            // Directories are checked before files, so a folder path gives Folder even if its name
            // looks like it has an extension.
            if (Directory.Exists(filename)) {
                return ProjectType.Folder;
            }

            if (!File.Exists(filename)) {
                return ProjectType.None;
            }

            // The extension is compared in lower case, so ".SLN" and ".sln" match the same case.
            string ext = Path.GetExtension(filename).ToLower();

            switch (ext) {
                case ".dsw": // vc6 solution
                    return ProjectType.VC60Solution;
                case ".vbg": // vb6 solution
                    return ProjectType.VB60Solution;
                case ".sln": // .net solution
                    #region .Net Solution
                    string lineStr;
                    // The reader detects a byte order mark and falls back to Encoding.Default when
                    // there is none.
                    using (StreamReader sr = new StreamReader(filename, Encoding.Default, true)) {
                        lineStr = sr.ReadLine();
                        // in case there are empty lines
                        while (lineStr != null && lineStr.Trim().Length <= 0)
                            lineStr = sr.ReadLine();

                        // The first non-blank line decides by its ending, and an unknown ending
                        // gives Other. An empty or all-blank file leaves the switch and also ends
                        // as Other.
                        if (lineStr != null) {
                            if (lineStr.EndsWith("7.00")) {
                                return ProjectType.NetSolution70;
                            } else if (lineStr.EndsWith("8.00")) {
                                return ProjectType.NetSolution71;
                            } else if (lineStr.EndsWith("9.00")) {
                                return ProjectType.NetSolution80;
                            } else {
                                return ProjectType.Other;
                            }
                        }
                        sr.Close();
                    }
                    #endregion
                    break;
                case ".dsp": // C++ project
                    return ProjectType.VC;
                case ".vcproj": // C++ .Net project
                    return ProjectType.VCNet;
                case ".csproj": // C# project
                    #region cs2002/2003/2005/2008
                    using (StreamReader sr = new StreamReader(filename, Encoding.Default, true)) {
                        XmlDocument xmldoc = new XmlDocument();
                        // With no resolver, loading does not fetch external DTDs or entities.
                        xmldoc.XmlResolver = null;
                        xmldoc.Load(sr);
                        if (xmldoc.DocumentElement != null) {
                            // The old format has root "VisualStudioProject", where a
                            // ProductVersion on the first child starting with "7.0." picks the 70
                            // type and anything else picks 71. A root named "Project" gives the 80
                            // type, and any other root falls through to Other.
                            if (xmldoc.DocumentElement.Name == "VisualStudioProject") {
                                if (xmldoc.DocumentElement.ChildNodes[0].Attributes.GetNamedItem("ProductVersion").Value.StartsWith("7.0.")) {
                                    return ProjectType.CSharp70;
                                } else {
                                    return ProjectType.CSharp71;
                                }
                            }
                            else if (xmldoc.DocumentElement.Name == "Project") {
                                return ProjectType.CSharp80;
                            }
                        }
                        sr.Close();
                    }
                    #endregion
                    break;
                case ".vbp": // VB6 project
                    return ProjectType.VB60;
                case ".vbproj": // VB .Net project
                    #region vb2002/2003/2005/2008
                    // Same content checks as the .csproj case, mapped to the VB types.
                    using (StreamReader sr = new StreamReader(filename, Encoding.Default, true)) {
                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.XmlResolver = null;
                        xmldoc.Load(sr);
                        if (xmldoc.DocumentElement != null) {
                            if (xmldoc.DocumentElement.Name == "VisualStudioProject") {
                                if (xmldoc.DocumentElement.ChildNodes[0].Attributes.GetNamedItem("ProductVersion").Value.StartsWith("7.0.")) {
                                    return ProjectType.VB70;
                                } else {
                                    return ProjectType.VB71;
                                }
                            }
                            else if (xmldoc.DocumentElement.Name == "Project") {
                                return ProjectType.VB80;
                            }
                        }
                        sr.Close();
                    }
                    #endregion
                    break;
            }

            // Reached for extensions not listed above and for content that none of the checks
            // matched.
            return ProjectType.Other;
        }

        public static bool IsProjectFile(string ProjectFilename) {
            if (string.IsNullOrEmpty(ProjectFilename)) {
                return false;
            }

            string filename = ProjectFilename.Trim();
            if (!File.Exists(filename)) {
                return false;
            }

            // Each entry ends with ';' and the extension gets a ';' appended, so a partial
            // extension such as ".vb" cannot match inside ".vbp;". A file without extension gives
            // a lone ";", which is refused.
            const string projectTypes = ".dsp;.vcproj;.csproj;.vbp;.vbproj;";

            string ext = Path.GetExtension(filename).ToLower() + ";";
            return (ext.Length > 1 && projectTypes.IndexOf(ext) >= 0);
        }

        public static bool IsDotNetProjectFile(string ProjectFilename) {
            if (string.IsNullOrEmpty(ProjectFilename)) {
                return false;
            }

            string filename = ProjectFilename.Trim();
            if (!File.Exists(filename)) {
                return false;
            }

            // Same matching scheme as IsProjectFile, but without ".dsp" and ".vbp".
            const string dotNetProjectTypes = ".vcproj;.csproj;.vbproj;";

            string ext = Path.GetExtension(filename).ToLower() + ";";
            return (ext.Length > 1 && dotNetProjectTypes.IndexOf(ext) >= 0);
        }

        /// <summary>
        /// Loads the project.
        /// </summary>
        public virtual bool Load() {
            // IsProject is virtual, so a derived class can narrow which files pass this check.
            if (this.filename.Length <= 0
                || !File.Exists(this.Filename)
                || !this.IsProject) {
                return false;
            }

            // The base class only resets both lists and reports success with them empty.
            this.Files.Clear();
            this.CodeFiles.Clear();

            return true;
        }

        /// <summary>
        /// Gets the extra reference path for current project file (such as the debug,release directory as well), mostly used for CSharp
        /// </summary>
        public virtual string GetReferencePath() {
            // Returns empty for a missing file or one that is not a .vcproj, .csproj or .vbproj
            // file.
            if (!IsDotNetProjectFile(this.Filename))
                return string.Empty;

            // only for some Visual Studio .Net project

            string path = Path.GetDirectoryName(this.Filename);
            // For "C:\src\App\App.csproj" this gives
            // "C:\src\App;C:\src\App\bin;C:\src\App\bin\debug;C:\src\App\bin\release", joined with
            // a literal backslash.
            return string.Format("{0};{0}\\bin;{0}\\bin\\debug;{0}\\bin\\release", path);
        }
        #endregion
    }
}
