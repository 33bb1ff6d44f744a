/*
 * A text editor control built on a code-editor base that adds file open, save, export, rename,
 * printing and editing commands, and checks whether the file on disk has changed under it. The
 * constructor loads tab size and fonts from AppConfig and subscribes to FileNameChanged. Whenever
 * that event fires for an existing file and no prompt is pending, the handler stores the file's
 * MD5 in FileMD5. ValidateFile later rehashes the file and compares it with that value, offering
 * to reload a changed file or close a deleted one; HasMessage keeps the prompts from stacking.
 * Print, preview and page setup share one print document that is created lazily and uses
 * PrintFont.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using Fireball.Windows.Forms;
using Fireball.Syntax;
using Fireball.Syntax.SyntaxDocumentParsers;
using Fireball.Syntax.SyntaxDocumentExporters;
using Fireball.CodeEditor.SyntaxFiles;
using AlreRel;
using iNotepad.Addin;
using iNotepad.Forms;
using iNotepad.Setting;
using iNotepad.Common;

namespace iNotepad.Controls
{
    /// <summary>
    /// Wraps the base editor's document, caret and selection calls behind menu-level commands, so
    /// most members just forward one call and return.
    /// </summary>
    public class Editor : CodeEditorControl
    {
        /// <summary>
        /// Fallback caption, used by Title only while there is no file name or the named file does
        /// not exist on disk.
        /// </summary>
        private string title;

        /// <summary>
        /// Font handed to the print document when it is first created; InitSetting loads it and
        /// SetPrintFont replaces it.
        /// </summary>
        private Font PrintFont;
        /// <summary>
        /// Created on first use by Print, PrintPreview or PrintSetting and then reused, so page
        /// settings chosen in setup carry over to later prints.
        /// </summary>
        private SourceCodePrintDocument PrintDocument;
        /// <summary>
        /// Last keyword FindNext searched for; a different keyword restarts the search from the top
        /// row.
        /// </summary>
        private string LastFindWhat;
        /// <summary>
        /// MD5 of the file as it was when the file name last changed; empty until then and after
        /// Close, and compared against a fresh hash in ValidateFile.
        /// </summary>
        private string FileMD5;
        /// <summary>
        /// Set while a deleted/changed prompt is open; ValidateFile and the hash handler do nothing
        /// while it is true. It is cleared only on the OK paths, so after a Cancel later
        /// ValidateFile calls return at once.
        /// </summary>
        private bool HasMessage;

        public Editor()
        {
            AllowDrop = true;
            AllowBreakPoints = false;
            LastFindWhat = string.Empty;
            FileMD5 = string.Empty;
            HasMessage = false;

            InitSetting();
        }

        public Editor(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public string Title
        {
            get
            {
                // A file that exists on disk wins over the stored title, e.g. FileName
                // "C:\a\notes.txt" gives "notes.txt".
                if (!string.IsNullOrEmpty(FileName) && File.Exists(FileName))
                    return Path.GetFileName(FileName);
                else
                    return title;
            }
            set
            {
                // Null or empty values are ignored, so the previous title stays; other values are
                // stored trimmed.
                if (!string.IsNullOrEmpty(value))
                    title = value.Trim();
            }
        }

        public bool Modified
        {
            get { return Document.Modified; }
        }

        public bool CanDelete
        {
            get { return (Selection.IsValid && !ReadOnly); }
        }

        public bool CanClear
        {
            get { return (!ReadOnly); }
        }

        public bool CanSelectAll
        {
            get { return true; }
        }

        public bool Open(string Filename, bool AutoHighlighting)
        {
            // The existence check uses the untrimmed name, while the base Open receives the
            // trimmed one.
            if (string.IsNullOrEmpty(Filename)) return false;
            if (!File.Exists(Filename)) return false;

            Open(Filename.Trim());
            // With auto highlighting, a language is chosen from the file name only if the parser
            // has none yet.
            if (AutoHighlighting)
                SetHighlighting();

            return true;
        }

        public bool Save()
        {
            // With no file name yet, saving becomes a Save As dialog, and its result (false on
            // cancel) is returned.
            if (string.IsNullOrEmpty(FileName))
                return SaveAs();

            Save(FileName);

            return true;
        }

        public bool SaveAs()
        {
            string Filter = string.Empty;
            // The default filter is the current language's dialog filter; a bare "|" means the
            // language has none, so the dialog gets an empty filter.
            if (Document.Parser.Language != null)
            {
                Filter = Document.Parser.Language.FileDialogFilters;
                if (Filter.Trim() == "|")
                    Filter = string.Empty;
            }

            string Filename = Functions.GetSaveFilename(Filter, FileName);
            if (string.IsNullOrEmpty(Filename)) return false;

            return SaveAs(Filename);
        }

        public bool SaveAs(string NewFilename)
        {
            // An empty name falls back to the dialog, which calls back into this overload with the
            // chosen name.
            if (string.IsNullOrEmpty(NewFilename))
                return SaveAs();

            Save(NewFilename.Trim());
            // After saving under a new name a language can be picked from the new extension, but
            // only if none is set.
            SetHighlighting();

            return true;
        }

        public bool SaveAs(DocumentType FileType)
        {
            switch (FileType)
            {
                case DocumentType.HTML:
                    string Filename = Functions.GetSaveFilename("HTML Files (*.htm; *.html)|*.htm;*.html|All Files (*.*)|*.*");
                    if (!string.IsNullOrEmpty(Filename))
                    {
                        HTMLExporter Exporter = new HTMLExporter();
                        // HTML is written with the system default encoding, and the exporter is
                        // given an Images folder beside the target file.
                        File.WriteAllText(Filename, Exporter.Export(Document, Path.GetDirectoryName(Filename) + "\\Images\\"), Encoding.Default);

                        return true;
                    }
                    break;
                case DocumentType.PDF:
                    string Filename2 = Functions.GetSaveFilename("PDF Files (*.pdf)|*.pdf|All Files (*.*)|*.*");
                    if (!string.IsNullOrEmpty(Filename2))
                    {
                        // The PDF writer works from a file, so the text is written in the editor's
                        // encoding to a temp file, converted, and the temp file deleted.
                        string TempFile = Path.GetTempFileName();
                        File.WriteAllText(TempFile, Document.Text, Encoding);

                        PdfWriter pdfWriter = new PdfWriter();
                        pdfWriter.Write(TempFile, Filename2);
                        File.Delete(TempFile);

                        return true;
                    }
                    break;
                case DocumentType.RTF:
                    string Filename3 = Functions.GetSaveFilename("RTF Files (*.rtf)|*.rtf|All Files (*.*)|*.*");
                    if (!string.IsNullOrEmpty(Filename3))
                    {
                        // The RTF comes from the active view and is written with the system
                        // default encoding.
                        File.WriteAllText(Filename3, ActiveViewControl.GetTextAsRTF(), Encoding.Default);

                        return true;
                    }
                    break;

                // Normal and any unlisted type fall through to the plain Save As dialog.
                case DocumentType.Normal:
                default:
                    return SaveAs();
            }

            // Reached only when the export dialog was cancelled.
            return false;
        }

        public bool SaveSelectedText()
        {
            string Filename = Functions.GetSaveFilename();
            if (string.IsNullOrEmpty(Filename)) return false;

            // FileMode.Create truncates an existing file; only the selected text is written, in
            // the editor's encoding.
            using (FileStream fs = new FileStream(Filename, FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter sw = new StreamWriter(fs, Encoding))
                {
                    sw.Write(Selection.Text);
                    sw.Close();
                }
            }

            return true;
        }

        public bool Rename(string NewFilename)
        {
            if (string.IsNullOrEmpty(NewFilename))
                return false;

            // The new name is placed in the current file's directory, e.g. FileName "C:\a\x.txt"
            // and " y.txt " give "C:\a\y.txt".
            string TempFilename = Path.GetDirectoryName(FileName) + Path.DirectorySeparatorChar + NewFilename.Trim();
            // An existing target is reported and left untouched rather than overwritten.
            if (File.Exists(TempFilename))
            {
                Functions.ShowMessageInfo(string.Format(ResourceHelper.GetString("SFileExists"), TempFilename));
                return false;
            }

            // Kept before SaveAs, which changes FileName to the new path.
            string OldFilename = FileName;
            if (SaveAs(TempFilename))
            {
                // Attributes are reset first so a read-only old file can still be deleted.
                File.SetAttributes(OldFilename, FileAttributes.Normal);
                File.Delete(OldFilename);

                return true;
            }

            return false;
        }

        public void Print()
        {
            // The print font is applied only at creation, so a later SetPrintFont does not reach
            // an existing print document.
            if (PrintDocument == null)
            {
                PrintDocument = new SourceCodePrintDocument(Document);
                PrintDocument.NormalFont = PrintFont;
                PrintDocument.BreakFont = PrintFont;
            }

            using (PrintDialog printdialog = new PrintDialog())
            {
                printdialog.Document = PrintDocument;
                if (printdialog.ShowDialog() == DialogResult.OK)
                {
                    PrintDocument.Print();
                }
            }
        }

        public void PrintPreview()
        {
            if (PrintDocument == null)
            {
                PrintDocument = new SourceCodePrintDocument(Document);
                PrintDocument.NormalFont = PrintFont;
                PrintDocument.BreakFont = PrintFont;
            }

            using (PrintPreviewDialog Preview = new PrintPreviewDialog())
            {
                Preview.Document = PrintDocument;
                Preview.ShowDialog();
            }
        }

        public void PrintSetting()
        {
            if (PrintDocument == null)
            {
                PrintDocument = new SourceCodePrintDocument(Document);
                PrintDocument.NormalFont = PrintFont;
                PrintDocument.BreakFont = PrintFont;
            }

            using (PageSetupDialog PageSetup = new PageSetupDialog())
            {
                PageSetup.Document = PrintDocument;
                PageSetup.ShowDialog();
            }
        }

        public bool Close()
        {
            // Clearing the hash before the window closes; always reports success.
            FileMD5 = string.Empty;
            return true;
        }

        public void ValidateFile()
        {
            // Nothing to check for an unsaved buffer, or while a prompt from an earlier call is
            // still showing.
            if (string.IsNullOrEmpty(FileName) || HasMessage)
                return;

            if (!File.Exists(FileName))
            {
                HasMessage = true;
                if (MessageBox.Show(string.Format(ResourceHelper.GetString("SFileDeleted"), FileName), Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // On OK the hosting document window is closed; FindForm gives null when the
                    // editor is not on a form, and then nothing closes.
                    iNotepad.Forms.Document.Window document = (iNotepad.Forms.Document.Window)FindForm();
                    if (document != null)
                    {
                        HasMessage = false;
                        Close();
                        document.Close();

                        return;
                    }
                }
            }
            else
            {
                string CurrentMD5 = DTHasher.GetMD5Hash(FileName);
                // Hashes are compared case-insensitively, so only a real content change triggers
                // the prompt.
                if (string.Compare(FileMD5, CurrentMD5, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    HasMessage = true;
                    if (MessageBox.Show(string.Format(ResourceHelper.GetString("SFileChanged"), FileName), Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // A reload that fails puts this text back as unsaved work.
                        string OldText = Document.Text;
                        try
                        {
                            // Cleared before reopening so the FileNameChanged handler, if raised
                            // by Open, can store the new hash.
                            HasMessage = false;
                            Document.Clear();
                            Saved = true;
                            // Open returns false if the file vanished since the hash was taken;
                            // the old text is then restored.
                            if (!Open(FileName, true))
                                Document.Text = OldText;
                        }
                        catch (Exception exp)
                        {
                            Document.Text = OldText;
                            Functions.ShowMessageInfo(exp.Message);
                        }
                    }
                }
            }
        }

        //Edit menu
        public void DeletePrefixSpaces()
        {
            // Removes leading whitespace on every line of the document, not just the current one.
            TrimBOLSpaces();
        }

        public void DeleteTrailingSpaces()
        {
            TrimEOLSpaces();
        }

        public void DeleteWord()
        {
            RemoveCurrentWord();
        }

        public void DeleteLine()
        {
            RemoveCurrentRow();
        }

        public void DeleteToBOL()
        {
            // The caret moves to the line start with selection on, then the selected span is
            // deleted; the other DeleteTo methods follow the same pattern.
            SelectToBOL();
            Selection.DeleteSelection();
        }

        public void DeleteToEOL()
        {
            SelectToEOL();
            Selection.DeleteSelection();
        }

        public void DeleteToBOF()
        {
            SelectToBOF();
            Selection.DeleteSelection();
        }

        public void DeleteToEOF()
        {
            SelectToEOF();
            Selection.DeleteSelection();
        }

        public void Clear()
        {
            Document.Clear();
        }

        public void SelectWord()
        {
            // Selects the caret's word on the caret row, from its start column to start plus its
            // length, e.g. word "foo" at column 4 gives columns 4 to 7.
            Selection.Bounds.SetBounds(Caret.CurrentWord.Column, Caret.Position.Y, Caret.CurrentWord.Column + Caret.CurrentWord.Text.Length, Caret.Position.Y);
        }

        public void SelectLine()
        {
            // Moving home without selecting first anchors the selection at the line start, so the
            // second move selects the whole line.
            Caret.MoveHome(false);
            Caret.MoveEnd(true);
        }

        public void SelectToBOL()
        {
            Caret.MoveHome(true);
        }

        public void SelectToEOL()
        {
            Caret.MoveEnd(true);
        }

        public void SelectToBOF()
        {
            Caret.MoveAbsoluteHome(true);
        }

        public void SelectToEOF()
        {
            Caret.MoveAbsoluteEnd(true);
        }

        public void InsertText(string TextInfo)
        {
            // Inserts at the caret position.
            Document.InsertText(TextInfo, Caret.Position.X, Caret.Position.Y, true);
        }

        public void AddText(string TextInfo)
        {
            Document.Append(TextInfo);
        }

        public void InsertFile(string Filename)
        {
            // The file is read with the system default encoding, not the editor's encoding.
            InsertText(File.ReadAllText(Filename, Encoding.Default));
        }

        //Search & Replace
        public void FindNext(string Keyword)
        {
            if (string.IsNullOrEmpty(Keyword)) return;
            // A new keyword (case-insensitive, so "Foo" then "foo" counts as the same) moves the
            // caret to row 0 so the search starts from the top; a repeated keyword continues from
            // the caret.
            if (string.Compare(Keyword, LastFindWhat, StringComparison.OrdinalIgnoreCase) != 0)
            {
                LastFindWhat = Keyword;

                Caret.Position.Y = 0;
            }

            // Searches with all three search flags false.
            FindNext(Keyword, false, false, false);
        }

        public void ClearAllBookMarks()
        {
            Document.ClearBookmarks();
        }

        public void Goto()
        {
            ShowGotoLine();
        }

        public void SetSelected(int LineNumber, int Column, string SelectedText)
        {
            // The selection stays on one row, from Column to Column plus the text length, and is
            // scrolled into view.
            ActiveViewControl.Selection.Bounds.SetBounds(Column, LineNumber, Column + SelectedText.Length, LineNumber);
            ActiveViewControl.ScrollIntoView(new TextPoint(Column, LineNumber));
        }

        public void SetPrintFont()
        {
            // The font dialog starts from the editor font, and the chosen font is saved to the
            // config for the next start.
            PrintFont = Functions.GetFont(new Font(FontName, FontSize));

            AppConfig CfgManager = new AppConfig();
            CfgManager.SetValue("PrintFontName", PrintFont.Name);
            CfgManager.SetValue("PrintFontSize", PrintFont.Size.ToString());
        }

        public void SetHighlighting()
        {
            // Only fills in a missing language; an already chosen language is never replaced here.
            if (Document.Parser.Language == null || string.IsNullOrEmpty(Document.Parser.Language.Name))
            {
                if (!string.IsNullOrEmpty(FileName))
                {
                    CodeEditorSyntaxLoader.SetSyntax(this, FileName);
                }
            }
        }

        public void SetHighlighting(string SynLanguageName)
        {
            if (string.IsNullOrEmpty(SynLanguageName))
                return;

            // " None ", "NONE" and similar remove highlighting by clearing the language.
            if (SynLanguageName.Trim().ToLower() == "none")
            {
                Document.Parser.Language = null;
                return;
            }

            // Any other name is looked up among the loaded languages and the parser is reset with
            // it.
            Document.Parser.Init(SyntaxLoader.Languages.GetLanguageFromName(SynLanguageName));
        }

        public void ToggleFolding()
        {
            // Folding is switched on first so toggling works even after StopCollpase turned it
            // off.
            Document.Folding = true;
            Document.ToggleRow(Caret.CurrentRow);
        }

        public void FoldAll()
        {
            Document.Folding = true;
            Document.FoldAll();
        }

        public void UnFoldAll()
        {
            Document.Folding = true;
            Document.UnFoldAll();
        }

        public void ShowDefinitionsOnly()
        {
            // Same steps as FoldAll.
            Document.Folding = true;
            Document.FoldAll();
        }

        public void StopCollpase()
        {
            // Turns folding off; the fold commands above turn it back on.
            Document.Folding = false;
        }

        public void SetLineSpacing(double LineSpacing)
        {
        }

        //convert from "tabs to spaces" or "spaces to tabs"
        public void TabToSpaces()
        {
            // Uses the editor's current tab size as the number of spaces per tab.
            Document.TabToSpaces(TabSize);
        }

        public void SpacesToTab()
        {
            Document.SpacesToTab(TabSize);
        }

        public void TrimBOLSpaces()
        {
            Document.TrimBOLSpaces();
        }

        public void TrimEOLSpaces()
        {
            Document.TrimEOLSpaces();
        }

        public void Uppercase()
        {
            Document.Uppercase();
        }

        public void Lowercase()
        {
            Document.Lowercase();
        }

        public void Titlecase()
        {
            Document.Titlecase();
        }

        public void Indent()
        {
            Selection.Indent();
        }

        public void Outdent()
        {
            Selection.Outdent();
        }

        public void AddComment()
        {
            // Commenting needs a DefaultParser whose language defines a single-line comment token;
            // otherwise the call does nothing.
            if (Document.Parser == null || !(Document.Parser is DefaultParser))
                return;

            DefaultParser parser = Document.Parser as DefaultParser;
            if (parser == null || parser.Language == null || string.IsNullOrEmpty(parser.Language.SinglelineComment))
                return;

            // The language's single-line comment token is used as the indent string for the
            // selection.
            Selection.Indent(parser.Language.SinglelineComment);
        }

        public void CancelComment()
        {
            if (Document.Parser == null || !(Document.Parser is DefaultParser))
                return;

            DefaultParser parser = Document.Parser as DefaultParser;
            if (parser == null || parser.Language == null || string.IsNullOrEmpty(parser.Language.SinglelineComment))
                return;

            // Mirrors AddComment, outdenting by the comment token instead.
            Selection.Outdent(parser.Language.SinglelineComment);
        }


        public void AutoFormat()
        {
            Document.AutoFormat();
        }

        //Editor Setting
        private void InitSetting()
        {
            // Defaults apply when the config has no value: tab size 4, editor font Tahoma 11,
            // print font Tahoma 9.
            AppConfig CfgManager = new AppConfig();
            TabSize = CfgManager.GetValue("TabSize", 4);
            FontName = CfgManager.GetValue("EditorFontName", "Tahoma");
            FontSize = CfgManager.GetValue("EditorFontSize", 11.0F);

            PrintFont = new Font(CfgManager.GetValue("PrintFontName", "Tahoma"), CfgManager.GetValue("PrintFontSize", 9.0F));

            // Subscribing here keeps FileMD5 in step with each file the base editor opens or saves
            // under a new name.
            FileNameChanged += new EventHandler(Editor_FileNameChanged);
        }

        private void Editor_FileNameChanged(object sender, EventArgs e)
        {
            // Skips hashing while a prompt is pending or the file does not exist, so FileMD5 keeps
            // its previous value.
            if (!string.IsNullOrEmpty(FileName) && File.Exists(FileName) && !HasMessage)
            {
                FileMD5 = DTHasher.GetMD5Hash(FileName);
            }
        }
    }
}
