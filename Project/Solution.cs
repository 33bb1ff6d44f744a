namespace iNotepad.Project {
    using System;
    using System.IO;
    using System.Text;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a top-level solution, which supports Visual Studio 6.0 format.
    /// </summary>
    public class Solution {
        private string filename; // full uri filename of the solution
        private List<Project> projects; // list of projects contained in the solution

        public Solution() {
            this.filename = string.Empty;
            this.projects = new List<Project>();
        }
        /// <summary>
        /// Gets or sets the file name, including its URI.
        /// </summary>
        public string Filename {
            get { return this.filename; }
            set {
                // The path is trimmed only for the existence check; the untrimmed value is stored.
                // A null, empty or missing path leaves the previous filename unchanged rather than
                // clearing it.
                if (!string.IsNullOrEmpty(value) && File.Exists(value.Trim()))
                    this.filename = value;
            }
        }

        /// <summary>
        /// Gets the title with the path excluded.
        /// </summary>
        public virtual string Title {
            get {
                // Falls back to the whole stored string when it is not a recognized solution, so
                // an empty filename yields an empty title.
                return this.IsSolution ? Path.GetFileNameWithoutExtension(this.filename) : this.filename;
            }
        }

        /// <summary>
        /// Gets a value indicating if the current file is a solution.
        /// </summary>
        public virtual bool IsSolution {
            // The base class treats any existing file as a solution; subclasses narrow this by
            // extension.
            get { return File.Exists(this.filename); }
        }

        /// <summary>
        /// Gets or sets the list of projects.
        /// </summary>
        public List<Project> Projects {
            get { return this.projects; }
            set {
                // The list is cleared and refilled in place, so references held to Projects stay
                // valid. Assigning the same list instance clears it before copying and leaves it
                // empty.
                this.projects.Clear();
                foreach (Project file in value) {
                    this.projects.Add(file);
                }
            }
        }

        /// <summary>
        /// Loads the solution.
        /// </summary>
        public virtual bool Load() {
            // The length check comes first so File.Exists is not consulted for an empty name.
            if (this.filename.Length <= 0 || !File.Exists(this.filename) || !this.IsSolution) {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Represents a Visual C++ Version 6.0 solution.
    /// </summary>
    public class VC60Solution : Solution {
        #region Constructure
        public VC60Solution() {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating if the current file is a solution.
        /// </summary>
        public override bool IsSolution {
            get {
                if (!File.Exists(this.Filename)) {
                    return false;
                }

                // Extension comparison is case-insensitive, so both ".DSW" and ".dsw" qualify.
                string ext = Path.GetExtension(this.Filename).ToLower();
                return (ext == ".dsw");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the solution.
        /// </summary>
        public override bool Load() {
            string fullPath; // current project's full path
            Project proj; // current project file

            if (this.Filename.Length <= 0
                || !File.Exists(this.Filename)
                || !this.IsSolution) {
                return false;
            }

            // The stream reader detects a byte order mark and otherwise falls back to the system
            // default code page.
            using (StreamReader sr = new StreamReader(this.Filename, Encoding.Default, true)) {
                while (!sr.EndOfStream) {
                    string lineStr = sr.ReadLine();
                    // The match is case-sensitive and only at the start of the line, so indented
                    // or lower-case entries are skipped.
                    if (lineStr.StartsWith("Project")) {
                        // resolve the current project's full path
                        fullPath = Path.GetFullPath(Path.GetDirectoryName(this.Filename) + Path.DirectorySeparatorChar + lineStr.Split('=')[1].Split(new string[] { " - " }, StringSplitOptions.None)[0].Trim());
                        proj = new VCProject();
                        // If the resolved file does not exist the setter ignores it, and the
                        // project is still added with an empty filename.
                        proj.Filename = fullPath;
                        this.Projects.Add(proj);
                    }
                }
                // Redundant with the using block, which disposes the reader anyway.
                sr.Close();
            }
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Represents a Visual Basic Version 6.0 solution.
    /// </summary>
    public class VB60Solution : Solution {
        #region Constructure
        public VB60Solution() {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating if the current file is a solution.
        /// </summary>
        public override bool IsSolution {
            get {
                if (!File.Exists(this.Filename)) {
                    return false;
                }

                string ext = Path.GetExtension(this.Filename).ToLower();
                return (ext == ".vbg");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the solution.
        /// </summary>
        public override bool Load() {
            string fullPath; // current project's full path
            Project proj; // current project file

            if (this.Filename.Length <= 0
                || !File.Exists(this.Filename)
                || !this.IsSolution) {
                return false;
            }

            using (StreamReader sr = new StreamReader(this.Filename, Encoding.Default, true)) {
                while (!sr.EndOfStream) {
                    string lineStr = sr.ReadLine();
                    if (lineStr.StartsWith("Project") || lineStr.StartsWith("StartupProject")) {
                        // resolve the current project's full path
                        fullPath = Path.GetFullPath(Path.GetDirectoryName(this.Filename) + Path.DirectorySeparatorChar + lineStr.Split('=')[1]);
                        proj = new VB60Project();
                        proj.Filename = fullPath;
                        this.Projects.Add(proj);
                    }
                }
                sr.Close();
            }

            return true;
        }
        #endregion
    }

    /// <summary>
    /// Represents a Visual Studio .Net or latter solution.
    /// </summary>
    public class NetSolution : Solution {
        private string version;

        #region Constructure
        /// <summary>
        /// Initializes a new instance of the <see cref="NetSolution"/> class. 
        /// </summary>
        public NetSolution() {
            // Stays empty when the header line matches none of the known format numbers.
            this.version = "";
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating if the current file is a solution.
        /// </summary>
        public override bool IsSolution {
            get {
                if (File.Exists(this.Filename)) {
                    string ext = Path.GetExtension(this.Filename).ToLower();
                    return (ext == ".sln");
                }
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the version of the Visual Studio .NET.
        /// </summary>
        public string Version {
            get { return this.version; }
            set { this.version = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the solution.
        /// </summary>
        public override bool Load() {
            string fullPath; // current project's full path
            Project proj; // current project file

            if (this.Filename.Length <= 0
                || !File.Exists(this.Filename)
                || !this.IsSolution) {
                return false;
            }

            using (StreamReader sr = new StreamReader(this.Filename, Encoding.Default, true)) {
                string lineStr = sr.ReadLine();
                // in case there are empty lines
                while (lineStr != null && lineStr.Trim().Length <= 0)
                    lineStr = sr.ReadLine();

                if (lineStr != null) {
                    // The header is matched by its ending text; "7.00" maps to 2002, "8.00" to
                    // 2003, and "9.00" to 2005.
                    if (lineStr.EndsWith("7.00")) {
                        this.Version = "2002";
                    } else if (lineStr.EndsWith("8.00")) {
                        this.Version = "2003";
                    } else if (lineStr.EndsWith("9.00")) {
                        this.Version = "2005";
                    }
                }

                while (!sr.EndOfStream) {
                    lineStr = sr.ReadLine();
                    // Project entries precede the Global section, so reading stops there and later
                    // lines are never scanned.
                    if (lineStr.StartsWith("Global")) // the ending token
                        break;

                    // The project is added even when Project.GetProjectType reports None for a
                    // missing path; the default branch then creates a plain Project whose filename
                    // stays empty.
                    if (lineStr.StartsWith("Project")) {
                        // resolve the current project's full path; a web project given by its URL is not
                        // joined to the folder and is added like a missing project
                        fullPath = lineStr.Split('"')[5].Contains("://") ? lineStr.Split('"')[5] : Path.GetFullPath(Path.GetDirectoryName(this.Filename) + Path.DirectorySeparatorChar + lineStr.Split('"')[5]);
                        proj = null;
                        switch (Project.GetProjectType(fullPath)) {
                            case ProjectType.VC:
                                proj = new VCProject();
                                proj.Filename = fullPath;
                                break;
                            case ProjectType.VCNet:
                                proj = new VCNetProject();
                                proj.Filename = fullPath;
                                break;
                            case ProjectType.CSharp70:
                                proj = new CSharp70Project();
                                proj.Filename = fullPath;
                                break;
                            case ProjectType.CSharp71:
                                proj = new CSharp71Project();
                                proj.Filename = fullPath;
                                break;
                            case ProjectType.CSharp80:
                                proj = new CSharp80Project();
                                proj.Filename = fullPath;
                                break;
                            case ProjectType.VB60:
                                proj = new VB60Project();
                                proj.Filename = fullPath;
                                break;
                            case ProjectType.VB70:
                                proj = new VB70Project();
                                proj.Filename = fullPath;
                                break;
                            case ProjectType.VB71:
                                proj = new VB71Project();
                                proj.Filename = fullPath;
                                break;
                            case ProjectType.VB80:
                                proj = new VB80Project();
                                proj.Filename = fullPath;
                                break;
                            case ProjectType.Folder:
                                proj = new FolderProject();
                                proj.Filename = fullPath;
                                break;
                            default:
                                proj = new Project();
                                proj.Filename = fullPath;
                                break;
                        }
                        this.Projects.Add(proj);
                    }
                }
                sr.Close();
            }

            return true;
        }
        #endregion
    }
}
