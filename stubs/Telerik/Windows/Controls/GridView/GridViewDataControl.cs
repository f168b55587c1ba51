// Stand-in for Telerik's GridViewDataControl (not served by the package registry here): a WPF data grid that hands
// itself to each GridViewColumn added to it and shows its items as a DataItemCollection; its XAML content is its columns.
using System.Collections.Specialized;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls.GridView
{
    [ContentProperty("Columns")]
    public class GridViewDataControl : DataGrid
    {
        public GridViewDataControl()
        {
            Items = new DataItemCollection(base.Items);
            Columns.CollectionChanged += (sender, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (var column in e.NewItems)
                    {
                        if (column is GridViewColumn gridViewColumn)
                            gridViewColumn.DataControl = this;
                    }
                }
            };
        }

        public new DataItemCollection Items { get; }
    }
}
