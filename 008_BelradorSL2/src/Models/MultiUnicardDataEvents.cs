/*
 * Merges the data events of several boards into one set of events and summaries. Add records each
 * board as unprocessed and subscribes to its DataProcessed. When every board has reported,
 * UpdateDataEvents raises the combined events, publishes per-board summaries through the
 * EventAggregator and clears the flags for the next cycle. IsDataProcessed and IsDataReceived are
 * true only when every board reports true. Publishing happens only after EnableDataEventBroadcasts
 * has been called, and Dispose nulls the board list, which makes the getters and publishers return
 * early.
 */
using Belrador.MVVM.Models;
using Belrador.MVVM.Models.Base;
using Belrador.SL2.Interfaces;
using Belrador.SLX.Events;
using Belrador.SLX.Events.Handlers;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DataReceivedEventArgs = Belrador.SLX.Events.DataReceivedEventArgs;
using DataReceivedEventHandler = Belrador.SLX.Events.Handlers.DataReceivedEventHandler;

namespace Belrador.SL2.Models
{
    internal class MultiUnicardDataEvents : EventAggregatorBase, IUnicardDataEvents, IRefreshable, IDisposable
    {
        #region - Fields -

        /// <summary>
        /// Defaults to false, so Refresh and UpdateDataEvents publish nothing until
        /// EnableDataEventBroadcasts is called.
        /// </summary>
        private bool _EnableBroadcasts;
        private DataProcessedEventHandler _DataProcessed;
        private DataReceivedEventHandler _DataReceived;
        private bool _Disposed;
        private List<IUnicardDataEvents> _Unicards = new List<IUnicardDataEvents>();
        /// <summary>
        /// Per-cycle record of which boards have raised DataProcessed; every value is reset to
        /// false after the combined events fire.
        /// </summary>
        private Dictionary<byte, bool> _UnicardsProcessedByBoardNumber = new Dictionary<byte, bool>();

        #endregion - Fields -

        #region - Ctor/Dtor -

        public MultiUnicardDataEvents(EventAggregator eventAggregator)
            : base(eventAggregator)
        { }

        #endregion - Ctor/Dtor -

        #region - Methods -

        /// <summary>
        /// A null board throws ArgumentNullException. A repeated BoardNumber makes the dictionary
        /// Add throw after the board has already been appended to _Unicards.
        /// </summary>
        public void Add(IUnicardDataEvents unicard)
        {
            if (unicard == null) throw new ArgumentNullException();
            _Unicards.Add(unicard);
            _UnicardsProcessedByBoardNumber.Add(unicard.BoardNumber, false);

            // Subscribe to the unicard data events.
            unicard.DataProcessed += Unicard_DataProcessed;
        }

        #endregion - Methods -

        #region - IUnicardDataEvents -

        byte IUnicardDataEvents.BoardNumber
        {
            // The aggregate reports the fixed value 255 instead of the number of one of its
            // boards.
            get { return 255; }
        }

        /// <summary>
        /// Routes to the internal event, so interface subscribers and internal subscribers share
        /// one delegate list.
        /// </summary>
        event DataProcessedEventHandler INotifyDataProcessed.DataProcessed
        {
            add {  this.DataProcessed += value; }
            remove { this.DataProcessed -= value; }
        }

        event DataReceivedEventHandler INotifyDataReceived.DataReceived
        {
            add { this.DataReceived += value; }
            remove { this.DataReceived -= value; }
        }

        /// <summary>
        /// On an empty board list, All yields true; after Dispose it yields false.
        /// </summary>
        public bool IsDataProcessed
        {
            get { return GetIsDataProcessed(); }
        }

        public bool IsDataReceived
        {
            get { return GetIsDataReceived(); }
        }

        #endregion IUnicardDataEvents -

        #region - INotifyDataComplete -

        /// <summary>
        /// Stores handlers in _DataProcessed, which RaiseDataProcessed invokes.
        /// </summary>
        internal event DataProcessedEventHandler DataProcessed
        {
            add { _DataProcessed = (DataProcessedEventHandler)Delegate.Combine(_DataProcessed, value); }
            remove { _DataProcessed = (DataProcessedEventHandler)Delegate.Remove(_DataProcessed, value); }
        }

        #endregion INotifyDataComplete -

        #region - INotifyDataReceived -

        internal event DataReceivedEventHandler DataReceived
        {
            add { _DataReceived = (DataReceivedEventHandler)Delegate.Combine(_DataReceived, value); }
            remove { _DataReceived = (DataReceivedEventHandler)Delegate.Remove(_DataReceived, value); }
        }

        #endregion INotifyDataReceived -

        #region - Public Methods -

        internal void EnableDataEventBroadcasts()
        {
            _EnableBroadcasts = true;
        }
        internal void DisableDataEventBroadcasts()
        {
            _EnableBroadcasts = false;
        }

        /// <summary>
        /// Publishes both summaries on demand without invoking local handlers; it does nothing
        /// while broadcasts are disabled.
        /// </summary>
        public void Refresh()
        {
            PublishDataProcessed();
            PublishDataReceived();
        }

        #endregion Public Methods -

        #region - Private Methods -

        private bool GetIsDataProcessed()
        {

            if (_Unicards == null) return false;
            if (_Unicards.All(q => q.IsDataProcessed)) return true;
            return false;
        }

        private bool GetIsDataReceived()
        {
            if (_Unicards == null) return false;
            if (_Unicards.All(q => q.IsDataReceived)) return true;
            return false;
        }

        /// <summary>
        /// Builds one entry per board, plus the overall flag. For example, with board 1 processed
        /// and board 2 not, it publishes overall false with entries (true, 1) and (false, 2).
        /// </summary>
        private void PublishDataProcessed()
        {
            if (!_EnableBroadcasts) return;
            if (EventAggregator == null) return;

            // This could occur when disposing.
            if (_Unicards == null) return;

            var eventArgs = new List<DataProcessedEventArgs>();
            foreach (var unicard in _Unicards)
                eventArgs.Add(new DataProcessedEventArgs(unicard.IsDataProcessed, unicard.BoardNumber, "DataProcessed", "DataProcessed"));

            EventAggregator.GetEvent<MultiUnicardDataProcessedEvent>().Publish( 
                new MultiUnicardDataProcessedEventArgs(IsDataProcessed, eventArgs));
        }

        private void PublishDataReceived()
        {
            if (!_EnableBroadcasts) return;
            if (EventAggregator == null) return;

            // This could occur when disposing.
            if (_Unicards == null) return;

            var eventArgs = new List<DataReceivedEventArgs>();
            foreach (var unicard in _Unicards)
                eventArgs.Add(new DataReceivedEventArgs(unicard.IsDataReceived, unicard.BoardNumber, "DataReceived", "DataReceived"));

            EventAggregator.GetEvent<MultiUnicardDataReceivedEvent>().Publish(
                new MultiUnicardDataReceivedEventArgs(IsDataReceived, eventArgs));
        }

        /// <summary>
        /// Clears the flags of every registered board so the next cycle needs a fresh report from
        /// each one.
        /// </summary>
        private void ResetUnicardsProcessed()
        {
            if (_Unicards == null) return;
            foreach (var unicard in _Unicards)
            {
                if (_UnicardsProcessedByBoardNumber.ContainsKey(unicard.BoardNumber))
                    _UnicardsProcessedByBoardNumber[unicard.BoardNumber] = false;
            }
        }

        /// <summary>
        /// With boards 1 and 2, a report from board 1 gives {1: true, 2: false}, so nothing
        /// happens. The later report from board 2 makes every flag true, which triggers
        /// UpdateDataEvents and then a reset. A repeated report from the same board only sets its
        /// flag to true again.
        /// </summary>
        private void Unicard_DataProcessed(object sender, DateTime timeStamp)
        {
            var unicard = sender as IUnicardDataEvents;
            if (unicard == null) return;
            var isProcessed = false;
            _UnicardsProcessedByBoardNumber[unicard.BoardNumber] = true;
            if (_UnicardsProcessedByBoardNumber.Values.All(q => q)) isProcessed = true;
            if (isProcessed) UpdateDataEvents();
        }

        private void UnsubscribeFromDataEvents()
        {
            if (_Unicards == null) return;
            foreach (var unicard in _Unicards)
            {
                unicard.DataProcessed -= Unicard_DataProcessed;
            }
        }

        private void UpdateDataEvents()
        {
            // DataReceived handlers run only when every board reports received data, but the
            // summary below is published either way and carries the false flag.
            if (IsDataReceived)
                RaiseDataReceived();
            PublishDataReceived();

            RaiseDataProcessed();
            PublishDataProcessed();

            // Reset comes last so the events above see this cycle's state before the next cycle
            // starts counting.
            ResetUnicardsProcessed();
        }

        #endregion - Private Methods -

        #region - Events -

        private void RaiseDataProcessed()
        {
            if (_DataProcessed != null)
            {
                _DataProcessed(this, DateTime.Now);
                Debug.WriteLine(string.Format("{0} - MultiUnicard Data Processed Raised", DateTime.Now.ToString()));
            }
        }

        private void RaiseDataReceived()
        {
            if (_DataReceived != null)
            {
                _DataReceived(this, DateTime.Now);
                Debug.WriteLine(string.Format("{0} - MultiUnicard Data Received Raised", DateTime.Now.ToString()));
            }
        }

        #endregion - Events -

        #region - IDisposable -

        ~MultiUnicardDataEvents()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unsubscribing happens only on explicit Dispose. Nulling _Unicards and EventAggregator
        /// makes later getters return false and the publishers return early.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;

            if (disposing)
            {
                UnsubscribeFromDataEvents();
            }

            _Unicards = null;

            EventAggregator = null;
            _Disposed = true;
        }

        #endregion - IDisposable -
    }
}
