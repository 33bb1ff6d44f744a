/*
 * Drives the find and replace windows against a throwaway folder of text files and checks every
 * hit they report. Each test writes its files, then on its own STA thread opens a form through
 * ShowSingleInstance and hands it to Run. Run fills the form's private search controls, hooks its
 * start, hit and finish events by name, clicks a button and returns the hits as sorted strings
 * built by Describe. Replace tests reuse one form for several rounds, rewrite the files before
 * each round, and read the files back afterwards to see what changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using iNotepad.Common;
using iNotepad.FindReplace;
using Xunit;

namespace iNotepad.Tests
{
    public class FindReplaceTests : IDisposable
    {
        /// <summary>
        /// A new name per instance keeps each test's files apart; xUnit builds a fresh instance for
        /// every test, so the constructor and Dispose bracket exactly one test.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FindReplaceTests" + Guid.NewGuid().ToString("N"));

        public FindReplaceTests()
        {
            // Creating the sub folder also creates dir itself, so every test starts with both
            // folders present and empty.
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
        }

        public void Dispose()
        {
            // The recursive delete removes whatever files the test left in both folders.
            Directory.Delete(dir, true);
        }

        /// <summary>Runs Body on its own STA thread (a window's thread) and rethrows what it threw; fails when Body runs past Limit milliseconds.</summary>
        internal static void RunSta(Action Body, int Limit = Timeout.Infinite)
        {
            Exception error = null;
            // The exception is caught and kept, because an exception left unhandled on a
            // background thread would end the whole test process instead of failing this one test.
            Thread thread = new Thread(() => { try { Body(); } catch (Exception ex) { error = ex; } });
            thread.SetApartmentState(ApartmentState.STA);
            // As a background thread it can't keep the process alive if Body hangs and Join gives
            // up on it.
            thread.IsBackground = true;
            thread.Start();
            // Join also orders the read of error after the thread's write to it; with the default
            // Infinite limit it waits for as long as Body runs.
            Assert.True(thread.Join(Limit), "still running after " + Limit + " ms");
            if (error != null)
            {
                // Rethrowing through ExceptionDispatchInfo keeps Body's own stack trace in the
                // test failure.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>A window thread's context: what is posted runs on that thread, in order, when it pumps.</summary>
        internal class QueueContext : SynchronizationContext
        {
            public readonly System.Collections.Concurrent.BlockingCollection<Action> Posted = new System.Collections.Concurrent.BlockingCollection<Action>();

            public override void Post(SendOrPostCallback d, object state)
            {
                // The callback is only queued here; it runs when Pump takes it on the pumping
                // thread, so posts run in the order they came.
                Posted.Add(() => d(state));
            }

            /// <summary>Runs what is posted, on the calling thread, until Done holds or nothing comes for Timeout milliseconds.</summary>
            public void Pump(Func<bool> Done, int Timeout)
            {
                Action posted;
                // Done is checked before each take, so Pump returns at once when it already holds;
                // TryTake returns false after Timeout milliseconds with an empty queue, which also
                // ends the loop.
                while (!Done() && Posted.TryTake(out posted, Timeout))
                {
                    posted();
                }
            }
        }

        /// <summary>A private field of a form, e.g. one of its controls.</summary>
        internal static T Field<T>(object Owner, string Name)
        {
            // Only instance fields of the owner's runtime type are searched; a wrong name makes
            // GetField return null so the call throws NullReferenceException, and a wrong T throws
            // InvalidCastException.
            return (T)Owner.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Owner);
        }

        private string Describe(FindTextInfo info)
        {
            // Cuts dir and its separator off the full name and turns backslashes into slashes, so
            // a hit reads like "sub/b.log:1:3:hello:oh hello"; row and column count from zero and
            // Text is the whole line.
            return string.Format("{0}:{1}:{2}:{3}:{4}", info.Filename.Substring(dir.Length + 1).Replace('\\', '/'), info.Row, info.Column, info.Keyword, info.Text);
        }

        /// <summary>Sets the search in Form's fields, clicks Button and returns what its events reported, hits sorted.</summary>
        private List<string> Run(Form form, string button, string findWhat, bool matchCase, bool wholeWord, bool regex, string replaceWith = null)
        {
            Field<TextBox>(form, "txtFindWhat").Text = findWhat;
            // Only the replace form has a replacement box, so it is set only when a replacement is
            // given.
            if (replaceWith != null)
            {
                Field<TextBox>(form, "txtReplaceWith").Text = replaceWith;
            }
            Field<CheckBox>(form, "ckbMatchCase").Checked = matchCase;
            Field<CheckBox>(form, "ckbMatchWholeWord").Checked = wholeWord;
            Field<CheckBox>(form, "ckbRegularExpressions").Checked = regex;
            List<string> events = new List<string>();
            InfoEventHandler start = (s, e) => events.Add("start " + e.Info);
            InfoEventHandler hit = (s, e) => events.Add(Describe((FindTextInfo)e.Info));
            InfoEventHandler finish = (s, e) => events.Add("finish " + e.Info);
            // The two forms raise the same three kinds of report under different event names,
            // which is why the handlers are attached by name through reflection.
            string[] names = form is ReplaceInFiles ? new[] { "ReplaceStart", "TextReplaced", "ReplaceFinished" } : new[] { "FindStart", "TextFound", "FindFinished" };
            InfoEventHandler[] handlers = { start, hit, finish };
            for (int i = 0; i < 3; i++)
            {
                form.GetType().GetEvent(names[i]).AddEventHandler(form, handlers[i]);
            }
            // The checks below expect every event to have been raised by the time PerformClick
            // returns.
            Field<Button>(form, button).PerformClick();
            for (int i = 0; i < 3; i++)
            {
                // Detaching keeps handlers from piling up on a form that is reused across rounds.
                form.GetType().GetEvent(names[i]).RemoveEventHandler(form, handlers[i]);
            }
            Assert.StartsWith("start ", events.First());
            Assert.StartsWith("finish ", events.Last());
            // Everything between the first and last event is a hit; with 5 hits the finish report
            // must contain "5", which is what the Contains check tests.
            List<string> hits = events.Skip(1).Take(events.Count - 2).ToList();
            Assert.Contains((hits.Count).ToString(), events.Last());
            // Ordinal order compares columns as text, so "a.txt:1:11" and "a.txt:1:19" sort before
            // "a.txt:1:4"; the expected lists follow that order.
            hits.Sort(StringComparer.Ordinal);
            return hits;
        }

        [Fact]
        public void FindInFilesReportsEveryHitForPlainAndRegexSearches()
        {
            File.WriteAllLines(Path.Combine(dir, "a.txt"), new[] { "hello world", "say Hello, hello_x hello" });
            File.WriteAllLines(Path.Combine(dir, "sub", "b.log"), new[] { "nothing here", "oh hello" });
            File.WriteAllText(Path.Combine(dir, "c.txt"), "no match");
            RunSta(() =>
            {
                // The pattern "*.*" with dir as the folder reaches into sub as well, as sub/b.log
                // in the expected hits shows.
                FindInFiles find = FindInFiles.ShowSingleInstance(null, "*.*", dir);
                Assert.True(FindInFiles.IsCreated);
                // Without match case "Hello" at column 4 is found too and reported with the casing
                // in the line; "say " is four characters, so the later hits sit at 11 and 19, and
                // c.txt gives none.
                Assert.Equal(new[]
                {
                    "a.txt:0:0:hello:hello world",
                    "a.txt:1:11:hello:say Hello, hello_x hello",
                    "a.txt:1:19:hello:say Hello, hello_x hello",
                    "a.txt:1:4:Hello:say Hello, hello_x hello",
                    "sub/b.log:1:3:hello:oh hello",
                }, Run(find, "btnFind", "hello", false, false, false));
                // The regex is case-sensitive yet still hits "Hello", whose "llo" is lower case;
                // Keyword is the matched text, so "hello_x" gives "llo_x" through the optional
                // group.
                Assert.Equal(new[]
                {
                    "a.txt:0:2:llo:hello world",
                    "a.txt:1:13:llo_x:say Hello, hello_x hello",
                    "a.txt:1:21:llo:say Hello, hello_x hello",
                    "a.txt:1:6:llo:say Hello, hello_x hello",
                    "sub/b.log:1:5:llo:oh hello",
                }, Run(find, "btnFind", @"l+o(_\w)?", true, false, true));
                find.Close();
                // After Close the form is still counted as created; it is disposed explicitly at
                // the end.
                Assert.True(FindInFiles.IsCreated);
                find.Dispose();
            });
        }

        [Fact]
        public void ReplaceInFilesChangesExactlyTheMatches()
        {
            string a = Path.Combine(dir, "a.txt"), b = Path.Combine(dir, "sub", "b.txt");
            RunSta(() =>
            {
                ReplaceInFiles replace = ReplaceInFiles.ShowSingleInstance(null, "*.txt", dir);

                // plain, match case: the replacement holds the text it replaces
                File.WriteAllLines(a, new[] { "a ba A" });
                File.WriteAllText(b, "none");
                // Each hit is reported after its replacement, with the line as it then reads: the
                // second "a", at 3 in "a ba A", is at 4 once the first grew to "aa", and the
                // inserted "a" is not matched again. "A" stays because match case is on.
                Assert.Equal(new[] { "a.txt:0:0:aa:aa ba A", "a.txt:0:4:aa:aa baa A" },
                    Run(replace, "btnReplace", "a", true, false, false, "aa"));
                Assert.Equal(new[] { "aa baa A" }, File.ReadAllLines(a));
                // b.txt holds no "a", so it is left exactly as written.
                Assert.Equal("none", File.ReadAllText(b));

                // whole word: words sharing a separator and words at the end of a line
                File.WriteAllLines(a, new[] { "cat catalog Cat,cat", "concat cat" });
                File.WriteAllLines(b, new[] { "Cat" });
                // Whole word without match case skips "catalog" and "concat" but takes "Cat" and
                // "cat" on either side of a comma and at the end of a line, five hits in all, one
                // of them in b.txt.
                Assert.Equal(new[] { "a.txt:0:0:dog:dog catalog Cat,cat", "a.txt:0:12:dog:dog catalog dog,cat", "a.txt:0:16:dog:dog catalog dog,dog", "a.txt:1:7:dog:concat dog", "sub/b.txt:0:0:dog:dog" },
                    Run(replace, "btnReplace", "cat", false, true, false, "dog"));
                Assert.Equal(new[] { "dog catalog dog,dog", "concat dog" }, File.ReadAllLines(a));
                Assert.Equal(new[] { "dog" }, File.ReadAllLines(b));

                // regular expression
                File.WriteAllLines(a, new[] { "cat1 bcat22", "cAt3" });
                // The regex hits "cat1" at 0, then "cat2" inside "bcat22", which was at 6 but sits
                // at 3 once "cat1" shrank to "X"; the last "2" stays because \d takes one digit,
                // and the capture group leaves the plain replacement text unchanged.
                Assert.Equal(new[] { "a.txt:0:0:X:X bcat22", "a.txt:0:3:X:X bX2", "a.txt:1:0:X:X" },
                    Run(replace, "btnReplace", @"c(a)t\d", false, false, true, "X"));
                Assert.Equal(new[] { "X bX2", "X" }, File.ReadAllLines(a));
                replace.Dispose();
            });
        }

        [Fact]
        public void ReplaceInFilesWithRegexKeepsEachMatchOnItsLine()
        {
            string a = Path.Combine(dir, "a.txt");
            RunSta(() =>
            {
                ReplaceInFiles replace = ReplaceInFiles.ShowSingleInstance(null, "*.txt", dir);

                // line ends and an empty line
                File.WriteAllLines(a, new[] { "ab", "", "cd" });
                // Lines are matched one at a time, so "$" hits the end of each line, the empty
                // line at column 0 included, and never a line break.
                Assert.Equal(new[] { "a.txt:0:2:;:ab;", "a.txt:1:0:;:;", "a.txt:2:2:;:cd;" }, Run(replace, "btnReplace", "$", false, false, true, ";"));
                Assert.Equal(new[] { "ab;", ";", "cd;" }, File.ReadAllLines(a));

                // a pattern that also matches empty text
                File.WriteAllLines(a, new[] { "ab", "cd" });
                // "x*" matches empty text at each of the three gaps of a two-letter line, three
                // per line and six in all; the 30-second limit fails the test if an empty match
                // stops the search moving on.
                Assert.Equal(6, Run(replace, "btnReplace", "x*", false, false, true, "-").Count);
                Assert.Equal(new[] { "-a-b-", "-c-d-" }, File.ReadAllLines(a));

                // a match that runs on into the line break is replaced up to the line end
                File.WriteAllLines(a, new[] { "ab  ", "cd" });
                // The \s* stops at the line end, so the two trailing spaces go with "b" and "cd"
                // stays on its own line.
                Assert.Equal(new[] { "a.txt:0:1:B:aB" }, Run(replace, "btnReplace", @"b\s*", false, false, true, "B"));
                Assert.Equal(new[] { "aB", "cd" }, File.ReadAllLines(a));
                replace.Dispose();
            }, 30000);
        }

        [Fact]
        public void ReplaceChangesTextSetThroughLinesWithNoFile()
        {
            // TextFinder is used on its own, with its lines given directly instead of read from a
            // file.
            TextFinder finder = new TextFinder { Lines = new[] { "ab", "cb" }, FindWhat = "b", ReplaceText = "X" };
            // One Replace call changes only the first match; the "b" of "cb" is left.
            Assert.True(finder.Replace());
            Assert.Equal(new[] { "aX", "cb" }, finder.Lines);
        }

        [Fact]
        public void FindInTreeSearchesTheFilesUnderTheNode()
        {
            File.WriteAllLines(Path.Combine(dir, "a.txt"), new[] { "key,key keys" });
            File.WriteAllLines(Path.Combine(dir, "sub", "b.cs"), new[] { "", "key two" });
            // outside.cs is on disk under sub but has no node in the tree, so it must not be
            // searched.
            File.WriteAllLines(Path.Combine(dir, "sub", "outside.cs"), new[] { "key" });
            TreeNode root = new TreeNode("root") { Tag = dir };
            root.Nodes.Add(new TreeNode("a.txt") { Tag = Path.Combine(dir, "a.txt") });
            TreeNode sub = root.Nodes.Add("sub");
            sub.Tag = Path.Combine(dir, "sub");
            sub.Nodes.Add(new TreeNode("b.cs") { Tag = Path.Combine(dir, "sub", "b.cs") });
            // gone.cs names a file that doesn't exist; the search has to pass it with no hit and
            // no failure.
            sub.Nodes.Add(new TreeNode("gone.cs") { Tag = Path.Combine(dir, "gone.cs") });
            RunSta(() =>
            {
                FindInTree find = FindInTree.ShowSingleInstance(null, root);
                // Match case and whole word keep "keys" out, while the two "key"s on either side
                // of the comma both count.
                Assert.Equal(new[] { "a.txt:0:0:key:key,key keys", "a.txt:0:4:key:key,key keys", "sub/b.cs:1:0:key:key two" }, Run(find, "btnFind", "key", true, true, false));
                find.Dispose();
            });
        }
    }
}
