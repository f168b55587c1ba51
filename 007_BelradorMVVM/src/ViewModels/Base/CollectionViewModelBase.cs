using Belrador.MVVM.Models.Base;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Belrador.MVVM.ViewModels.Base
{
    // ReSharper disable once InconsistentNaming
    public abstract class CollectionViewModelBase<TModel, TCollection, TItem> : IOViewModelBase<TModel>
                                                                                where TModel : CollectionModelBase<TCollection, TItem>, new()
                                                                                where TCollection : CollectionBase<TItem>, new()
                                                                                where TItem : CollectionItemBase, new()
    {
        private TModel _Model;

        protected abstract void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e);
        protected abstract void OnCollectionItemPropertyChanged(object sender, PropertyChangedEventArgs e);
        protected abstract void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e);

        #region Constructor and Destructor

        public CollectionViewModelBase() : base(null, null, null, false) 
        {
            // In most cases, the item could still exist even though the coordinator has been destroyed
            // so we will make the assumtion the model is good and not call intialize to prevent the 
            // class from calling inialize overriden methods in the sub class.  This is more efficient
            // and prevents class from resetting when we navigate between coordinators.
            Model = new TModel(); 
        }

        #endregion

        #region Public Attributes and Properties

        public TCollection Collection => Model.Collection;
        public System.ComponentModel.ICollectionView CollectionView => Model.CollectionView;

        protected override TModel Model
        {
            get { return _Model; }
            set
            {
                // Clear up old stuff
                if (_Model != null) 
                {
                    if (_Model.Collection != null) 
                    {
                        _Model.Collection.CollectionChanged -= Collection_CollectionChanged;
                        _Model.Collection.CollectionItemPropertyChanged -= Collection_CollectionItemPropertyChanged;
                    }

                    _Model.PropertyChanged -= Model_PropertyChanged;
                    _Model.Dispose();
                    _Model = null;
                }

                // Asign new stuff
                _Model = value;

                // Subcribe to new stuff
                if (_Model != null) 
                {
                    if (_Model.Collection != null) 
                    {
                        _Model.Collection.CollectionItemPropertyChanged += Collection_CollectionItemPropertyChanged;
                        _Model.Collection.CollectionChanged += Collection_CollectionChanged;
                    }
                    _Model.PropertyChanged += Model_PropertyChanged;
                 }
            }
        }

        #endregion

        #region Events
        private void Collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnCollectionChanged(sender, e);
        }

        private void Collection_CollectionItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnCollectionItemPropertyChanged(sender, e);
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnModelPropertyChanged(sender, e);
        }
        #endregion
    }
}
