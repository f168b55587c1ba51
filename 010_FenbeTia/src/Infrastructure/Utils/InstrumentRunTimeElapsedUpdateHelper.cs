/*
 * Throttles run-time updates. Update may be called as often as the caller likes, but
 * InstrumentRunTimeElapsedChangedEvent is published at most once per interval. The value sent is
 * the wall-clock time since the instrument start time given to the constructor, not the time since
 * this helper was created.
 */
using FenbeTia.Infrastructure.Events;
using Belrador.Common.Utils;
using Belrador.MVVM.Models.Base;
using Prism.Events;
using System;

namespace FenbeTia.Infrastructure.Utils
{
    internal sealed class InstrumentRunTimeElapsedUpdateHelper : EventAggregatorBindableBase
    {
        // Constants
        private const double UPDATE_INTERVAL_SECS = 1.0;

        // Variables
        private DateTime _InstrumentStartTime;

        /// <summary>
        /// Measures the time since the last publish. It is started in the constructor, so the first
        /// event comes at least one second after construction.
        /// </summary>
        private BelradorStopwatch _UpdateTimer = new BelradorStopwatch();

        // Constructors
        internal InstrumentRunTimeElapsedUpdateHelper(EventAggregator eventAggregator, DateTime instrumentStartTime)
            : base(eventAggregator)
        {
            this._InstrumentStartTime = instrumentStartTime;
            _UpdateTimer.Start();
        }

        // Methods
        internal void Update()
        {
            // For example, a call at 0.4 s returns at once. A call at 1.02 s publishes and
            // restarts the stopwatch, so the next publish can come no earlier than 2.02 s.
            if (this._UpdateTimer.Elapsed.TotalSeconds < UPDATE_INTERVAL_SECS) { return; }

            this.RaiseInstrumentRunTimeElapsedChanged();

            this._UpdateTimer.Restart();
        }

        #region Private Methods

        private TimeSpan GetElapsed()
        {
            // Uses DateTime.Now, so a change to the system clock shifts the reported elapsed time.
            return (DateTime.Now - this._InstrumentStartTime);
        }

        private void RaiseInstrumentRunTimeElapsedChanged()
        {
            // With no aggregator nothing is published, but Update still restarts the stopwatch.
            if (this.EventAggregator != null)
            {
                this.EventAggregator
                    .GetEvent<InstrumentRunTimeElapsedChangedEvent>()
                    .Publish(new InstrumentRunTimeElapsedChangedEventArgs(
                        GetElapsed(), "", null, null));
            }
        }
        #endregion
    }
}
