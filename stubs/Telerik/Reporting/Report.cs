// Stand-in for Telerik Reporting's Report, DetailSection and TextBox (not served by the package registry here): a named
// document whose rows come from its DataSource and are shown by the text boxes of its detail sections.
using System.Collections.ObjectModel;

namespace Telerik.Reporting
{
    public class Report
    {
        public string DocumentName { get; set; }

        public object DataSource { get; set; }

        public Collection<DetailSection> Items { get; } = new Collection<DetailSection>();
    }

    public class DetailSection
    {
        public Collection<TextBox> Items { get; } = new Collection<TextBox>();
    }

    /// <summary>
    /// Value is either literal text or "=Fields.Name", the row's property Name.
    /// </summary>
    public class TextBox
    {
        public string Value { get; set; }
    }
}
