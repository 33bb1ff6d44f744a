// Stand-in for the zip library behind Zipper (used to zip a file before mailing it): hands on to
// System.IO.Compression; each file goes into the archive under its bare file name.
using System.Collections;
using System.IO;
using System.IO.Compression;

namespace iNotepad.Common
{
    public class Zipper
    {
        /// <summary>
        /// Full names of the files to put into the archive.
        /// </summary>
        public ArrayList FileNamesToZIP;

        /// <summary>
        /// Full name of the archive; an existing file is replaced.
        /// </summary>
        public string FileNameZipped;

        public void ZipFiles()
        {
            using (ZipArchive archive = new ZipArchive(new FileStream(FileNameZipped, FileMode.Create), ZipArchiveMode.Create))
            {
                foreach (string filename in FileNamesToZIP)
                {
                    using (Stream target = archive.CreateEntry(Path.GetFileName(filename)).Open())
                    using (Stream source = File.OpenRead(filename))
                    {
                        source.CopyTo(target);
                    }
                }
            }
        }
    }
}
