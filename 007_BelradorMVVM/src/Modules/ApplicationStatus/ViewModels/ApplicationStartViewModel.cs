/*
 * View model that shows the application start time by listening for ApplicationStartChangedEvent
 * and copying each received value into StartTime. The parameterless constructor has no aggregator
 * and fills in the current time instead.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public class ApplicationStartViewModel :
        SubViewModelBase<ApplicationStartChangedEvent,
                         ApplicationStartChangedEventArgs>
    {
        #region Private Fields
        private DateTime _StartTime;
        #endregion

        #region Constructor
        public ApplicationStartViewModel() : base(null)
        {
            StartTime = DateTime.Now;
        }

        public ApplicationStartViewModel(EventAggregator eventAggregator) : base(eventAggregator)
        {
        }
        #endregion

        #region Public Properties
        public DateTime StartTime
        {
            // When running in the designer, the getter returns default(DateTime) regardless of the
            // stored value.
            get { return IsDesignTime ? default(DateTime) : _StartTime; }
            private set { SetProperty(ref _StartTime, value); }
        }
        #endregion

        #region Method
        #region Protected

        protected override void OnChangeCallBack(ApplicationStartChangedEventArgs e)
        {
            StartTime = e.Value;
        }
        #endregion
        #endregion
    }
}
