/*
 * Holds the application start time and publishes it through the event aggregator as an
 * ApplicationStartChangedEvent whenever the stored value actually changes. The property setter
 * drives publication, and CreateEventArgs is the hook the generic base calls to build the event
 * payload.
 */
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.Publishers
{
    public sealed class ApplicationStartPublisher :
        GenericPubBindableBase<ApplicationStartChangedEvent,
                               ApplicationStartChangedEventArgs,
                               DateTime>
    {
        #region Private Fields
        private DateTime _ApplicationStart;
        #endregion

        #region Constructors
        public ApplicationStartPublisher(EventAggregator eventAggregator) : base(eventAggregator) { }
        #endregion

        #region Public Properties
        public DateTime ApplicationStart
        {
            get { return _ApplicationStart; }
            set
            {
                // SetProperty returns false when the new value equals the stored one, so assigning
                // the same DateTime twice publishes only once.
                if (SetProperty(ref _ApplicationStart, value)) RaiseOnPropertyChanged(value);
            }
        }
        #endregion

        #region Method
        #region Protected
        protected override ApplicationStartChangedEventArgs CreateEventArgs(DateTime value, string propertyName = null,
                                                                            object sender = null)
        {
            return new ApplicationStartChangedEventArgs(value, sender);
        }
        #endregion
        #endregion
    }
}
