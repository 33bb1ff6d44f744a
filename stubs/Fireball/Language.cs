// Stand-in for Fireball's languages (Fireball.Syntax.Language, LanguageList, the default parser
// and the HTML exporter), written from iNotepad's calls. A language carries its name, file types
// and single-line comment mark; the parser keeps the chosen language (colouring is not drawn).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Fireball.Syntax.SyntaxDocumentParsers;

namespace Fireball.Syntax
{
    public class Language
    {
        private readonly List<KeyValuePair<string, string>> fileTypes = new List<KeyValuePair<string, string>>();

        public Language(string Name, string SinglelineComment, params string[] Extensions)
        {
            this.Name = Name;
            this.SinglelineComment = SinglelineComment;
            foreach (string extension in Extensions)
                AddFileType(Name, extension);
        }

        public string Name { get; set; }
        public string SinglelineComment { get; set; }

        /// <summary>
        /// Open/save dialog filters, one "name (*.ext)|*.ext" entry a file type.
        /// </summary>
        public string FileDialogFilters
        {
            get
            {
                List<string> filters = new List<string>();
                foreach (KeyValuePair<string, string> type in fileTypes)
                    filters.Add(string.Format("{0} (*{1})|*{1}", type.Key, type.Value));
                return string.Join("|", filters.ToArray());
            }
        }

        internal bool HasExtension(string Extension)
        {
            foreach (KeyValuePair<string, string> type in fileTypes)
                if (string.Compare(type.Value, Extension, StringComparison.OrdinalIgnoreCase) == 0) return true;
            return false;
        }

        internal void AddFileType(string Name, string Extension)
        {
            fileTypes.Add(new KeyValuePair<string, string>(Name, Extension));
        }

        /// <summary>
        /// Reads a language file: &lt;Language Name="..." SinglelineComment="..."&gt; with
        /// &lt;FileType Name="..." Extension=".ext"/&gt; elements inside.
        /// </summary>
        public static Language FromSyntaxFile(string Filename)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(Filename);
            XmlElement root = xml.DocumentElement;
            Language language = new Language(root.GetAttribute("Name"), root.GetAttribute("SinglelineComment"));
            foreach (XmlElement type in root.GetElementsByTagName("FileType"))
                language.AddFileType(type.GetAttribute("Name"), type.GetAttribute("Extension"));
            return language;
        }
    }

    public class LanguageList
    {
        private readonly List<KeyValuePair<string, Language>> languages = new List<KeyValuePair<string, Language>>();

        public int Count { get { return languages.Count; } }

        public void Add(Language Language)
        {
            languages.Add(new KeyValuePair<string, Language>(Language.Name, Language));
        }

        /// <summary>
        /// The languages in the order added, keyed by name.
        /// </summary>
        public List<KeyValuePair<string, Language>> ListLanguages()
        {
            return new List<KeyValuePair<string, Language>>(languages);
        }

        public Language GetLanguageFromName(string Name)
        {
            foreach (KeyValuePair<string, Language> item in languages)
                if (string.Compare(item.Key, Name, StringComparison.OrdinalIgnoreCase) == 0) return item.Value;
            return null;
        }
    }
}

namespace Fireball.Syntax.SyntaxDocumentParsers
{
    public class DefaultParser
    {
        public Language Language { get; set; }

        public void Init(Language Language)
        {
            this.Language = Language;
        }
    }
}

namespace Fireball.Syntax.SyntaxDocumentExporters
{
    public class HTMLExporter
    {
        /// <summary>
        /// The document as an HTML page holding its text; no images are written.
        /// </summary>
        public string Export(SyntaxDocument Document, string ImagePath)
        {
            StringBuilder html = new StringBuilder();
            html.Append("<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=")
                .Append(Encoding.Default.WebName).Append("\">\r\n</head>\r\n<body>\r\n<pre>");
            foreach (string line in Document.Lines)
                html.Append(System.Net.WebUtility.HtmlEncode(line)).Append("\r\n");
            return html.Append("</pre>\r\n</body>\r\n</html>\r\n").ToString();
        }
    }
}
