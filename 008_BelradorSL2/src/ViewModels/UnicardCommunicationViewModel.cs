/*
 * Shows one board's communication state. OnChangeCallBack, overridden from the base, receives
 * communication events. It copies the value into IsCommunicating only when the event's board
 * number equals the one given at construction, and SetProperty then notifies bindings.
 */
using Belrador.MVVM.ViewModels.Base;
using Belrador.SL2.Interfaces;
using Belrador.SLX.Events;
using Prism.Events;

namespace Belrador.SL2.ViewModels
{
    public class UnicardCommunicationViewModel : SubViewModelBase<UnicardCommunicationEvent, UnicardCommunicationEventArgs>, ICommunication
    {
        private readonly byte _BoardNumber;
        private bool _IsCommunicating;
        /// <summary>
        /// Passes no aggregator and keeps board number 0.
        /// </summary>
        public UnicardCommunicationViewModel() : base(null, true)
        {
            if (this.IsDesignTime)
                return;
            _BoardNumber = 0;
        }

        public UnicardCommunicationViewModel(EventAggregator eventAggregator, byte boardNumber) : base(eventAggregator, true)
        {
            if (this.IsDesignTime)
                return;
            _BoardNumber = boardNumber;
        }

        public bool IsCommunicating
        {
            get { return _IsCommunicating; }
            private set { SetProperty(ref _IsCommunicating, value); }
        }

        /// <summary>
        /// Events for other boards leave the flag unchanged; for example, a view model for board 3
        /// ignores an event from board 1.
        /// </summary>
        protected override void OnChangeCallBack(UnicardCommunicationEventArgs e)
        {
            if (e.BoardNumber == _BoardNumber)
                IsCommunicating = e.Value;
        }
    }
}
