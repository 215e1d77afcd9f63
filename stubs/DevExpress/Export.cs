// Stands in for the DevExpress printing/export system (XtraGrid export and print preview), writing real .xls (NPOI), .pdf (PDFsharp) and .mht files.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        /// <summary>Captions, column widths and display texts of the visible columns of every shown row.</summary>
        void Table(out string[] head, out float[] widths, out List<string[]> rows)
        {
            List<GridColumn> cols = VisibleColumns();
            head = cols.Select(c => c.Caption ?? c.FieldName).ToArray();
            widths = cols.Select(c => (float)Math.Max(c.Width, 20)).ToArray();
            rows = new List<string[]>();
            foreach (object row in VisibleRows())
                rows.Add(cols.Select(c => c.DisplayText(Value(row, c))).ToArray());
        }

        /// <summary>Draws the header and as many rows from start as fit into area; returns the next row to draw.</summary>
        static int DrawTable(Action<string, RectangleF, bool> text, Action<float, float, float, float> line,
            RectangleF area, float rowHeight, string[] head, float[] widths, List<string[]> rows, int start)
        {
            float scale = area.Width / Math.Max(1f, widths.Sum());
            float y = area.Top;
            Action<string[], bool> drawRow = (cells, header) =>
            {
                float x = area.Left;
                line(area.Left, y, area.Right, y);
                for (int i = 0; i < cells.Length; i++)
                {
                    float w = widths[i] * scale;
                    line(x, y, x, y + rowHeight);
                    text(cells[i], new RectangleF(x + 2, y, w - 4, rowHeight), header);
                    x += w;
                }
                line(area.Right, y, area.Right, y + rowHeight);
                y += rowHeight;
                line(area.Left, y, area.Right, y);
            };
            drawRow(head, true);
            int next = start;
            while (next < rows.Count && y + rowHeight <= area.Bottom) drawRow(rows[next++], false);
            return next;
        }

        /// <summary>Writes the visible rows and columns as an Excel 97-2003 workbook.</summary>
        public void ExportToXls(string filePath)
        {
            var book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(string.IsNullOrEmpty(Name) ? "Sheet1" : Name);
            IFont bold = book.CreateFont();
            bold.IsBold = true;
            ICellStyle headStyle = book.CreateCellStyle();
            headStyle.SetFont(bold);
            IDataFormat formats = book.CreateDataFormat();
            ICellStyle dateStyle = book.CreateCellStyle();
            dateStyle.DataFormat = formats.GetFormat("dd.mm.yyyy");

            List<GridColumn> cols = VisibleColumns();
            IRow head = sheet.CreateRow(0);
            var styles = new ICellStyle[cols.Count];
            for (int i = 0; i < cols.Count; i++)
            {
                ICell cell = head.CreateCell(i);
                cell.SetCellValue(cols[i].Caption ?? cols[i].FieldName);
                cell.CellStyle = headStyle;
                sheet.SetColumnWidth(i, Math.Min(255, Math.Max(cols[i].Width, 20) / 6) * 256);
                if (cols[i].DisplayFormat.FormatType == FormatType.Numeric && cols[i].DisplayFormat.FormatString != "")
                {
                    styles[i] = book.CreateCellStyle();
                    styles[i].DataFormat = formats.GetFormat(cols[i].DisplayFormat.FormatString.Trim());
                }
            }
            int r = 1;
            foreach (object row in VisibleRows())
            {
                IRow xr = sheet.CreateRow(r++);
                for (int i = 0; i < cols.Count; i++)
                {
                    object v = Value(row, cols[i]);
                    ICell cell = xr.CreateCell(i);
                    if (cols[i].ColumnEdit == null && v is DateTime)
                    {
                        cell.SetCellValue((DateTime)v);
                        cell.CellStyle = dateStyle;
                    }
                    else if (cols[i].ColumnEdit == null && v != null && !(v is Enum) && Type.GetTypeCode(v.GetType()) >= TypeCode.SByte && Type.GetTypeCode(v.GetType()) <= TypeCode.Decimal)
                    {
                        cell.SetCellValue(Convert.ToDouble(v));
                        if (styles[i] != null) cell.CellStyle = styles[i];
                    }
                    else
                        cell.SetCellValue(cols[i].DisplayText(v));
                }
            }
            using (FileStream fs = File.Create(filePath)) book.Write(fs);
        }

        /// <summary>Reads a TrueType font from the system fonts (Arial on Windows, DejaVu Sans elsewhere) for PDFsharp.</summary>
        class FontResolver : IFontResolver
        {
            static readonly string[][] Candidates =
            {
                new[] { Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf"), "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf" },
                new[] { Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arialbd.ttf"), "/usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf" },
            };

            static string Find(int face) { return Candidates[face].FirstOrDefault(File.Exists); }

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                bool boldFile = isBold && Find(1) != null;
                return new FontResolverInfo(boldFile ? "1" : "0", isBold && !boldFile, isItalic);
            }

            public byte[] GetFont(string faceName)
            {
                string path = Find(int.Parse(faceName));
                if (path == null) throw new FileNotFoundException("No TrueType font for the PDF export: " + string.Join(", ", Candidates[0]));
                return File.ReadAllBytes(path);
            }
        }

        static readonly object fontLock = new object();

        /// <summary>Writes the visible rows and columns as a table on landscape A4 PDF pages.</summary>
        public void ExportToPdf(string filePath)
        {
            lock (fontLock)
                if (!(GlobalFontSettings.FontResolver is FontResolver)) GlobalFontSettings.FontResolver = new FontResolver();
            Table(out string[] head, out float[] widths, out List<string[]> rows);
            var font = new XFont("Sans", 8);
            var bold = new XFont("Sans", 8, XFontStyleEx.Bold);
            var pen = new XPen(XColors.Gray, 0.5);
            using (var doc = new PdfDocument())
            {
                int next = 0;
                do
                {
                    PdfPage page = doc.AddPage();
                    page.Size = PdfSharp.PageSize.A4;
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    using (XGraphics g = XGraphics.FromPdfPage(page))
                    {
                        var area = new RectangleF(30, 30, (float)page.Width.Point - 60, (float)page.Height.Point - 60);
                        next = DrawTable((t, rc, h) =>
                        {
                            g.Save();
                            g.IntersectClip(new XRect(rc.X, rc.Y, rc.Width, rc.Height));
                            g.DrawString(t, h ? bold : font, XBrushes.Black, new XRect(rc.X, rc.Y, rc.Width, rc.Height), XStringFormats.CenterLeft);
                            g.Restore();
                        }, (x1, y1, x2, y2) => g.DrawLine(pen, x1, y1, x2, y2), area, 14, head, widths, rows, next);
                    }
                } while (next < rows.Count);
                doc.Save(filePath);
            }
        }

        /// <summary>Writes the visible rows and columns as an HTML table inside a MIME HTML (multipart/related) file.</summary>
        public void ExportToMht(string filePath, string htmlCharSet)
        {
            Encoding enc = Encoding.GetEncoding(htmlCharSet);
            Table(out string[] head, out float[] widths, out List<string[]> rows);
            var html = new StringBuilder();
            html.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + htmlCharSet + "\">");
            html.Append("<style>table{border-collapse:collapse}th,td{border:1px solid #999;padding:2px 4px;font:9pt sans-serif}</style></head><body><table>\r\n<tr>");
            foreach (string h in head) html.Append("<th>" + WebUtility.HtmlEncode(h) + "</th>");
            html.Append("</tr>\r\n");
            foreach (string[] row in rows)
                html.Append("<tr>" + string.Concat(row.Select(c => "<td>" + WebUtility.HtmlEncode(c) + "</td>")) + "</tr>\r\n");
            html.Append("</table></body></html>");

            string boundary = "----=_NextPart_" + Guid.NewGuid().ToString("N");
            var mht = new StringBuilder();
            mht.Append("MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"" + boundary + "\"; type=\"text/html\"\r\n\r\n");
            mht.Append("--" + boundary + "\r\nContent-Type: text/html; charset=\"" + htmlCharSet + "\"\r\nContent-Transfer-Encoding: base64\r\n");
            mht.Append("Content-Location: file:///" + Path.GetFileNameWithoutExtension(filePath) + ".htm\r\n\r\n");
            mht.Append(Convert.ToBase64String(enc.GetBytes(html.ToString()), Base64FormattingOptions.InsertLineBreaks));
            mht.Append("\r\n\r\n--" + boundary + "--\r\n");
            File.WriteAllText(filePath, mht.ToString(), Encoding.ASCII);
        }

        /// <summary>Shows the visible rows and columns, page by page, in a print preview window.</summary>
        public void ShowPrintPreview()
        {
            Table(out string[] head, out float[] widths, out List<string[]> rows);
            using (var doc = new PrintDocument { DocumentName = Name })
            using (var font = new Font(System.Drawing.FontFamily.GenericSansSerif, 8))
            using (var bold = new Font(font, FontStyle.Bold))
            using (var format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            using (var dialog = new PrintPreviewDialog { Document = doc, Width = 1000, Height = 700 })
            {
                doc.DefaultPageSettings.Landscape = true;
                int next = 0;
                doc.BeginPrint += (s, e) => next = 0;
                doc.PrintPage += (s, e) =>
                {
                    Graphics g = e.Graphics;
                    // Mono's preview draws a landscape page on a portrait sheet: keep the table on the sheet.
                    RectangleF sheet = g.VisibleClipBounds;
                    sheet.Inflate(-e.MarginBounds.Left, -e.MarginBounds.Top);
                    RectangleF area = RectangleF.Intersect(e.MarginBounds, sheet);
                    next = DrawTable((t, rc, h) => g.DrawString(t, h ? bold : font, Brushes.Black, rc, format),
                        (x1, y1, x2, y2) => g.DrawLine(Pens.Gray, x1, y1, x2, y2), area, font.GetHeight(g) + 4, head, widths, rows, next);
                    e.HasMorePages = next < rows.Count;
                };
                // This stub opens the plain WinForms PrintPreviewDialog; the DevExpress
                // ShowPrintPreview opens its own preview form with a toolbar for printing, page
                // setup and export.
                dialog.ShowDialog();
            }
        }
    }
}
