// Stand-in for the PDF writer add-in (iNotepad.Addin.PdfWriter), written from its one call
// (new PdfWriter().Write(textFile, pdfFile)). PDFsharp 6.2.4 needs font files and a font resolver
// under Mono, so this writes a plain PDF itself: the text's lines on A4 pages in the standard CJK
// font STSong-Light (no font embedded), long lines broken at the right margin.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace iNotepad.Addin
{
    public class PdfWriter
    {
        private const int PageWidth = 595, PageHeight = 842, Margin = 50, FontSize = 10, Leading = 13;

        public void Write(string TextFilename, string PdfFilename)
        {
            List<string> lines = new List<string>();
            foreach (string line in ReadText(TextFilename).Replace("\r\n", "\n").Split('\n'))
                Wrap(line.Replace("\t", "    "), lines);
            int perPage = (PageHeight - 2 * Margin) / Leading;
            List<string> objects = new List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add(null); // the page tree, filled in when the pages are known
            objects.Add("<< /Type /Font /Subtype /Type0 /BaseFont /STSong-Light /Encoding /UniGB-UTF16-H /DescendantFonts [4 0 R] >>");
            objects.Add("<< /Type /Font /Subtype /CIDFontType0 /BaseFont /STSong-Light /CIDSystemInfo << /Registry (Adobe) /Ordering (GB1) /Supplement 2 >> /FontDescriptor 5 0 R /DW 1000 /W [1 95 500] >>");
            objects.Add("<< /Type /FontDescriptor /FontName /STSong-Light /Flags 6 /FontBBox [-25 -254 1000 880] /ItalicAngle 0 /Ascent 880 /Descent -120 /CapHeight 880 /StemV 93 >>");
            List<string> kids = new List<string>();
            for (int first = 0; first < lines.Count; first += perPage)
            {
                StringBuilder content = new StringBuilder();
                content.AppendFormat("BT /F1 {0} Tf {1} TL {2} {3} Td\n", FontSize, Leading, Margin, PageHeight - Margin - FontSize);
                for (int i = first; i < Math.Min(first + perPage, lines.Count); i++)
                {
                    content.Append('<');
                    foreach (char c in lines[i])
                        content.Append(((int)c).ToString("X4"));
                    content.Append("> Tj T*\n");
                }
                content.Append("ET");
                kids.Add(string.Format("{0} 0 R", objects.Count + 1));
                objects.Add(string.Format("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>", PageWidth, PageHeight, objects.Count + 2));
                objects.Add(string.Format("<< /Length {0} >>\nstream\n{1}\nendstream", content.Length, content));
            }
            objects[1] = string.Format("<< /Type /Pages /Kids [{0}] /Count {1} >>", string.Join(" ", kids.ToArray()), kids.Count);

            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.AppendFormat("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]);
            }
            int xref = pdf.Length;
            pdf.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", objects.Count + 1);
            foreach (int offset in offsets)
                pdf.AppendFormat("{0:D10} 00000 n \n", offset);
            pdf.AppendFormat("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objects.Count + 1, xref);
            File.WriteAllText(PdfFilename, pdf.ToString(), Encoding.ASCII);
        }

        /// <summary>
        /// Breaks a line where it passes the right margin: Latin letters are half as wide as others.
        /// </summary>
        private static void Wrap(string line, List<string> lines)
        {
            int max = (PageWidth - 2 * Margin) * 2 / FontSize, width = 0, start = 0;
            for (int i = 0; i < line.Length; i++)
            {
                int w = (line[i] < 128) ? 1 : 2;
                if (width + w > max)
                {
                    lines.Add(line.Substring(start, i - start));
                    start = i;
                    width = 0;
                }
                width += w;
            }
            lines.Add(line.Substring(start));
        }

        /// <summary>
        /// A byte order mark decides; else UTF-8 when the bytes are UTF-8, else the system code
        /// page (GB2312 where that is UTF-8).
        /// </summary>
        private static string ReadText(string Filename)
        {
            byte[] bytes = File.ReadAllBytes(Filename);
            using (StreamReader reader = new StreamReader(new MemoryStream(bytes), new UTF8Encoding(false, true), true))
            {
                try
                {
                    return reader.ReadToEnd();
                }
                catch (DecoderFallbackException)
                {
                    return (Encoding.Default.CodePage != 65001 ? Encoding.Default : Encoding.GetEncoding(936)).GetString(bytes);
                }
            }
        }
    }
}
