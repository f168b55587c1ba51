/*
 * Tracks the communication state of several boards and reports it as one combined flag. Each board
 * registered through Add gets an entry that starts as not communicating, plus its own subscription
 * to the per-board communication event. OnCallBack stores the value a board reports, then Publish
 * sends the combined flag with every board's state on the multi-board event. IsCommunicating and
 * Publish share one rule: a single silent board makes the whole result false.
 */
using Belrador.MVVM.Models;
using Belrador.MVVM.Models.Base;
using Belrador.SL2.Interfaces;
using Belrador.SLX.Events;
using Prism.Events;
using System.Collections.Generic;
using System.Linq;

namespace Belrador.SL2.Models
{
    internal class MultiUnicardCommunication: EventAggregatorBase, ICommunication, IRefreshable
    {
        private List<Item> _Items;

        public MultiUnicardCommunication(EventAggregator eventAggregator): base(eventAggregator)
        {
            _Items = new List<Item>();
        }

        public bool IsCommunicating
        {
            get { return GetIsCommunicating(); }
        }

        /// <summary>
        /// Does nothing when there is no event aggregator, so with none the list stays empty and
        /// IsCommunicating reads true.
        /// </summary>
        public void Add(byte boardNumber)
        {
            if (EventAggregator == null)
                return;
            
            var item = new Item();
            item.Token = EventAggregator.GetEvent<UnicardCommunicationEvent>().Subscribe(OnCallBack);
            item.BoardNumber = boardNumber;
            item.Value = false;
            _Items.Add(item);
        }

        /// <summary>
        /// True only if no entry holds false. With no boards added the loop never runs and the
        /// result is true.
        /// </summary>
        private bool GetIsCommunicating()
        {
            foreach (var item in  _Items)
                if (item.Value == false)
                    return false;
            return true;
        }

        /// <summary>
        /// Board numbers must be unique, because SingleOrDefault throws if two entries match.
        /// Events for unregistered boards are ignored and nothing is published.
        /// </summary>
        private void OnCallBack(UnicardCommunicationEventArgs obj)
        {
            var item = _Items.SingleOrDefault(q => q.BoardNumber == obj.BoardNumber);
            if (item != null)
            {
                item.Value = obj.Value;
                Publish();
            }
        }

        private void Publish()
        {
            if (EventAggregator == null)
                return;
            bool _IsCommunicating = true;

            List<UnicardCommunicationEventArgs> _Args = new List<UnicardCommunicationEventArgs>();
            foreach (var item in  _Items)
            {
                if (item.Value == false)
                    _IsCommunicating = false;
                _Args.Add(new UnicardCommunicationEventArgs(item.Value, item.BoardNumber, nameof(IsCommunicating), nameof(IsCommunicating)));
            }

            EventAggregator.GetEvent<MultiUnicardCommunicationEvent>().Publish(new MultiUnicardCommunicationEventArgs(_IsCommunicating, _Args));
        }

        public void Refresh()
        {
            Publish();
        }

        private class Item
        {
            public byte BoardNumber
            {
                get;
                set;
            }

            public SubscriptionToken Token
            {
                get;
                set;
            }

            public bool Value
            {
                get;
                set;
            }
        }
    }
}
