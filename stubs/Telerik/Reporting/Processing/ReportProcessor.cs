// Stand-in for Telerik Reporting's ReportProcessor (not served by the package registry here): renders each row of the
// report's data source as one text line of its detail text boxes' values: XLS as tab-separated text, any other
// format (PDF included) as comma-separated text.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Telerik.Reporting.Processing
{
    public class ReportProcessor
    {
        public RenderingResult RenderReport(string format, InstanceReportSource reportSource, Hashtable deviceInfo)
        {
            var report = reportSource.ReportDocument;
            var data = report.DataSource is ObjectDataSource objectDataSource ? objectDataSource.Select() : report.DataSource;
            var rows = (data as IEnumerable ?? new[] { data }).Cast<object>().Where(row => row != null);
            var textBoxes = report.Items.SelectMany(section => section.Items).ToList();

            var separator = format == "XLS" ? "\t" : ",";
            var lines = rows.Select(row => string.Join(separator, textBoxes.Select(textBox => Field(FieldValue(textBox.Value, row), separator)))).ToList();

            return new RenderingResult
            {
                DocumentName = report.DocumentName,
                Extension = format.ToLower(),
                DocumentBytes = Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, lines))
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
    }
}
