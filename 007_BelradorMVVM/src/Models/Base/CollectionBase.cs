/*
 * Observable collection base that skips null and duplicate adds, lets WPF bindings follow changes
 * made on other threads, and re-raises each element's PropertyChanged as
 * CollectionItemPropertyChanged. The constructor registers _Lock with BindingOperations, so views
 * lock the same object that Add and Clear lock. CollectionChanged then attaches or detaches the
 * item handler as elements enter or leave. Elements must implement INotifyPropertyChanged, because
 * every handler casts them to it and the cast throws otherwise.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace Belrador.MVVM.Models.Base
{
    [Serializable]
    public abstract class CollectionBase<T> : ObservableCollection<T> where T : new()
    {
        private bool _Disposed;
        private object _Lock = new object();

        public CollectionBase()
        {
            CollectionChanged += CollectionBase_CollectionChanged;
            BindingOperations.EnableCollectionSynchronization(this, _Lock);
        }

        public event PropertyChangedEventHandler CollectionItemPropertyChanged;

        /// <summary>
        /// Add hides the base method rather than overriding it, so only calls through a
        /// CollectionBase&lt;T&gt; reference get the null, duplicate and lock handling. If the
        /// change notification is rejected with NotSupportedException, the add is retried on the UI
        /// dispatcher.
        /// </summary>
        public new void Add(T item)
        {
            if (item != null)
            {
                try
                {
                    lock (_Lock) { if (!this.Contains(item)) base.Add(item); }
                }
                catch (NotSupportedException)
                {
                    Application.Current.Dispatcher.Invoke(new Action(()=> {
                        lock (_Lock) { if (!this.Contains(item)) base.Add(item); }
                    }));
                }
            }
        }

        public new void Clear()
        {
            // Handlers are detached first because the Reset notification from Clear carries no
            // OldItems, so CollectionBase_CollectionChanged could not detach them afterwards.
            lock (_Lock) { UnsubscribeItemEvents(); }
            try
            {
                lock (_Lock) { base.Clear(); }
            }
            catch (NotSupportedException)
            {
                Application.Current.Dispatcher.Invoke(new Action(()=> {
                    lock (_Lock) { base.Clear(); }
                }));
            }
        }

        private void CollectionBase_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (Object item in e.OldItems)
                {
                    INotifyPropertyChanged notifyItem = (INotifyPropertyChanged)item;
                    notifyItem.PropertyChanged -= Item_PropertyChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (Object item in e.NewItems)
                {
                    INotifyPropertyChanged notifyItem = (INotifyPropertyChanged)item;
                    notifyItem.PropertyChanged += Item_PropertyChanged;
                }
            }
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyCollectionItemPropertyChanged(sender, e);
        }

        private void NotifyCollectionItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CollectionItemPropertyChanged != null) CollectionItemPropertyChanged(sender, e);
        }

        private void UnsubscribeItemEvents()
        {
            foreach(T item in this)
            {
                INotifyPropertyChanged notifyItem = (INotifyPropertyChanged)item;
                notifyItem.PropertyChanged -= Item_PropertyChanged;
            }
        }

        ~CollectionBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing path detaches the collection's own handler and the handler of every
        /// current item.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;

            if (disposing)
            {
                CollectionChanged -= CollectionBase_CollectionChanged;
                UnsubscribeItemEvents();
            }

            _Disposed = true;
        }
    }
}
