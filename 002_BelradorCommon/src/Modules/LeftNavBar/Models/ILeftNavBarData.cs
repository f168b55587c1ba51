using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Belrador.Common.Modules.LeftNavBar.Models {
    public interface ILeftNavBarData {
        /// <summary>
        /// The ObservableCollection of LeftNavBarItems; all items are added to this collection.
        /// </summary>
        ObservableCollection<LeftNavBarItem> Collection { get; }
        /// <summary>
        /// An ICollectionView that can (and should always) be used for any sorting or filtering
        /// of the underlying bound Collection.
        /// </summary>
        ICollectionView CollectionView { get; }
    }
}
