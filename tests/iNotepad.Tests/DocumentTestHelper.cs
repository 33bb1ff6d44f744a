/*
 * Runs test bodies on their own STA thread, then disposes every open form and clears the static
 * Instance field of Output before rethrowing any failure on the caller. WithDialogs lets a test
 * drive code that opens modal dialogs: a timer finds each new modal form and passes it once to an
 * answer callback, where AnswerFileDialog and Press can fill it in and close it. All and Items
 * walk control trees and menu trees depth-first, and the lookups MenuItem, ToolItem,
 * AnswerFileDialog and Press search through them. RemoveSetting, TempFolder and Raise set up state
 * and call protected handlers by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace iNotepad.Tests
{
    /// <summary>Runs document-window tests on an STA thread and answers their modal dialogs.</summary>
    internal static class DocumentTestHelper
    {
        /// <summary>
        /// Any exception from body is caught on the STA thread and thrown again only after Join, so
        /// the test fails on the thread that called Sta.
        /// </summary>
        public static void Sta(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
                finally
                {
                    // The forms are copied to an array first, because disposing a form can change
                    // Application.OpenForms while it is being enumerated.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                    // A disposed Output gets no FormClosed, so its single instance is dropped here:
                    // the next test's threads would post their lines to this dead one.
                    typeof(iNotepad.Forms.AddOn.Output).GetField("Instance", System.Reflection.BindingFlags.NonPublic
                        | System.Reflection.BindingFlags.Static).SetValue(null, null);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // The new exception keeps the message and holds the original as its inner exception,
            // along with the stack trace from the STA thread.
            if (error != null) throw new Exception(error.Message, error);
        }

        public static void RemoveSetting(string key)
        {
            // Works on the config file of the running executable, and Save with Full writes the
            // remaining settings back to that file.
            var config = System.Configuration.ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            config.AppSettings.Settings.Remove(key);
            config.Save(System.Configuration.ConfigurationSaveMode.Full);
        }

        public static string TempFolder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call gets a new folder,
            // and nothing here deletes it.
            string folder = Path.Combine(Path.GetTempPath(), "iNotepadTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Runs action, answering each modal dialog it opens with answer; returns the dialogs seen.</summary>
        public static List<Form> WithDialogs(Action action, Action<Form> answer)
        {
            List<Form> seen = new List<Form>();
            // This is a Windows Forms timer, so it ticks only while the thread pumps messages, as
            // it does inside a dialog's ShowDialog loop while action is blocked there.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 150 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // The seen list stops a dialog that stays open over several ticks from being
                    // answered twice, and the Visible check skips a modal form until it is
                    // actually shown.
                    if (form.Modal && form.Visible && !seen.Contains(form))
                    {
                        seen.Add(form);
                        answer(form);
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }

        /// <summary>Types a name into Mono's file dialog and presses Save (or Open).</summary>
        public static void AnswerFileDialog(Form dialog, string path)
        {
            // The first editable (DropDown) combo box is taken as the file-name field, and First
            // throws when there is none.
            ComboBox name = All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            name.Text = path;
            Press(dialog, "Save", "Open");
        }

        public static void Press(Form dialog, params string[] texts)
        {
            // The "&" mnemonic markers are removed and the text is trimmed, so "&Save" matches
            // "Save"; the first button that matches is clicked, and none throws.
            All(dialog).OfType<Button>().First(b => texts.Contains(b.Text.Replace("&", "").Trim())).PerformClick();
        }

        public static IEnumerable<Control> All(Control parent)
        {
            // Pre-order walk: each control comes before all of its descendants.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control inner in All(c)) yield return inner;
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // The true argument makes Find search all descendants, and [0] throws when no control
            // has that name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>A menu item of the form's menus (shown or merged), found by name.</summary>
        public static ToolStripMenuItem MenuItem(Form form, string name)
        {
            // Searches the tool strips in the control tree first, then the context menus of the
            // form's direct child controls, and returns the first item named name.
            foreach (ToolStrip strip in All(form).OfType<ToolStrip>().Concat(form.Controls.OfType<Control>().Select(c => c.ContextMenuStrip).Where(c => c != null)))
            {
                ToolStripMenuItem item = Items(strip.Items).FirstOrDefault(i => i.Name == name);
                if (item != null) return item;
            }
            throw new ArgumentException(name);
        }

        /// <summary>A toolbar item of the form, found by name.</summary>
        public static ToolStripItem ToolItem(Form form, string name)
        {
            // Looks only at each strip's top-level items and not into drop-downs, unlike MenuItem.
            return All(form).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == name);
        }

        /// <summary>Calls a protected member (a control's On... method) as the control would.</summary>
        public static void Raise(object target, string method, object argument)
        {
            // The method is looked up by the argument's runtime type, so a null argument throws
            // here before any call is made.
            target.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { argument.GetType() }, null).Invoke(target, new[] { argument });
        }

        public static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            // OfType skips separators and other items that are not menu items; the recursion
            // yields each nested item after its parent.
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem inner in Items(item.DropDownItems)) yield return inner;
            }
        }
    }
}
