/*
 * Holds the nav bar items in an observable collection together with the default WPF collection
 * view over it. Callers add items to Collection while views bind to CollectionView, and sorting or
 * filtering on that view leaves the collection's own order unchanged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Belrador.Common.Modules.TopNavBar.Interfaces;
using Prism.Mvvm;

namespace Belrador.Common.Modules.TopNavBar.Models
{
    public class TopNavBarData : BindableBase, ITopNavBarData
    {
        #region Constructor

        public TopNavBarData()
        {
            _Collection = new ObservableCollection<TopNavBarItem>();
            _CollectionView = _CollectionView = CollectionViewSource.GetDefaultView(_Collection);
        }

        #endregion

        #region Properties

        public ObservableCollection<TopNavBarItem> Collection
        {
            get { return _Collection; }
        }
        private ObservableCollection<TopNavBarItem> _Collection;

        public ICollectionView CollectionView
        {
            get { return _CollectionView; }
        }
        private ICollectionView _CollectionView;

        #endregion
    }
}
