// Stand-in for Telerik Reporting's RenderingResult (not served by the package registry here): a rendered document.
namespace Telerik.Reporting.Processing
{
    public class RenderingResult
    {
        public string DocumentName { get; internal set; }

        public string Extension { get; internal set; }

        public byte[] DocumentBytes { get; internal set; }
    }
}
