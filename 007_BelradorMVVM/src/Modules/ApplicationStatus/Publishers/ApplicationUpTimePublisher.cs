/*
 * Computes how long the application has been running from a start time fixed at construction, and
 * publishes it as an ApplicationUpTimeChangedEvent. Nothing here runs on a schedule, so the uptime
 * is published only when UpdateUpTime is called.
 */
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.Publishers
{
    public sealed class ApplicationUpTimePublisher :
        GenericPubBindableBase<ApplicationUpTimeChangedEvent,
                               ApplicationUpTimeChangedEventArgs,
                               TimeSpan>

    {
        #region Private Fields
        private DateTime _ApplicationStartTime;
        #endregion

        #region Constructor
        public ApplicationUpTimePublisher(EventAggregator eventAggregator, DateTime applicationStartTime) : base(eventAggregator)
        {
            _ApplicationStartTime = applicationStartTime;
        }
        #endregion


        #region Public Methods
        public void UpdateUpTime()
        {
            // Publishes on every call without comparing against an earlier value. For example, a
            // start of 10:00:00 and a current time of 10:01:30 give a TimeSpan of 00:01:30.
            TimeSpan value = DateTime.Now - _ApplicationStartTime;
            RaiseOnPropertyChanged(value);
        }
        #endregion
        #region Method
        #region Protected
        protected override ApplicationUpTimeChangedEventArgs CreateEventArgs(TimeSpan value, string propertyName = null,
                                                                             object sender = null)
        {
            return new ApplicationUpTimeChangedEventArgs(value, propertyName, sender);
        }
        #endregion
        #endregion
    }
}
