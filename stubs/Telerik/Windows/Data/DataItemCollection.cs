// Stand-in for Telerik's DataItemCollection (not served by the package registry here): the items of a grid, with
// their positions, change notifications and refresh.
using System.Collections.Specialized;
using System.Windows.Controls;

namespace Telerik.Windows.Data
{
    public class DataItemCollection : INotifyCollectionChanged
    {
        private readonly ItemCollection _Items;

        internal DataItemCollection(ItemCollection items)
        {
            _Items = items;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add { ((INotifyCollectionChanged)_Items).CollectionChanged += value; }
            remove { ((INotifyCollectionChanged)_Items).CollectionChanged -= value; }
        }

        public int IndexOf(object item)
        {
            return _Items.IndexOf(item);
        }

        public void Refresh()
        {
            _Items.Refresh();
        }
    }
}
