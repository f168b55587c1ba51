/*
 * Bindable bases for models that subscribe to the message bus. The generic form subscribes
 * OnChangeCallBack to TEvent on the thread that the ThreadOption names, either at construction or
 * later through SubscribeToEventAggregator, and unsubscribes on Dispose. Without an aggregator
 * nothing is subscribed.
 */
using Prism.Events;
using System;

namespace Belrador.MVVM.Models.Base
{
    public abstract class SubBindableBase : EventAggregatorBindableBase
    {
        public SubBindableBase(EventAggregator eventAggregator) : base(eventAggregator) { }
    }

    public abstract class SubBindableBase<TEvent, TEventArgs> : SubBindableBase, IDisposable
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : EventArgs, new()
    {
        #region Fields
        private SubscriptionToken _SubscriptionToken;
        private bool _Disposed;
        #endregion

        #region Constructors
        public SubBindableBase(EventAggregator eventAggregator, ThreadOption threadOption, bool isAutoSubscribe = true)
            : base(eventAggregator)
        {
            if (isAutoSubscribe) SubscribeToEventAggregator(threadOption);
        }
        #endregion

        #region Methods
        protected virtual void OnChangeCallBack(TEventArgs e) { }

        protected void SubscribeToEventAggregator(ThreadOption threadOption)
        {
            if (EventAggregator == null || _SubscriptionToken != null) return;

            _SubscriptionToken = EventAggregator.GetEvent<TEvent>().Subscribe(OnChangeCallBack, threadOption);
        }

        protected void UnsubscribeFromEventAggregator()
        {
            if (EventAggregator == null || _SubscriptionToken == null) return;

            EventAggregator.GetEvent<TEvent>().Unsubscribe(_SubscriptionToken);
            _SubscriptionToken = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;

            if (disposing) UnsubscribeFromEventAggregator();

            _Disposed = true;
        }
        #endregion
    }
}
