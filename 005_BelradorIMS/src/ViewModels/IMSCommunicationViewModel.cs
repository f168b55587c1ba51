/*
 * View model that tracks one component's communication flag. It receives IMSCommunicationEventArgs
 * in OnChangeCallBack and copies the value only when the event's filter equals the one given at
 * construction.
 */
using Belrador.IMS.Events;
using Belrador.IMS.Interfaces;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.IMS.ViewModels {
    public sealed class IMSCommunicationViewModel : SubViewModelBase<IMSCommunicationEvent, IMSCommunicationEventArgs>, IIMSCommunication {
        string _Filter;
        bool _IsCommunicating;

        public IMSCommunicationViewModel(EventAggregator eventAggregator, string filter)
            : base(eventAggregator, true) {
            _Filter = filter;
        }

        public bool IsCommunicating {
            get {
                return _IsCommunicating;
            }
            private set {
                SetProperty(ref _IsCommunicating, value);
            }
        }

        protected override void OnChangeCallBack(IMSCommunicationEventArgs e) {
            // Events with a null or empty filter are ignored, even when this instance's own filter
            // is empty as well.
            if (string.IsNullOrEmpty(e.Filter) || e.Filter != _Filter) {
                return;
            }

            IsCommunicating = e.Value;
        }
    }
}
