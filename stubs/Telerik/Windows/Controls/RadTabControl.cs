// Stand-in for Telerik's RadTabControl and RadTabItem (not served by the package registry here): WPF's own tab control.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadTabControl : TabControl
    {
    }

    public class RadTabItem : TabItem
    {
    }
}
