/*
 * The filtered form of GenericPubBindableBase: every message it publishes carries the Filter given
 * to its constructor, so subscribers can pick out the messages meant for them.
 */
using Belrador.MVVM.Events;
using Prism.Events;
using System;
using System.Runtime.CompilerServices;

namespace Belrador.MVVM.Models.Base
{
    /// <summary>
    /// Every message carries the Filter stored at construction; the one-argument constructor leaves
    /// it at default(TFilter), so those messages carry null or zero.
    /// </summary>
    public abstract class GenericPubBindableBase<TEvent, TEventArgs, TValue, TFilter> : PubBindableBase<TEvent, TEventArgs>, IDisposable
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : GenericChangedEventArgs<TValue, TFilter>, IPropertyChangedEventArgs, new()
    {
        #region Constructors
        public GenericPubBindableBase(EventAggregator eventAggregator) : base(eventAggregator) { }

        public GenericPubBindableBase(EventAggregator eventAggregator, TFilter filter) : base(eventAggregator)
        {
            Filter = filter;
        }
        #endregion Constructors

        #region Properties
        protected TFilter Filter { get; private set; }
        #endregion Properties

        #region Methods
        protected void RaiseOnPropertyChanged(TValue value, [CallerMemberName] string propertyName = null, object sender = null)
        {
            RaiseEvent(CreateEventArgs(value, Filter, propertyName, sender));
        }

        protected virtual TEventArgs CreateEventArgs(TValue value, TFilter filter, [CallerMemberName] string propertyName = null, object sender = null)
        {
            // The arguments go in the order value, filter, propertyName, sender, so TEventArgs
            // needs a public constructor of that shape; if none matches, Activator throws
            // MissingMethodException when the event is raised, unless a subclass overrides this
            // method.
            return (TEventArgs)Activator.CreateInstance(typeof(TEventArgs), value, filter, propertyName, sender);
        }

        ~GenericPubBindableBase()
        {
            // The finalizer path passes false, yet the aggregator is still cleared below because
            // that step is not gated on disposing.
            Dispose(false);
        }

        private bool _Disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated calls to Dispose no-ops.
            if (_Disposed) return;

            SetEventAggregator(null);

            _Disposed = true;
        }
        #endregion Methods
    }
}
