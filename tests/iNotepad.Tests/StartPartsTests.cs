/*
 * Each test drives one start-up component and checks what it leaves behind, either on disk or in
 * the list of open forms. The mail test expects MapiUI to write a MIME message named after its
 * subject into the temp folder. ReadEml splits that message by its boundary and decodes each part.
 * File names carry a GUID so runs do not collide, and finally blocks delete what each test
 * created. The update test points the UpdateURL setting of the executable's config at a local file
 * and removes that setting again afterwards.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using iNotepad.Addin;
using iNotepad.Common;
using iNotepad.Forms.Other;
using iNotepad.Update;
using SHDocVw;
using Xunit;

// The pieces frmMain and Program call: splash, mail with zip attachment, favorites, update check.
public class StartPartsTests
{
    [Fact]
    public void SplasherCloseRightAfterShowClosesTheSplash()
    {
        Splasher.Show();
        Splasher.Status = "loading";
        Splasher.Close();
        // Close is given a second to take effect before the check, which would fail if the Splash
        // form were still listed in Application.OpenForms.
        Thread.Sleep(1000);
        Assert.DoesNotContain(Application.OpenForms.Cast<Form>().ToArray(), f => f is Splash);
    }

    // The message's parts, each decoded from base64, keyed by its file name ("" for the text).
    static ILookup<string, byte[]> ReadEml(string subject)
    {
        string eml = File.ReadAllText(Path.Combine(Path.GetTempPath(), subject + ".eml"));
        // The boundary is the text after the first boundary=" up to the next quote.
        string boundary = eml.Split(new[] { "boundary=\"" }, StringSplitOptions.None)[1].Split('"')[0];
        // The subject must be sent as a UTF-8 base64 encoded-word, so a non-ASCII subject survives
        // the header.
        Assert.Contains("Subject: =?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(subject)) + "?=", eml);
        // Skip(1) drops the headers before the first delimiter, and the Where drops the "--" tail
        // left by the closing delimiter. Each part is then split once at its blank line into
        // headers and body. A part with no filename is keyed "", and every body is expected to be
        // base64.
        return eml.Split(new[] { "--" + boundary }, StringSplitOptions.None).Skip(1).Where(p => !p.StartsWith("--"))
            .Select(p => p.Split(new[] { "\r\n\r\n" }, 2, StringSplitOptions.None))
            .ToLookup(p => p[0].Contains("filename=\"") ? p[0].Split(new[] { "filename=\"" }, StringSplitOptions.None)[1].Split('"')[0] : "",
                      p => Convert.FromBase64String(p[1].Trim()));
    }

    [Fact]
    public void SendMailWritesBodyAndZippedAttachmentAsEml()
    {
        // The name serves as the file name, the subject and therefore the .eml name, so it must be
        // unique and valid as a path.
        string name = "mail-" + Guid.NewGuid().ToString("N") + ".txt";
        string file = Path.Combine(Path.GetTempPath(), name), zip = file + ".zip";
        File.WriteAllText(file, "第一行\r\nline 2");
        try
        {
            // With no attachment, the message should hold only the text part, found under the ""
            // key.
            new MapiUI { Subject = name, Body = "正文 body" }.uploadDocumentAsy();
            Assert.Equal("正文 body", Encoding.UTF8.GetString(ReadEml(name)[""].Single()));

            // Zipper takes its inputs as an ArrayList of full paths.
            new Zipper { FileNamesToZIP = new ArrayList { file }, FileNameZipped = zip }.ZipFiles();
            // The subject is the same, so this send overwrites the .eml that the first send wrote.
            new MapiUI { Subject = name, Attachment = zip }.uploadDocumentAsy();
            var parts = ReadEml(name);
            // The attachment is keyed by the zip's bare file name, and the entry inside it must
            // also be the bare name, with no directory.
            using (var archive = new ZipArchive(new MemoryStream(parts[name + ".zip"].Single())))
            using (var reader = new StreamReader(archive.Entries.Single(e => e.FullName == name).Open()))
            {
                Assert.Equal("第一行\r\nline 2", reader.ReadToEnd());
            }
        }
        finally
        {
            // File.Delete does not throw for a file that is absent, so cleanup also works when a
            // step failed early.
            foreach (string f in new[] { file, zip, file + ".eml" }) File.Delete(f);
        }
    }

    [Fact]
    public void AddFavoriteWritesUrlFileOnlyIntoAnExistingFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "fav-" + Guid.NewGuid().ToString("N"));
        // FavoritesFolder redirects output to a temp directory that does not exist yet.
        var helper = new ShellUIHelperClass { FavoritesFolder = dir };
        // The folder is missing, so no .url file may be written, and the folder must not be
        // created either.
        helper.AddFavorite("http://www.example.com/a?b=1", "Example: home");
        Assert.False(Directory.Exists(dir));

        // The colon in the title is expected to become an underscore in the file name: "Example:
        // home" gives "Example_ home.url".
        Directory.CreateDirectory(dir);
        try
        {
            ((ShellUIHelper)helper).AddFavorite("http://www.example.com/a?b=1", "Example: home");
            // frmMain's GetUrlFromFile takes the address from the line starting with URL=.
            Assert.Contains("URL=http://www.example.com/a?b=1", File.ReadAllLines(Path.Combine(dir, "Example_ home.url")));
        }
        finally
        {
            // Recursive delete also removes the .url file.
            Directory.Delete(dir, true);
        }
    }

    /// <summary>
    /// The cases expect the running version to be below 9.1 (the first line of the file) and not
    /// below 2.0.0. A missing file (null) counts as no update.
    /// </summary>
    [Theory]
    [InlineData("9.1\r\nrelease notes", true)]
    [InlineData("2.0.0", false)]
    [InlineData(null, false)]
    public void CheckUpdateComparesRunningVersionWithLocalFile(string content, bool newer)
    {
        string file = Path.Combine(Path.GetTempPath(), "version-" + Guid.NewGuid().ToString("N") + ".txt");
        // With null content the path is left absent.
        if (content != null) File.WriteAllText(file, content);
        try
        {
            // UpdateURL takes a plain local path here, not a web address.
            Assert.True(new iNotepad.Setting.AppConfig().SetValue("UpdateURL", file));
            using (var dialog = new frmAutoUpdate())
            {
                Assert.Equal(newer, dialog.CheckUpdate());
            }
        }
        finally
        {
            // Cleanup edits the executable's config directly, so later tests do not see a leftover
            // UpdateURL.
            Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            config.AppSettings.Settings.Remove("UpdateURL");
            config.Save();
            File.Delete(file);
        }
    }
}
