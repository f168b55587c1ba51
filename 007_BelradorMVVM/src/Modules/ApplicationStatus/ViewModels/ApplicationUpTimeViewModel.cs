/*
 * View model that turns each ApplicationUpTimeChangedEvent into display text for UpTime, using a
 * day, hour, minute and second format. The parameterless constructor has no aggregator and shows
 * zero uptime.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public class ApplicationUpTimeViewModel :
        SubViewModelBase<ApplicationUpTimeChangedEvent,
                         ApplicationUpTimeChangedEventArgs>
    {
        #region Private Fields
        private string _UpTime;
        #endregion

        #region Constructor
        public ApplicationUpTimeViewModel() : base(null)
        {
            TimeSpan value = TimeSpan.Zero;
            UpTime = value.ToString("dd\\.hh\\:mm\\:ss");
        }

        public ApplicationUpTimeViewModel(EventAggregator eventAggregator) : base(eventAggregator)
        {
        }
        #endregion

        #region Public Properties
        public string UpTime
        {
            get { return _UpTime; }
            private set { SetProperty(ref _UpTime, value); }
        }
        #endregion

        #region Method
        #region Protected
        protected override void OnChangeCallBack(ApplicationUpTimeChangedEventArgs e)
        {
            // Format example: 1 day, 2 hours, 3 minutes and 4 seconds becomes "01.02:03:04", and
            // TimeSpan.Zero gives "00.00:00:00".
            UpTime = e.Value.ToString("dd\\.hh\\:mm\\:ss");
        }
        #endregion
        #endregion
    }
}
