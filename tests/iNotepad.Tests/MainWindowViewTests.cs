/*
 * Checks the start-up language, the Edit and Search commands, the status bar, the View toggles,
 * the Window menu, the command bar and the Help menu by calling frmMain's private handlers by
 * name. Settings the tests change go through AppConfig, with the old value saved by Setting and
 * put back in a finally block. WithMain here detaches frmMain_Load before Show, so the body starts
 * with an empty window, while the language test builds its windows directly so that Load runs.
 * Sta, WithDialogs, Press, All, Find, Raise and TempFolder come from DocumentTestHelper through
 * the static import.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using iNotepad.Common.Forms;
using iNotepad.Forms;
using iNotepad.Forms.Document;
using iNotepad.Setting;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using static iNotepad.Tests.DocumentTestHelper;

namespace iNotepad.Tests
{
    /// <summary>The start, the Edit, Search, View, Window and Help menus and the status bar of the main window.</summary>
    public class MainWindowViewTests
    {
        /// <summary>
        /// Only private instance members: frmMain's handlers and fields.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;

        static void Click(frmMain main, string handler, object sender = null)
        {
            // Handlers take (sender, EventArgs); the sender is null unless a menu item is passed,
            // as the encoding handler needs.
            typeof(frmMain).GetMethod(handler, Any).Invoke(main, new[] { sender, EventArgs.Empty });
        }

        static T Field<T>(frmMain main, string name)
        {
            return (T)typeof(frmMain).GetField(name, Any).GetValue(main);
        }

        /// <summary>Sets (null: removes) a setting of the test host; returns the old value.</summary>
        static string Setting(string key, string value)
        {
            // A null default yields null for a missing key, so putting that value back removes the
            // key again.
            string old = new AppConfig().GetValue(key, (string)null);
            if (value != null) new AppConfig().SetValue(key, value);
            else RemoveSetting(key);
            return old;
        }

        /// <summary>Shows a main window without its Load (no splash, add-ins or first document), runs body, closes the panes.</summary>
        static void WithMain(Action<frmMain> body)
        {
            Sta(() =>
            {
                frmMain main = new frmMain(new string[0]);
                // A delegate built for the same instance and method is equal to the one Load
                // holds, so -= removes it before Show can raise Load.
                main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "frmMain_Load");
                main.Show();
                try { body(main); }
                finally
                {
                    foreach (DockContent pane in main.MainPanel.Contents.OfType<DockContent>().Where(c => !(c is Window)).ToArray())
                        pane.Close();
                }
            });
        }

        static string Texts(Form form)
        {
            // Joins the text of every control with "|", so Contains finds a string in any label or
            // button.
            return string.Join("|", All(form).Select(c => c.Text));
        }

        /// <summary>The form is the active MDI child and the document its pane shows in place.</summary>
        static void Shown(frmMain main, Form form)
        {
            Assert.Same(form, main.ActiveMdiChild);
            // The form must also be the active content of its own dock pane, not just the active
            // MDI child.
            Assert.Same(form, ((DockContent)form).Pane.ActiveContent);
            // The dock panel puts the other documents of the pane left of the view.
            Assert.True(form.Left >= 0);
        }

        [Fact]
        public void StartShowsChineseMenusToolbarAndStatusBarAndEnglishOnesAfterTheLanguageSwitch()
        {
            // Language is static, so it is saved and put back in finally.
            CultureInfo language = ResourceHelper.Language;
            // Splash off; UILanguage and StartWithNewEditor removed so the start uses their
            // defaults, which opens a first editor.
            string splash = Setting("StartWithSplash", "False"), ui = Setting("UILanguage", null), first = Setting("StartWithNewEditor", null);
            try
            {
                // What a start without a UILanguage setting reads.
                ResourceHelper.Language = new CultureInfo("zh-CHS");
                Sta(() =>
                {
                    frmMain main = new frmMain(new string[0]);
                    main.Show();
                    // The File menu caption from the zh-CHS resources.
                    Assert.Equal("文件(&F)", Field<ToolStripMenuItem>(main, "tsmFile").Text);
                    Assert.Equal(ResourceHelper.GetString("FNewTooltip"), Field<ToolStripButton>(main, "tsbNew").ToolTipText);
                    Assert.True(Field<ToolStrip>(main, "tsTools").Visible && Field<StatusStrip>(main, "ssStatus").Visible);
                    // Load ran and opened a first editor.
                    Assert.IsType<Editor>(main.ActiveMdiChild);
                    // The position label counts row and column from 1.
                    Assert.Equal("行 1，列 1", Field<ToolStripStatusLabel>(main, "tsslPosition").Text);
                    // Help › Languages › English keeps the choice; the restart it offers is declined.
                    Assert.Single(WithDialogs(() => Click(main, "tsmHelpLanguagesEnglish_Click"), f => Press(f, "Cancel")));
                    // The choice is saved even though the restart was declined.
                    Assert.Equal("English", new AppConfig().GetValue("UILanguage", ""));
                });
                // What the next start reads from that setting.
                ResourceHelper.Language = new CultureInfo("en-US");
                Sta(() =>
                {
                    frmMain main = new frmMain(new string[0]);
                    main.Show();
                    Assert.Equal("&File", Field<ToolStripMenuItem>(main, "tsmFile").Text);
                    Assert.Equal("Ln 1, Col 1", Field<ToolStripStatusLabel>(main, "tsslPosition").Text);
                });
            }
            finally
            {
                ResourceHelper.Language = language;
                Setting("StartWithSplash", splash);
                Setting("UILanguage", ui);
                Setting("StartWithNewEditor", first);
            }
        }

        [Fact]
        public void EditAndSearchActOnTheActiveDocument()
        {
            WithMain(main =>
            {
                // A second editor, so the checks show commands touch only the active document.
                Click(main, "tsmFileNewEditor_Click");
                Editor other = (Editor)main.ActiveMdiChild;
                other.AddText("keep");
                Click(main, "tsmFileNewEditor_Click");
                Editor editor = (Editor)main.ActiveMdiChild;
                editor.AddText("one two one");

                // The Find dialog's search, then Search › Find Next and Edit › Cut.
                editor.FindNext("one");
                // After Find Next the selection is the last "one", as the text left by Cut shows.
                Click(main, "tsmSearchFindNext_Click");
                Click(main, "tsmEditCut_Click");
                Assert.Equal("one two ", editor.TextContent);
                // Undo brings the cut word back.
                Click(main, "tsmEditUndo_Click");
                Assert.Equal("one two one", editor.TextContent);
                Click(main, "tsmEditSelectAll_Click");
                Click(main, "tsmEditDelete_Click");
                Assert.Equal("", editor.TextContent);
                // The inactive editor kept its text through every command.
                Assert.Equal("keep", other.TextContent);
            });
        }

        [Fact]
        public void StatusBarGoesToALineAndChangesTheEncoding()
        {
            string file = Path.Combine(TempFolder(), "lines.txt");
            File.WriteAllText(file, "1\r\n2\r\n3");
            WithMain(main =>
            {
                typeof(frmMain).GetMethod("OpenFile", Any).Invoke(main, new object[] { file });
                WithDialogs(() => Click(main, "tsslPosition_DoubleClick"), f =>
                {
                    All(f).OfType<NumericUpDown>().Single().Value = 3;
                    Press(f, "OK");
                });
                Assert.Equal(string.Format(ResourceHelper.GetString("SPositionInfo"), 3, 1), Field<ToolStripStatusLabel>(main, "tsslPosition").Text);

                // The Unicode item is passed as sender, and the handler takes the encoding from
                // it.
                Click(main, "tsmEncoding_Click", Field<ToolStripMenuItem>(main, "tsmUnicode"));
                Assert.Equal(Encoding.Unicode.EncodingName, Field<ToolStripDropDownButton>(main, "tsddbEncoding").Text);
                Click(main, "tsmFileSave_Click");
                // UTF-16 little endian: the FF FE byte order mark, then '1' as two bytes with a
                // zero high byte.
                Assert.Equal(new byte[] { 0xFF, 0xFE, (byte)'1', 0 }, File.ReadAllBytes(file).Take(4).ToArray());
            });
        }

        [Fact]
        public void ViewFontIsKeptForTheNextStartAndTheBarsAndTopMostToggle()
        {
            // Size starts at 10 so one increase gives 11; the font name is removed so the dialog's
            // choice is what gets stored.
            string size = Setting("EditorFontSize", "10"), name = Setting("EditorFontName", null);
            try
            {
                WithMain(main =>
                {
                    Click(main, "tsmFileNewEditor_Click");
                    Click(main, "tsmViewIncreaseFontSize_Click");
                    Assert.Equal("11", new AppConfig().GetValue("EditorFontSize", ""));
                    // Pressing OK in the font dialog stores the window's font name as
                    // EditorFontName.
                    Assert.Single(WithDialogs(() => Click(main, "tsmViewFont_Click"), f => Press(f, "OK")));
                    Window window = (Window)main.ActiveMdiChild;
                    Assert.Equal(window.FontName, new AppConfig().GetValue("EditorFontName", ""));

                    // PerformClick flips each item's check, and the handlers hide the bars and set
                    // TopMost.
                    Field<ToolStripMenuItem>(main, "tsmViewToolbar").PerformClick();
                    Field<ToolStripMenuItem>(main, "tsmViewStatusBar").PerformClick();
                    Field<ToolStripMenuItem>(main, "tsmViewAlwaysOnTop").PerformClick();
                    Assert.False(Field<ToolStrip>(main, "tsTools").Visible || Field<StatusStrip>(main, "ssStatus").Visible);
                    Assert.True(main.TopMost);
                });
                // A second window, like the next start, reads the stored font for its new editor.
                WithMain(main =>
                {
                    Click(main, "tsmFileNewEditor_Click");
                    Window window = (Window)main.ActiveMdiChild;
                    Assert.Equal(new AppConfig().GetValue("EditorFontName", ""), window.FontName);
                    // A float default makes GetValue parse the stored size as a float.
                    Assert.Equal(new AppConfig().GetValue("EditorFontSize", 0f), window.FontSize);
                });
            }
            finally
            {
                Setting("EditorFontSize", size);
                Setting("EditorFontName", name);
            }
        }

        [Fact]
        public void WindowMenuOpensStepsListsAndAutoHides()
        {
            WithMain(main =>
            {
                Click(main, "tsmWindowNew_Click");
                Click(main, "tsmWindowNew_Click");
                Form first = main.MdiChildren[0], second = main.MdiChildren[1];
                // The newer window is active after both are opened.
                Shown(main, second);
                Click(main, "tsmWindowPrevious_Click");
                Shown(main, first);
                Click(main, "tsmWindowNext_Click");
                Shown(main, second);

                // WinForms fills the MDI window list with "&1 title" style items when the
                // drop-down opens.
                ToolStripMenuItem list = Field<MenuStrip>(main, "msMainMenu").MdiWindowListItem;
                list.ShowDropDown();
                list.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "&1 " + first.Text).PerformClick();
                Shown(main, first);
                // It holds exactly the open documents, also after they are closed.
                Click(main, "tsmFileCloseAll_Click");
                list.ShowDropDown();
                // No numbered window item is left once all documents are closed.
                Assert.DoesNotContain(list.DropDownItems.OfType<ToolStripMenuItem>(), i => i.Text.StartsWith("&") && char.IsDigit(i.Text[1]));

                Click(main, "tsmViewWindowsOutput_Click");
                // Output, docked at the bottom, turns into bottom auto-hide.
                Click(main, "tsmWindowAutoHideAll_Click");
                Assert.Equal(DockState.DockBottomAutoHide, main.MainPanel.Contents.OfType<iNotepad.Forms.AddOn.Output>().Single().DockState);
            });
        }

        [Fact]
        public void CommandBarTellsOfAMissingProgramAndBrowserProgressOutsideTheBarIsTaken()
        {
            WithMain(main =>
            {
                // Run mode with a program name that does not exist: the user is told, nothing escapes.
                Click(main, "tsmRunCommand_Click");
                // A random GUID suffix makes the program name one that cannot be found.
                Field<ToolStripComboBox>(main, "tscbCommand").Text = "nosuchprogram" + Guid.NewGuid().ToString("N");
                Click(main, "tsbtnGo_Click");
                // The user is told through a single frmTooltip form.
                Assert.Single(Application.OpenForms.OfType<frmTooltip>());

                // A browser reports -1 when it is done, and may report more than its maximum.
                string page = Path.Combine(TempFolder(), "p.html");
                File.WriteAllText(page, "<html></html>");
                // A file path opens in a Browser document.
                main.OpenURL(page, string.Empty, false);
                WebBrowser inner = Find<WebBrowser>(main.ActiveMdiChild, "wbBrowser");
                ToolStripProgressBar bar = Field<ToolStripProgressBar>(main, "tspbProcess");
                // Raise calls the protected OnProgressChanged, so the browser's ProgressChanged
                // event reaches the main window.
                Raise(inner, "OnProgressChanged", new WebBrowserProgressChangedEventArgs(50, 100));
                Assert.Equal(50, bar.Value);
                Raise(inner, "OnProgressChanged", new WebBrowserProgressChangedEventArgs(-1, 100));
                // -1 means done, and the bar goes back to 0.
                Assert.Equal(0, bar.Value);
                Raise(inner, "OnProgressChanged", new WebBrowserProgressChangedEventArgs(120, 100));
                // A value above the maximum is held at 100.
                Assert.Equal(100, bar.Value);
            });
        }

        [Fact]
        public void OutputFirstShownBySqlMessagesStillOpensFindResults()
        {
            WithMain(main =>
            {
                // An SQL message is the first thing to make Output.
                typeof(frmMain).GetMethod("SQLServer_ScriptExported", Any).Invoke(main, new object[] { null, new iNotepad.SQLServer.ScriptExportedEventArgs("", "done") });
                object output = typeof(iNotepad.Forms.AddOn.Output).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                // openInEditor is hooked even when Output first appears this way.
                Assert.NotNull(output.GetType().GetField("openInEditor", Any).GetValue(output));
            });
        }

        [Fact]
        public void HelpShowsAboutChecksForAnUpdateAndTellsOfAMissingHelpFile()
        {
            string version = Path.Combine(TempFolder(), "version.txt");
            // A version file with a high version number, so the check reports a newer one.
            File.WriteAllText(version, "9.9.9");
            // UpdateURL points at the local file; the old value goes back in finally.
            string url = Setting("UpdateURL", version);
            try
            {
                WithMain(main =>
                {
                    string about = null, update = null;
                    // The About dialog's text is captured and the dialog closed with OK.
                    WithDialogs(() => Click(main, "tsmHelpAbout_Click"), f => { about = Texts(f); Press(f, "OK"); });
                    Assert.Contains(ResourceHelper.GetString("AHomePage"), about);
                    Assert.Contains(ResourceHelper.GetString("AProductName"), about);
                    WithDialogs(() => Click(main, "tsmHelpCheckUpdate_Click"), f => { update = Texts(f); Press(f, "OK"); });
                    Assert.Contains(ResourceHelper.GetString("SNewVersionFound"), update);

                    // With no help file beside the host, the main window shows a frmTooltip
                    // instead.
                    Click(main, "tsmHelpHelp_Click");
                    frmTooltip tip = Application.OpenForms.OfType<frmTooltip>().Single();
                    Assert.Contains(ResourceHelper.GetString("SHelpNotExists"), Texts(tip));
                });
            }
            finally
            {
                Setting("UpdateURL", url);
            }
        }
    }
}
