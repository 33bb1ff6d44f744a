// Stand-in for Fireball's SourceCodePrintDocument (Fireball.Windows.Forms), written from
// iNotepad's calls: prints the document's text page by page, breaking rows wider than the page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Fireball.Syntax;

namespace Fireball.Windows.Forms
{
    public class SourceCodePrintDocument : PrintDocument
    {
        private readonly SyntaxDocument document;
        private Queue<string> pending;

        public SourceCodePrintDocument(SyntaxDocument Document)
        {
            document = Document;
            NormalFont = new Font("Courier New", 10f);
        }

        public Font NormalFont { get; set; }

        /// <summary>
        /// Font of the continued part of a broken row.
        /// </summary>
        public Font BreakFont { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            pending = new Queue<string>(document.Lines);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Font breakFont = BreakFont ?? NormalFont;
            RectangleF area = e.MarginBounds;
            float y = area.Top;
            StringFormat format = StringFormat.GenericTypographic;
            bool continued = false;
            while (pending.Count > 0)
            {
                Font font = continued ? breakFont : NormalFont;
                float height = font.GetHeight(e.Graphics);
                if (y + height > area.Bottom && y > area.Top) break;
                string line = pending.Peek().Replace("\t", "    ");
                int fits = line.Length;
                while (fits > 1 && e.Graphics.MeasureString(line.Substring(0, fits), font, PointF.Empty, format).Width > area.Width)
                    fits--;
                e.Graphics.DrawString(line.Substring(0, fits), font, Brushes.Black, area.Left, y, format);
                y += height;
                pending.Dequeue();
                continued = fits < line.Length;
                if (continued)
                {
                    // The rest of the row goes back to the front of the queue.
                    List<string> rest = new List<string>(pending);
                    rest.Insert(0, line.Substring(fits));
                    pending = new Queue<string>(rest);
                }
            }
            e.HasMorePages = pending.Count > 0;
        }
    }
}
