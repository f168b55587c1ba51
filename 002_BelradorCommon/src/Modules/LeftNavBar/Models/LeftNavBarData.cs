/*
 * Holds the left nav bar items in an observable collection and exposes the default WPF collection
 * view over it. The view is created once in the constructor, so bindings to CollectionView follow
 * items added to or removed from Collection.
 */
using Prism.Mvvm;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;

namespace Belrador.Common.Modules.LeftNavBar.Models
{
    public class LeftNavBarData : BindableBase, ILeftNavBarData
    {
        #region Backing Fields

        private ObservableCollection<LeftNavBarItem> _Collection;
        private ICollectionView _CollectionView;

        #endregion Backing Fields

        #region Constructor

        public LeftNavBarData()
        {
            _Collection = new ObservableCollection<LeftNavBarItem>();
            // GetDefaultView returns the shared view for this collection, so a sort added to
            // CollectionView applies to every binding that uses that default view.
            _CollectionView = _CollectionView = CollectionViewSource.GetDefaultView(_Collection);
        }

        #endregion Constructor

        #region Accessor Methods

        public ObservableCollection<LeftNavBarItem> Collection
        {
            get
            {
                return _Collection;
            }
        }
        public ICollectionView CollectionView
        {
            get
            {
                return _CollectionView;
            }
        }

        #endregion Accessor Methods
    }
}
