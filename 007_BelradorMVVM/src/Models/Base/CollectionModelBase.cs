/*
 * Bindable base model that owns a typed item collection and the WPF default collection view for
 * it. The constructor builds the collection first and then takes its view, so the two start out in
 * step. Subclasses copy themselves through InternalShallowClone or InternalDeepClone, and Dispose
 * releases the collection.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Prism.Mvvm;

namespace Belrador.MVVM.Models.Base
{
    [Serializable]
    public abstract class CollectionModelBase<TCollection, TItem> : BindableBase
        where TCollection : CollectionBase<TItem>, new()
        where TItem : CollectionItemBase, new()
    {
        private TCollection _Collection;

        private ICollectionView _CollectionView;

        private bool _Disposed;

        public CollectionModelBase()
        {
            Collection = new TCollection();
            // GetDefaultView returns the view WPF shares for this collection instance, so sorting
            // or filtering it affects other direct bindings to the same collection.
            _CollectionView = CollectionViewSource.GetDefaultView(_Collection);
        }

        public TCollection Collection
        {
            get { return _Collection; }
            private set { SetProperty ( ref _Collection, value ); }
        }

        public ICollectionView CollectionView
        {
            get { return _CollectionView; }
        }

        protected CollectionModelBase<TCollection, TItem> InternalShallowClone()
        {
            // MemberwiseClone copies field references, so the clone shares this Collection and
            // CollectionView rather than getting its own.
            return ( CollectionModelBase<TCollection, TItem> ) MemberwiseClone();
        }

        protected CollectionModelBase<TCollection, TItem> InternalDeepClone()
        {
            // The runtime type needs a public parameterless constructor, and that constructor
            // gives the clone its own empty collection to fill.
            dynamic clone = Activator.CreateInstance ( GetType() );

            foreach (TItem item in new ReadOnlyObservableCollection<TItem>(Collection))
                clone.Collection.Add ( ( TItem ) item.ShallowClone() );

            return clone;
        }

        public void Dispose()
        {
            Dispose ( true );
            GC.SuppressFinalize ( this );
        }

        ~CollectionModelBase()
        {
            Dispose ( false );
        }

        protected virtual void Dispose ( bool disposing )
        {
            // Repeated calls stop here, so the collection is released only once.
            if ( _Disposed ) return;

            // The finalizer passes false, so on that path only the disposed flag is set.
            if ( disposing )
            {
                if ( _Collection != null )
                {
					_Collection.Dispose();
                    _Collection.Clear();
                    _Collection = null;
                }
            }

			_Disposed = true;
        }
    }
}
