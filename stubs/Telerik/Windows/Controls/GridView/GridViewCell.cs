// Stand-in for Telerik's GridViewCell (not served by the package registry here): the content host that a
// GridViewColumn fills for one row of the grid.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewCell : ContentControl
    {
    }
}
