// Stand-in for Telerik Reporting's ReportProcessor (not served by the package registry here): renders each row of the
// report's data source as one text line of its detail text boxes' values: XLS as tab-separated text, PDF as those
// lines on PDF pages, any other format as comma-separated text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Telerik.Reporting.Processing
{
    public class ReportProcessor
    {
        private const int PDF_LINES_PER_PAGE = 70;
        private const int PDF_CHARS_PER_LINE = 220;

        public RenderingResult RenderReport(string format, InstanceReportSource reportSource, Hashtable deviceInfo)
        {
            var report = reportSource.ReportDocument;
            var data = report.DataSource is ObjectDataSource objectDataSource ? objectDataSource.Select() : report.DataSource;
            var rows = (data as IEnumerable ?? new[] { data }).Cast<object>().Where(row => row != null);
            var textBoxes = report.Items.SelectMany(section => section.Items).ToList();

            var separator = format == "XLS" ? "\t" : format == "PDF" ? "  " : ",";
            var lines = rows.Select(row => string.Join(separator, textBoxes.Select(textBox => Field(FieldValue(textBox.Value, row), separator)))).ToList();

            return new RenderingResult
            {
                DocumentName = report.DocumentName,
                Extension = format.ToLower(),
                DocumentBytes = format == "PDF" ? RenderPdf(lines) : Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, lines))
            };
        }

        private static string FieldValue(string expression, object row)
        {
            const string fieldsPrefix = "=Fields.";
            if (expression == null || !expression.StartsWith(fieldsPrefix))
                return expression;

            var property = row.GetType().GetProperty(expression.Substring(fieldsPrefix.Length));
            return Convert.ToString(property.GetValue(row), CultureInfo.CurrentCulture);
        }

        private static string Field(string text, string separator)
        {
            text = text ?? string.Empty;
            if (separator == "," && (text.Contains(",") || text.Contains("\"") || text.Contains("\n")))
                return "\"" + text.Replace("\"", "\"\"") + "\"";
            return text.Replace(separator, " ");
        }

        /// <summary>
        /// A PDF of landscape A4 pages in 6 pt Courier, long lines broken at PDF_CHARS_PER_LINE characters.
        /// </summary>
        private static byte[] RenderPdf(List<string> lines)
        {
            var printed = lines.SelectMany(line => Enumerable.Range(0, Math.Max(1, (line.Length + PDF_CHARS_PER_LINE - 1) / PDF_CHARS_PER_LINE))
                .Select(part => line.Substring(part * PDF_CHARS_PER_LINE, Math.Min(PDF_CHARS_PER_LINE, line.Length - part * PDF_CHARS_PER_LINE)))).ToList();
            var pages = Enumerable.Range(0, Math.Max(1, (printed.Count + PDF_LINES_PER_PAGE - 1) / PDF_LINES_PER_PAGE))
                .Select(page => printed.Skip(page * PDF_LINES_PER_PAGE).Take(PDF_LINES_PER_PAGE)).ToList();

            // Objects: 1 catalog, 2 page tree, 3 font, then a page and its content stream for each page.
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((page, index) => (4 + 2 * index) + " 0 R")) + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>"
            };
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 6 Tf 8 TL 20 575 Td\n");
                foreach (var line in page)
                    content.Append("(").Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 842 595] /Resources << /Font << /F1 3 0 R >> >> /Contents "
                    + (objects.Count + 2) + " 0 R >>");
                objects.Add("<< /Length " + Latin1.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
            }

            using (var stream = new MemoryStream())
            {
                var offsets = new List<long>();
                Write(stream, "%PDF-1.4\n");
                for (var index = 0; index < objects.Count; index++)
                {
                    offsets.Add(stream.Position);
                    Write(stream, (index + 1) + " 0 obj\n" + objects[index] + "\nendobj\n");
                }
                var xref = stream.Position;
                Write(stream, "xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n"
                    + string.Concat(offsets.Select(offset => offset.ToString("D10") + " 00000 n \n"))
                    + "trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                return stream.ToArray();
            }
        }

        private static readonly Encoding Latin1 = Encoding.GetEncoding(1252);

        private static void Write(Stream stream, string text)
        {
            var bytes = Latin1.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
