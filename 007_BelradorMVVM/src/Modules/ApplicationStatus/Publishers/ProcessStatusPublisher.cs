/*
 * Bundles three process-filtered publishers, for status text, error text and elapsed time, behind
 * the IProcessStatusPublisher interface. All three share one event aggregator and the same process
 * name and group, so every event they raise carries the same tags. Getters return each publisher's
 * last stored value. The Set and Clear methods forward to the matching publisher, which publishes
 * through its own event.
 */
using Belrador.MVVM.Process;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.Publishers
{
    public sealed class ProcessStatusPublisher : IProcessStatusPublisher
    {
        #region Private Fields
        private ElapsedPublisher _ElapsedPub;
        private ErrorPublisher _ErrorPub;
        private StatusPublisher _StatusPub;
        #endregion

        #region Public Properties
        public string ProcessName { get; private set; }
        public string ProcessGroup { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// With this constructor ProcessName and ProcessGroup stay null, and the inner publishers
        /// are created without a process name or group.
        /// </summary>
        public ProcessStatusPublisher(EventAggregator eventAggregator)
        {
            _StatusPub = new StatusPublisher(eventAggregator);
            _ErrorPub = new ErrorPublisher(eventAggregator);
            _ElapsedPub = new ElapsedPublisher(eventAggregator);
        }

        public ProcessStatusPublisher(EventAggregator eventAggregator, string processName, string processGroup)
        {
            ProcessName = processName;
            ProcessGroup = processGroup;

            _StatusPub = new StatusPublisher(eventAggregator, processName, processGroup);
            _ErrorPub = new ErrorPublisher(eventAggregator, processName, processGroup);
            _ElapsedPub = new ElapsedPublisher(eventAggregator, processName, processGroup);
        }
        #endregion

        #region Interface Implementation IProcessStatusPublisher
        public TimeSpan Elapsed
        {
            get { return _ElapsedPub.Value; }
        }

        public string Error
        {
            get { return _ErrorPub.Value; }
        }

        public string Status
        {
            get { return _StatusPub.Value; }
        }

        /// <summary>
        /// Clears in the order status, error, elapsed. Each clear publishes its own event, so
        /// subscribers receive three separate notifications.
        /// </summary>
        public void ClearAll()
        {
            ClearStatus();
            ClearError();
            ClearElapsed();
        }

        public void ClearElapsed()
        {
            _ElapsedPub.ClearValue();
        }

        public void ClearError()
        {
            _ErrorPub.ClearValue();
        }

        public void ClearStatus()
        {
            _StatusPub.ClearValue();
        }

        /// <summary>
        /// Returns false and publishes nothing when the value equals the current one.
        /// </summary>
        public bool SetElapsed(TimeSpan value)
        {
            return _ElapsedPub.SetValue(value);
        }

        public bool SetError(string value)
        {
            return _ErrorPub.SetValue(value);
        }

        public bool SetStatus(string value)
        {
            return _StatusPub.SetValue(value);
        }
        #endregion
    }
}
