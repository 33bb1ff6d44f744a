/*
 * Checks the application's shared services: language-dependent strings, image resources, settings
 * kept in the exe's config file, file hashes and the log. Language checks read strings in
 * throwaway application domains so each reading starts fresh, and every setting a test writes is
 * removed from the config file afterwards so later runs start from defaults.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlreRel;
using iNotepad;
using iNotepad.Common;
using iNotepad.Setting;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace iNotepad.Tests
{
    public class FoundationTests
    {
        /// <summary>Runs ResourceHelper in a fresh domain, so its static constructor reads the setting anew.</summary>
        public class ResourceProbe : MarshalByRefObject
        {
            /// <summary>
            /// A MarshalByRefObject is reached through a proxy, so this call runs inside the domain
            /// that made the probe and only the string comes back.
            /// </summary>
            public string GetString(string key) { return ResourceHelper.GetString(key); }
        }

        private static string StringInNewDomain(string key)
        {
            // Reusing the current setup gives the new domain the same base folder and config file,
            // so it sees the setting the test just wrote.
            AppDomain domain = AppDomain.CreateDomain("resources", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                ResourceProbe probe = (ResourceProbe)domain.CreateInstanceAndUnwrap(typeof(ResourceProbe).Assembly.FullName, typeof(ResourceProbe).FullName);
                return probe.GetString(key);
            }
            finally
            {
                // Unloading in finally drops the domain and its static state even when the probe
                // throws.
                AppDomain.Unload(domain);
            }
        }

        private static void RemoveSetting(string key)
        {
            // The config opened is the test host executable's; removing a key that isn't there
            // changes nothing.
            var config = System.Configuration.ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            config.AppSettings.Settings.Remove(key);
            config.Save(System.Configuration.ConfigurationSaveMode.Full);
        }

        [Fact]
        public void StringsFollowTheLanguageSettingAndImagesLoad()
        {
            RemoveSetting("UILanguage");
            // With no UILanguage setting the default-language text is expected.
            Assert.Equal("取消(&C)", StringInNewDomain("FCancel"));
            // SetValue reports success with true; only a domain made after it is expected to show
            // English.
            Assert.True(new AppConfig().SetValue("UILanguage", "English"));
            try
            {
                Assert.Equal("&Cancel", StringInNewDomain("FCancel"));
            }
            finally
            {
                // The setting is removed even when the check fails, so other tests see the default
                // language.
                RemoveSetting("UILanguage");
            }
            Assert.IsType<Bitmap>(ResourceHelper.LoadBitmap("Open"));
            Assert.IsType<Icon>(ResourceHelper.LoadIcon("App"));
        }

        [Fact]
        public void SettingsPersistForEachTypeAndAbsentKeysGiveTheDefault()
        {
            // A new key per run keeps the test clear of values left by an earlier run.
            string key = "FoundationTests" + Guid.NewGuid().ToString("N");
            AppConfig config = new AppConfig();
            try
            {
                // Absent keys hand back the fallback given, whatever its type.
                Assert.Equal("fallback", config.GetValue(key + "s", "fallback"));
                Assert.True(config.GetValue(key + "b", true));
                Assert.Equal(7, config.GetValue(key + "i", 7));
                Assert.Equal(1.5f, config.GetValue(key + "f", 1.5f));

                // Values are stored as text; the float goes through the current culture's
                // ToString, the form GetValue must parse back.
                Assert.True(config.SetValue(key + "s", "Courier New"));
                Assert.True(config.SetValue(key + "b", "False"));
                Assert.True(config.SetValue(key + "i", "12"));
                Assert.True(config.SetValue(key + "f", 10.25f.ToString()));
                Assert.True(config.SetValue(key + "x", "not a number"));

                // A second instance shows the values were saved, not just kept in the first one's
                // memory.
                AppConfig reread = new AppConfig();
                Assert.Equal("Courier New", reread.GetValue(key + "s", "fallback"));
                Assert.False(reread.GetValue(key + "b", true));
                Assert.Equal(12, reread.GetValue(key + "i", 7));
                Assert.Equal(10.25f, reread.GetValue(key + "f", 1.5f));
                // Text that doesn't parse as an int gives the default, 3.
                Assert.Equal(3, reread.GetValue(key + "x", 3));
            }
            finally
            {
                foreach (string suffix in new[] { "s", "b", "i", "f", "x" })
                {
                    RemoveSetting(key + suffix);
                }
            }
        }

        [Fact]
        public void HashesOfAFileAndOfAnUnreadableOne()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            try
            {
                // Both digests are uppercase hex with no separators, taken over the three bytes
                // "abc" written above.
                Assert.Equal("900150983CD24FB0D6963F7D28E17F72", DTHasher.GetMD5Hash(file));
                Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", DTHasher.GetSHA1Hash(file));
            }
            finally
            {
                File.Delete(file);
            }
            // Once the file is gone both hashes come back as empty strings rather than throwing.
            Assert.Equal("", DTHasher.GetMD5Hash(file));
            Assert.Equal("", DTHasher.GetSHA1Hash(file));
        }

        [Fact]
        public void WriteLogAppendsToTheLogBesideTheExe()
        {
            // The log sits next to the test host's executable, with the .log extension.
            string log = Path.ChangeExtension(Application.ExecutablePath, ".log");
            // The GUIDs make both lines unique, so text from earlier runs can't satisfy the check.
            string first = "first " + Guid.NewGuid();
            string second = "second " + Guid.NewGuid();
            LogManager.WriteLog(first);
            LogManager.WriteLog(second);
            string text = File.ReadAllText(log);
            // Finding the second line after the first shows entries are appended in call order.
            Assert.True(text.IndexOf(first) >= 0 && text.IndexOf(second) > text.IndexOf(first));
        }
    }
}
