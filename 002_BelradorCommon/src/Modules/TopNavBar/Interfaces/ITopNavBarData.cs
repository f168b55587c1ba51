using System.Collections.ObjectModel;
using System.ComponentModel;
using Belrador.Common.Modules.TopNavBar.Models;

namespace Belrador.Common.Modules.TopNavBar.Interfaces {
    public interface ITopNavBarData {
        /// <summary>
        /// The ObservableCollection of TopNavBarItems; all items are added to this collection.
        /// </summary>
        ObservableCollection<TopNavBarItem> Collection { get; }
        /// <summary>
        /// An ICollectionView that can (and should always) be used for any sorting or filtering
        /// of the underlying bound Collection.
        /// </summary>
        ICollectionView CollectionView { get; }
    }
}
