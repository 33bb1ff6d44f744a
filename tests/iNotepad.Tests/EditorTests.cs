/*
 * Drives the document editor window end to end on an STA thread. Each test writes a file into a
 * temporary folder, opens it through OpenEditor, and then exercises menu items, public editor
 * methods or the inner text control. It checks the text, caret, file bytes or tab caption. Modal
 * dialogs are answered by WithDialogs callbacks. Private handlers are reached through reflection
 * where no public path exists. The rich text tests build an RTFEditor from a null argument and
 * work on its inner rtfDocument control.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using iNotepad.Forms.Document;
using Xunit;
using static iNotepad.Tests.DocumentTestHelper;

namespace iNotepad.Tests
{
    public class EditorTests
    {
        /// <summary>
        /// Opens the file before the window is shown, and fails at once if Open returns false. It
        /// then pumps pending messages once, so handles and layout exist before a test reads the
        /// caret or clicks a menu item.
        /// </summary>
        private static Editor OpenEditor(string path)
        {
            Editor editor = new Editor();
            Assert.True(editor.Open(path));
            editor.Show();
            Application.DoEvents();
            return editor;
        }

        /// <summary>
        /// Calls a non-public instance method by name with one argument, here the print document's
        /// OnBeginPrint and OnPrintPage. GetMethod returns null for an unknown name, so a renamed
        /// handler shows up as a NullReferenceException rather than a failed assertion.
        /// </summary>
        private static void Invoke(object target, string method, object argument)
        {
            target.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(target, new[] { argument });
        }

        /// <summary>
        /// Returns the inner text control named teEditor. It exposes the caret, the selection and
        /// the parser, which the form's own members do not.
        /// </summary>
        private static iNotepad.Controls.Editor Control(Editor editor)
        {
            return Find<iNotepad.Controls.Editor>(editor, "teEditor");
        }

        /// <summary>
        /// Checks that a file is saved back byte for byte in the encoding it was read with, for
        /// BOM-less UTF-8 and for code page 936. It also checks that assigning Encoding changes
        /// what the next save writes.
        /// </summary>
        [Fact]
        public void OpenKeepsTheEncodingOnSaveAndSavesInAChosenOne()
        {
            Sta(() =>
            {
                string folder = TempFolder();
                string utf8 = Path.Combine(folder, "u.txt"), gb = Path.Combine(folder, "g.txt");
                // UTF8Encoding(false) writes no byte order mark, so the save must not add one for
                // the bytes to match exactly.
                byte[] utf8Bytes = new UTF8Encoding(false).GetBytes("中文 utf8\r\nline2\r\n");
                byte[] gbBytes = Encoding.GetEncoding(936).GetBytes("第一行 中文\r\nsecond\r\n");
                File.WriteAllBytes(utf8, utf8Bytes);
                File.WriteAllBytes(gb, gbBytes);

                Editor editor = OpenEditor(utf8);
                Assert.StartsWith("中文 utf8", editor.TextContent);
                Assert.Equal("u.txt", editor.TabText);
                Assert.True(editor.Save());
                Assert.Equal(utf8Bytes, File.ReadAllBytes(utf8));

                Editor gbEditor = OpenEditor(gb);
                Assert.StartsWith("第一行 中文", gbEditor.TextContent);
                // The file has no mark, so the editor must have found code page 936 from the bytes
                // alone.
                Assert.Equal(936, gbEditor.Encoding.CodePage);
                Assert.True(gbEditor.Save());
                Assert.Equal(gbBytes, File.ReadAllBytes(gb));

                gbEditor.Encoding = Encoding.UTF8;
                Assert.True(gbEditor.Save());
                // Encoding.UTF8 carries a preamble, so after the switch the file must start with
                // the three-byte UTF-8 mark followed by the re-encoded text.
                Assert.Equal(Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes("第一行 中文\r\nsecond\r\n")), File.ReadAllBytes(gb));
            });
        }

        /// <summary>
        /// Covers the " *" dirty marker on the tab and undo and redo of one insertion. It also
        /// covers cut and paste of the whole text, save clearing the marker, and Save As moving
        /// Filename and the caption to the copy.
        /// </summary>
        [Fact]
        public void EditingMarksTheTabAndUndoRedoClipboardAndSaveAsWork()
        {
            Sta(() =>
            {
                string folder = TempFolder();
                string path = Path.Combine(folder, "a.txt");
                File.WriteAllText(path, "hello\n");
                Editor editor = OpenEditor(path);
                Assert.False(editor.Modified);

                // The caret sits at the start after opening, so the insertion yields "abc hello".
                editor.InsertText("abc ");
                Assert.True(editor.Modified);
                Assert.Equal("a.txt *", editor.TabText);
                Assert.StartsWith("abc hello", editor.TextContent);
                editor.Undo();
                Assert.StartsWith("hello", editor.TextContent);
                editor.Redo();
                Assert.StartsWith("abc hello", editor.TextContent);

                editor.SelectAll();
                // Taken before Cut, so that Paste can be checked to restore exactly this text.
                string all = editor.TextContent;
                editor.Cut();
                Assert.Equal(string.Empty, editor.TextContent);
                editor.Paste();
                Assert.Equal(all, editor.TextContent);

                Assert.True(editor.Save());
                Assert.False(editor.Modified);
                Assert.Equal("a.txt", editor.TabText);
                Assert.Equal("abc hello\n", File.ReadAllText(path));

                string copy = Path.Combine(folder, "b.txt");
                // SaveAs opens a file dialog, and AnswerFileDialog types the copy's path into it
                // and confirms.
                WithDialogs(() => Assert.True(editor.SaveAs()), d => AnswerFileDialog(d, copy));
                Assert.Equal("abc hello\n", File.ReadAllText(copy));
                Assert.Equal(copy, editor.Filename);
                Assert.Equal("b.txt", editor.TabText);
            });
        }

        /// <summary>
        /// Works on a three-line C# file. It covers case-insensitive search, zero-based line jumps,
        /// bookmark toggling, the word and line selection commands, the format commands, and
        /// Replace All through the find/replace form.
        /// </summary>
        [Fact]
        public void SearchGoToBookmarksAndTextCommands()
        {
            Sta(() =>
            {
                string path = Path.Combine(TempFolder(), "p.cs");
                File.WriteAllText(path, "int foo = 1;\n\tint bar = foo;\nreturn foo;\n");
                Editor editor = OpenEditor(path);
                iNotepad.Controls.Editor text = Control(editor);

                editor.FindNext("FOO");
                // "FOO" matches "foo" at row 0, column 4. The caret ends after the three-letter
                // match, so 3 is subtracted to get the start column.
                Assert.Equal(new[] { 4, 0 }, new[] { text.Caret.Position.X - 3, text.Caret.Position.Y });
                editor.FindNext();
                Assert.Equal(1, text.Caret.Position.Y);
                // The third hit is on row 2; FindPrevious then steps back to row 1 and leaves that
                // match selected.
                editor.FindNext();
                editor.FindPrevious();
                Assert.Equal(1, text.Caret.Position.Y);
                Assert.Equal("foo", editor.SelectedText);

                // Rows are zero-based, so row 2 is "return foo;", the row the bookmark check
                // expects.
                editor.GotoLine(2);
                MenuItem(editor, "tsmSearchToggleBookmark").PerformClick();
                editor.GotoLine(0);
                MenuItem(editor, "tsmSearchNextBookmark").PerformClick();
                Assert.Equal(2, text.Caret.Position.Y);
                // The second toggle removes the bookmark, so Next Bookmark from row 0 finds
                // nothing and the caret stays on row 0.
                MenuItem(editor, "tsmSearchToggleBookmark").PerformClick();
                editor.GotoLine(0);
                MenuItem(editor, "tsmSearchNextBookmark").PerformClick();
                Assert.Equal(0, text.Caret.Position.Y);

                // Select Word takes the word under the caret, Select Line the whole row.
                text.SetSelected(1, 6, string.Empty);
                // Column 6 of "\tint bar = foo;" counts the tab as one column, so it falls inside
                // "bar".
                MenuItem(editor, "tsmEditSelectWord").PerformClick();
                Assert.Equal("bar", editor.SelectedText);
                MenuItem(editor, "tsmEditSelectLine").PerformClick();
                Assert.Equal("\tint bar = foo;", editor.SelectedText);

                // Comment puts "//" before the tab of the selected line. Cancel Comment removes it
                // again, and Tab To Spaces then turns the tab into four spaces.
                MenuItem(editor, "tsmFormatComment").PerformClick();
                Assert.Contains("//\tint bar = foo;", editor.TextContent);
                MenuItem(editor, "tsmFormatCancelComment").PerformClick();
                MenuItem(editor, "tsmFormatTabToSpaces").PerformClick();
                Assert.Contains("\n    int bar = foo;", editor.TextContent);
                // Selects "return" by row, column and expected text, so Uppercase changes only
                // that word.
                text.SetSelected(2, 0, "return");
                MenuItem(editor, "tsmFormatUppercase").PerformClick();
                Assert.Contains("RETURN foo;", editor.TextContent);
                editor.SelectAll();
                MenuItem(editor, "tsmFormatLowercase").PerformClick();
                Assert.Contains("return foo;", editor.TextContent);

                editor.ShowReplace();
                // The replace form is found among open forms by its type name. Its first two text
                // boxes are used as the find field and the replace field, in that order.
                Form replace = Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == "FindReplaceForm");
                TextBox[] boxes = All(replace).OfType<TextBox>().ToArray();
                boxes[0].Text = "foo";
                boxes[1].Text = "baz";
                Press(replace, "Replace All");
                // Every "foo" is replaced, the indented row keeps its four spaces, and the last
                // empty item comes from the final newline.
                Assert.Equal(new[] { "int baz = 1;", "    int bar = baz;", "return baz;", "" }, editor.TextContent.Split('\n'));
            });
        }

        /// <summary>
        /// The date command opens a format list. The test adds an empty format and a "yyyy-MM-dd"
        /// format, picks the last entry, and expects only the second one to be kept.
        /// </summary>
        [Fact]
        public void InsertDateTimeAddsTheDateATypedFormatGivesAndNothingForAnEmptyOne()
        {
            Sta(() =>
            {
                string path = Path.Combine(TempFolder(), "d.txt");
                File.WriteAllText(path, "");
                Editor editor = OpenEditor(path);
                string[] formats = { "", "yyyy-MM-dd" };
                // asked indexes the answers for successive TextInfo prompts. listed and added hold
                // the list length before both Add presses and the growth after them.
                int asked = 0, listed = 0, added = 0;
                // Add is pressed once the list is shown, so the prompt it opens is answered by the next tick.
                WithDialogs(() => MenuItem(editor, "tsmEditInsertDateTime").PerformClick(), d =>
                {
                    // A TextInfo prompt gets the next format from the array and then OK. Any other
                    // dialog is taken to be the format list.
                    if (d is iNotepad.Common.Forms.TextInfo) { All(d).OfType<TextBox>().First().Text = formats[asked++]; Press(d, "OK"); return; }
                    ListBox list = All(d).OfType<ListBox>().First();
                    // The work is posted so it runs once the list dialog's loop is running. Each
                    // btnNew press opens a TextInfo prompt, which a later dialog callback answers.
                    d.BeginInvoke((Action)(() =>
                    {
                        listed = list.Items.Count;
                        Find<Button>(d, "btnNew").PerformClick();
                        Find<Button>(d, "btnNew").PerformClick();
                        added = list.Items.Count - listed;
                        list.SelectedIndex = list.Items.Count - 1;
                        Press(d, "OK");
                    }));
                });
                // Only the "yyyy-MM-dd" entry may have been added, so the empty format must add
                // nothing.
                Assert.Equal(1, added);
                Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), editor.TextContent);
            });
        }

        /// <summary>
        /// Checks three things. The .cs extension selects the C# parser. The highlighting menu
        /// lists each language tag once. Choosing SQL switches the parser and its single-line
        /// comment token.
        /// </summary>
        [Fact]
        public void HighlightingFollowsTheExtensionAndTheMenuListsEachLanguageOnce()
        {
            Sta(() =>
            {
                string path = Path.Combine(TempFolder(), "c.cs");
                File.WriteAllText(path, "class C { }\n");
                OpenEditor(path);
                // The same file is opened in two windows, so the second menu is built after the
                // first. The Distinct check below would catch repeated entries.
                Editor editor = OpenEditor(path);
                Assert.Equal("Visual C#", Control(editor).Document.Parser.Language.Name);

                // Only items with a Tag are language entries, and the tag holds the language name.
                var languages = Items(MenuItem(editor, "tsmViewHighlighting").DropDownItems).Where(i => i.Tag != null).Select(i => i.Tag.ToString()).ToList();
                Assert.Contains("SQL", languages);
                Assert.Equal(languages.Count, languages.Distinct().Count());

                Items(MenuItem(editor, "tsmViewHighlighting").DropDownItems).First(i => "SQL".Equals(i.Tag)).PerformClick();
                Assert.Equal("SQL", Control(editor).Document.Parser.Language.Name);
                Assert.Equal("--", Control(editor).Document.Parser.Language.SinglelineComment);
            });
        }

        /// <summary>
        /// Exports HTML and PDF through their file dialogs. It then opens print preview with no
        /// printer and renders the pages onto a bitmap by hand.
        /// </summary>
        [Fact]
        public void ExportsHtmlAndPdfAndPreviewBuildsPages()
        {
            Sta(() =>
            {
                string folder = TempFolder();
                string path = Path.Combine(folder, "e.txt");
                File.WriteAllText(path, "line <one>\n第二行\n");
                Editor editor = OpenEditor(path);

                string html = Path.Combine(folder, "e.html"), pdf = Path.Combine(folder, "e.pdf");
                WithDialogs(() => MenuItem(editor, "tsmFileSaveAsFormatHTML").PerformClick(), d => AnswerFileDialog(d, html));
                // The angle brackets must come out escaped; the export is read back with
                // Encoding.Default.
                Assert.Contains("line &lt;one&gt;", File.ReadAllText(html, Encoding.Default));
                WithDialogs(() => MenuItem(editor, "tsmFileSaveAsFormatPDF").PerformClick(), d => AnswerFileDialog(d, pdf));
                string pdfText = File.ReadAllText(pdf);
                Assert.StartsWith("%PDF-", pdfText);
                // The text is written as UTF-16 code units: "第二行".
                Assert.Contains("<7B2C4E8C884C>", pdfText);

                // No printer is installed here, so the preview's pages are drawn on a bitmap.
                editor.AddText(string.Concat(Enumerable.Repeat("a longer line of text\n", 150)));
                int pages = 0;
                // Accepts only InvalidPrinterException on the UI thread while the preview runs;
                // any other exception fails the assertion.
                ThreadExceptionEventHandler noPrinter = (s, e) => Assert.IsType<InvalidPrinterException>(e.Exception);
                Application.ThreadException += noPrinter;
                PrintDocument document = null;
                int ticks = 0;
                // PrintPreview blocks while its modal dialog is open, so this timer does the work.
                // It clicks the first button of any message box, takes the preview's PrintDocument
                // once and sets the preview's Document to null, and closes the preview on the
                // third tick after that.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 150 };
                timer.Tick += delegate
                {
                    Form[] dialogs = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray();
                    // Mono's preview tells in a message box that there is no printer.
                    Form box = dialogs.FirstOrDefault(f => !(f is PrintPreviewDialog));
                    if (box != null) { All(box).OfType<Button>().First().PerformClick(); return; }
                    PrintPreviewDialog preview = dialogs.OfType<PrintPreviewDialog>().FirstOrDefault();
                    if (preview == null) return;
                    if (document == null) { document = preview.Document; preview.Document = null; }
                    else if (++ticks > 2) preview.Close();
                };
                timer.Start();
                editor.PrintPreview();
                timer.Dispose();
                // OnBeginPrint is raised first, as a print job does before asking for pages.
                Invoke(document, "OnBeginPrint", new PrintEventArgs());
                using (Bitmap page = new Bitmap(850, 1100))
                using (Graphics g = Graphics.FromImage(page))
                {
                    PrintPageEventArgs args;
                    do
                    {
                        // The 850 by 1100 bitmap with a 650 by 900 margin area starting at 100,100
                        // is the page. Pages are requested while HasMorePages is set, capped at 50
                        // so the loop always ends.
                        args = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                        Invoke(document, "OnPrintPage", args);
                        pages++;
                    } while (args.HasMorePages && pages < 50);
                }
                Application.ThreadException -= noPrinter;
                // About 150 added lines must spread over 2 to 10 pages of that size.
                Assert.InRange(pages, 2, 10);
            });
        }

        /// <summary>
        /// ValidateFile must prompt only when the file changed on disk since it was opened or last
        /// reloaded. OK reloads the text unmodified, and a file deleted before OK leaves the old
        /// text marked modified.
        /// </summary>
        [Fact]
        public void ValidateFileOffersToReloadOnlyAfterAnOutsideChange()
        {
            Sta(() =>
            {
                string path = Path.Combine(TempFolder(), "v.txt");
                File.WriteAllText(path, "before\n");
                Editor editor = OpenEditor(path);
                // WithDialogs returns the dialogs it answered, so an empty result means no prompt
                // appeared.
                Assert.Empty(WithDialogs(() => editor.ValidateFile(), d => Press(d, "OK")));

                File.WriteAllText(path, "after\n");
                Assert.Single(WithDialogs(() => editor.ValidateFile(), d => Press(d, "OK")));
                Assert.Equal("after\n", editor.TextContent);
                Assert.False(editor.Modified);
                // After the reload, the editor's state matches the disk again, so another check
                // asks nothing.
                Assert.Empty(WithDialogs(() => editor.ValidateFile(), d => Press(d, "OK")));

                // A reload that finds the file gone by the time OK is pressed keeps the text as unsaved work.
                File.WriteAllText(path, "later\n");
                Assert.Single(WithDialogs(() => editor.ValidateFile(), d => { File.Delete(path); Press(d, "OK"); }));
                Assert.Equal("after\n", editor.TextContent);
                Assert.True(editor.Modified);
            });
        }

        /// <summary>
        /// Checks three things. Moving the selection over mixed fonts changes no text. A size
        /// picked in the toolbar applies to the selection. Save As raises EditorFileSaved once.
        /// </summary>
        [Fact]
        public void RichTextToolbarLeavesAMixedSelectionAndSavingTellsTheWindow()
        {
            Sta(() =>
            {
                string path = Path.Combine(TempFolder(), "m.rtf");
                RTFEditor editor = new RTFEditor(null);
                editor.Show();
                iNotepad.Controls.RTFEditor text = Find<iNotepad.Controls.RTFEditor>(editor, "rtfDocument");
                // In "small big", characters 6 to 8 ("big") get 20 points and 0 to 4 ("small") get
                // 8 points. The space at 5 keeps its font, which makes 0 to 9 a mixed selection.
                editor.InsertText("small big");
                text.Select(6, 3);
                text.SelectionFont = new Font("DejaVu Serif", 20F);
                text.Select(0, 5);
                text.SelectionFont = new Font("Nimbus Mono PS", 8F);
                // Selecting shows the font at the caret, then the mixed selection's, and changes no text.
                string rtf = text.Rtf;
                text.Select(7, 0);
                text.Select(0, 9);
                // Comparing the whole RTF shows that showing the fonts in the toolbar wrote
                // nothing back into the text.
                Assert.Equal(rtf, text.Rtf);
                // A size the user picks is applied.
                ((ToolStripComboBox)ToolItem(editor, "tscmbSize")).SelectedItem = 14;
                text.Select(7, 1);
                Assert.Equal(14F, text.SelectionFont.Size);

                int saved = 0;
                // Counts EditorFileSaved raises; one Save As must raise it exactly once.
                editor.EditorFileSaved += delegate { saved++; };
                WithDialogs(() => Assert.True(editor.SaveAs()), d => AnswerFileDialog(d, path));
                Assert.Equal(1, saved);
            });
        }

        /// <summary>
        /// Searches "cat" forward to its third hit and then backward, wrapping from the first hit
        /// to the last. It then selects text by row, column and expected string.
        /// </summary>
        [Fact]
        public void RichTextFindsBackwardsAndSelectsALineAndColumn()
        {
            Sta(() =>
            {
                RTFEditor editor = new RTFEditor(null);
                editor.Show();
                iNotepad.Controls.RTFEditor text = Find<iNotepad.Controls.RTFEditor>(editor, "rtfDocument");
                editor.InsertText("a cat\nthe cat sat\ncat end\n");
                editor.FindNext("cat");
                editor.FindNext();
                editor.FindNext();
                // "a cat\n" puts the first match at 2. The second line starts at 6, so its match
                // is at 10. The third line starts at 18 with "cat".
                Assert.Equal(18, text.SelectionStart);
                editor.FindPrevious();
                Assert.Equal(10, text.SelectionStart);
                editor.FindPrevious();
                Assert.Equal(2, text.SelectionStart);
                // Going back from the first match wraps to the last one at 18.
                editor.FindPrevious();
                Assert.Equal(18, text.SelectionStart);

                // Row 1 is "the cat sat", and "sat" starts at column 8.
                editor.SetSelected(1, 8, "sat");
                Assert.Equal("sat", text.SelectedText);
            });
        }
    }
}
