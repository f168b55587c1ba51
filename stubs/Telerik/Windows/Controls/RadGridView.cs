// Stand-in for Telerik's RadGridView (not served by the package registry here): WPF's own data grid.
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class RadGridView : GridViewDataControl
    {
    }
}
