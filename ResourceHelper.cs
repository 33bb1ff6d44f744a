/*
 * Loads bitmaps, icons, localized strings and streams from embedded resource sets, picking one UI
 * culture from the "UILanguage" setting. The static constructor creates both resource managers and
 * sets Language before any member runs, so every lookup uses the same culture.
 */
using System;
using System.Text;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.IO;
using iNotepad.Setting;

namespace iNotepad
{
    public class ResourceHelper
    {
        private static ResourceManager ImageManager;
        private static ResourceManager StringManager;
        public static CultureInfo Language;

        static ResourceHelper()
        {
            ImageManager = new ResourceManager("iNotepad.Resource.Images", typeof(iNotepad.Resource.Images).Assembly);
            StringManager = new ResourceManager("iNotepad.Resource.Strings", typeof(iNotepad.Resource.Strings).Assembly);

            AppConfig setting = new AppConfig();
            string lang = setting.GetValue("UILanguage", "Chinese").Trim().ToLower();
            // Trimmed and lowercased, so " English " matches; any other value, including the
            // default "Chinese", selects zh-CHS.
            switch (lang)
            {
                case "english":
                    Language = new CultureInfo("en-US");
                    break;
                case "chinese":
                default:
                    Language = new CultureInfo("zh-CHS");
                    break;
            }

            string version = string.Format("{0} {1}", Application.ProductName, Application.ProductVersion);
            // This runs after the managers and Language are set, which GetString below needs; a
            // mismatch shows the error and calls Application.Exit.
            if (!version.StartsWith("iNotepad 2.") && !version.StartsWith("iNotepad.Update"))
            {
                string text = GetString("SErrorProductVersion");
                MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        public static Bitmap LoadBitmap(string name)
        {
            return (Bitmap)ImageManager.GetObject(name);
        }

        public static Icon LoadIcon(string name)
        {
            return (Icon)ImageManager.GetObject(name);
        }

        public static string GetString(string name)
        {
            // The culture is applied to the calling thread on each call, and it stays set on that
            // thread afterwards.
            Thread.CurrentThread.CurrentUICulture = ResourceHelper.Language;
            string strValue = StringManager.GetString(name);
            if (!string.IsNullOrEmpty(strValue))
            {
                // Resource text stores line breaks and tabs as literal backslash escapes; this
                // turns them into real CRLF and tab characters.
                strValue = strValue.Replace("\\r\\n", "\r\n").Replace("\\t", "\t");
            }
            return strValue;
        }

        public static Stream GetStream(string name)
        {
            Thread.CurrentThread.CurrentUICulture = ResourceHelper.Language;
            // Gives null when the resource is not a Stream.
            return StringManager.GetObject(name) as Stream;
        }
    }
}
