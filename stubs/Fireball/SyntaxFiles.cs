// Stand-in for Fireball's built-in languages (Fireball.CodeEditor.SyntaxFiles), written from
// iNotepad's calls: each language's name, file extensions and single-line comment mark.
using System;
using System.IO;
using Fireball.Syntax;
using Fireball.Windows.Forms;

namespace Fireball.CodeEditor.SyntaxFiles
{
    public enum SyntaxLanguage
    {
        CPP, Cobol, VBNET, Pascal, CSharp, Java, Fortran90, Delphi, VB, Python,
        HTML, CSS, RTF, Text, XML, MSIL,
        DOSBatch, JavaScript, JSP, LotusScript, MySql, SqlServer, Perl, PHP, VBScript
    }

    public class CodeEditorSyntaxLoader
    {
        public static Language GetLanguageFrom(SyntaxLanguage Language)
        {
            // Only the name, file extensions and comment mark are built here, with no syntax rules
            // or colouring, whereas Fireball's loader reads a full language definition for each of
            // these languages.
            switch (Language)
            {
                case SyntaxLanguage.CPP: return new Language("Visual cpp", "//", ".c", ".cpp", ".cxx", ".cc", ".h", ".hpp");
                case SyntaxLanguage.Cobol: return new Language("Cobol", "*>", ".cob", ".cbl");
                case SyntaxLanguage.VBNET: return new Language("VB.NET", "'", ".vb");
                case SyntaxLanguage.Pascal: return new Language("Turbo Pascal", "//", ".pas", ".pp");
                case SyntaxLanguage.CSharp: return new Language("Visual C#", "//", ".cs");
                case SyntaxLanguage.Java: return new Language("Visual Java", "//", ".java");
                case SyntaxLanguage.Fortran90: return new Language("Fortran 90", "!", ".f90", ".f95", ".f");
                case SyntaxLanguage.Delphi: return new Language("Borland Delphi", "//", ".dpr", ".dpk");
                case SyntaxLanguage.VB: return new Language("VB", "'", ".bas", ".frm", ".cls");
                case SyntaxLanguage.Python: return new Language("Python", "#", ".py", ".pyw");
                case SyntaxLanguage.HTML: return new Language("HTML", "", ".htm", ".html");
                case SyntaxLanguage.CSS: return new Language("CSS", "", ".css");
                case SyntaxLanguage.RTF: return new Language("Rich Text Format", "", ".rtf");
                case SyntaxLanguage.Text: return new Language("Text file", "", ".txt");
                case SyntaxLanguage.XML: return new Language("XML", "", ".xml", ".xsl", ".xslt", ".xsd", ".config", ".resx", ".csproj");
                case SyntaxLanguage.MSIL: return new Language("MS IL", "//", ".il");
                case SyntaxLanguage.DOSBatch: return new Language("DOS Batch", "rem ", ".bat", ".cmd");
                case SyntaxLanguage.JavaScript: return new Language("JavaScript", "//", ".js");
                case SyntaxLanguage.JSP: return new Language("JSP", "", ".jsp");
                case SyntaxLanguage.LotusScript: return new Language("LotusScript", "'", ".lss");
                case SyntaxLanguage.MySql: return new Language("MySQL", "#", ".mysql");
                case SyntaxLanguage.SqlServer: return new Language("SQL", "--", ".sql");
                case SyntaxLanguage.Perl: return new Language("Perl", "#", ".pl", ".pm");
                case SyntaxLanguage.PHP: return new Language("PHP", "//", ".php", ".php3", ".phtml");
                case SyntaxLanguage.VBScript: return new Language("VBScript", "'", ".vbs");
            }
            return null;
        }

        /// <summary>
        /// Gives the editor the built-in language that owns the file's extension, if any.
        /// </summary>
        public static void SetSyntax(CodeEditorControl Editor, string Filename)
        {
            string extension = Path.GetExtension(Filename);
            foreach (SyntaxLanguage value in Enum.GetValues(typeof(SyntaxLanguage)))
            {
                Language language = GetLanguageFrom(value);
                if (language.HasExtension(extension))
                {
                    Editor.Document.Parser.Init(language);
                    return;
                }
            }
        }
    }
}
