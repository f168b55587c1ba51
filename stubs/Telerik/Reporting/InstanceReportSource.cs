// Stand-in for Telerik Reporting's InstanceReportSource (not served by the package registry here): hands a report
// object to the report processor.
namespace Telerik.Reporting
{
    public class InstanceReportSource
    {
        public Report ReportDocument { get; set; }
    }
}
