// Stand-in for Telerik Reporting's Report (not served by the package registry here): a named document whose rows come
// from its DataSource.
namespace Telerik.Reporting
{
    public class Report
    {
        public string DocumentName { get; set; }

        public object DataSource { get; set; }
    }
}
