// Stand-in for Prism's pub/sub events (Prism is not served here): subscribers are really called, on the thread that their ThreadOption names.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    public class SubscriptionToken
    {
    }

    public abstract class EventBase
    {
        public SynchronizationContext SynchronizationContext { get; set; }
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        private class Subscription
        {
            public Action<TPayload> Action;
            public ThreadOption ThreadOption;
            public SubscriptionToken Token;
        }

        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        /// <summary>
        /// Prism holds this delegate weakly by default; here it stays referenced until it is
        /// unsubscribed.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return Subscribe(action, ThreadOption.PublisherThread);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            var subscription = new Subscription { Action = action, ThreadOption = threadOption, Token = new SubscriptionToken() };
            lock (_subscriptions)
                _subscriptions.Add(subscription);
            return subscription.Token;
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (_subscriptions)
                _subscriptions.RemoveAll(s => s.Action == subscriber);
        }

        public void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
                _subscriptions.RemoveAll(s => s.Token == token);
        }

        public void Publish(TPayload payload)
        {
            Subscription[] subscriptions;
            lock (_subscriptions)
                subscriptions = _subscriptions.ToArray();
            foreach (var subscription in subscriptions)
            {
                var action = subscription.Action;
                switch (subscription.ThreadOption)
                {
                    case ThreadOption.BackgroundThread:
                        Task.Run(() => action(payload));
                        break;
                    // The action runs inline when no context was captured or when the caller is
                    // already on it; Prism always posts, and rejects UI-thread subscriptions when
                    // there is no context.
                    case ThreadOption.UIThread when SynchronizationContext != null && SynchronizationContext.Current != SynchronizationContext:
                        SynchronizationContext.Post(_ => action(payload), null);
                        break;
                    default:
                        action(payload);
                        break;
                }
            }
        }
    }
}
