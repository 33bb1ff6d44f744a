/*
 * Opens the main window with a new rich-text tab and empties it twice, once with Select All then
 * Delete and once with Select All then Clear All, checking the editor's text is empty each time.
 */
using System.Reflection;
using System.Windows.Forms;
using iNotepad.Forms;
using iNotepad.Forms.Document;
using Xunit;

namespace iNotepad.Tests
{
    /// <summary>The Edit and Search menus of the main window act on a rich-text tab too.</summary>
    public class MainWindowEditTests
    {
        private static void Click(frmMain main, string handler)
        {
            // The handlers are private, so they are found by name and called with null sender and
            // arguments.
            typeof(frmMain).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, null });
        }

        [Fact]
        public void EditCommandsActOnTheActiveRichTextTab()
        {
            DocumentTestHelper.Sta(() =>
            {
                frmMain main = new frmMain(new string[0]);
                main.Show();
                Click(main, "tsmFileNewRTFEditor_Click");
                RTFEditor editor = (RTFEditor)main.ActiveMdiChild;
                editor.InsertText("rich text");

                Click(main, "tsmEditSelectAll_Click");
                Click(main, "tsmEditDelete_Click");
                Assert.Equal("", editor.TextContent);

                editor.InsertText("again");
                Click(main, "tsmEditSelectAll_Click");
                Click(main, "tsmEditClearAll_Click");
                Assert.Equal("", editor.TextContent);
                ((RichTextBox)typeof(RTFEditor).GetField("rtfDocument", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor)).Modified = false;
            });
        }
    }
}
