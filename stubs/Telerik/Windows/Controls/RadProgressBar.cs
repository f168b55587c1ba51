// Stand-in for Telerik's RadProgressBar (not served by the package registry here): WPF's own progress bar.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadProgressBar : ProgressBar
    {
    }
}
