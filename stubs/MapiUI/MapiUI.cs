// Stand-in for MapiUI, the Simple MAPI wrapper that handed a message to the mail program. There
// is no mail program here: the message is written as an .eml file (MIME, UTF-8) into the temp
// folder, named after the subject, and nothing else is opened.
using System;
using System.IO;
using System.Text;

namespace iNotepad.Common
{
    public class MapiUI
    {
        public string Subject;
        public string Body;
        /// <summary>
        /// Full name of a file to attach; empty for none.
        /// </summary>
        public string Attachment;

        public void uploadDocumentAsy()
        {
            string name = string.IsNullOrEmpty(Subject) ? "iNotepad" : Subject;
            foreach (char c in "\\/:*?\"<>|")
            {
                name = name.Replace(c, '_');
            }
            string boundary = "=_" + Guid.NewGuid().ToString("N");
            StringBuilder eml = new StringBuilder();
            eml.Append("Subject: =?utf-8?B?").Append(Base64(Encoding.UTF8.GetBytes(Subject ?? string.Empty), false)).Append("?=\r\n");
            eml.Append("Date: ").Append(DateTime.UtcNow.ToString("r")).Append("\r\n");
            eml.Append("MIME-Version: 1.0\r\n");
            eml.Append("Content-Type: multipart/mixed; boundary=\"").Append(boundary).Append("\"\r\n\r\n");
            eml.Append("--").Append(boundary).Append("\r\n");
            eml.Append("Content-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: base64\r\n\r\n");
            eml.Append(Base64(Encoding.UTF8.GetBytes(Body ?? string.Empty), true)).Append("\r\n");
            if (!string.IsNullOrEmpty(Attachment))
            {
                string filename = Path.GetFileName(Attachment);
                eml.Append("--").Append(boundary).Append("\r\n");
                eml.Append("Content-Type: application/octet-stream; name=\"").Append(filename).Append("\"\r\n");
                eml.Append("Content-Transfer-Encoding: base64\r\n");
                eml.Append("Content-Disposition: attachment; filename=\"").Append(filename).Append("\"\r\n\r\n");
                eml.Append(Base64(File.ReadAllBytes(Attachment), true)).Append("\r\n");
            }
            eml.Append("--").Append(boundary).Append("--\r\n");
            File.WriteAllText(Path.Combine(Path.GetTempPath(), name + ".eml"), eml.ToString(), new UTF8Encoding(false));
        }

        private static string Base64(byte[] data, bool lines)
        {
            return Convert.ToBase64String(data, lines ? Base64FormattingOptions.InsertLineBreaks : Base64FormattingOptions.None);
        }
    }
}
