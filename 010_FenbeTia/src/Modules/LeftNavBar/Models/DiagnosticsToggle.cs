/*
 * Holds whether diagnostics is selected and publishes IsDiagnosticsSelectedChangedEvent with the
 * new value whenever it changes.
 */
using Belrador.MVVM.Models.Base;
using Prism.Events;
using FenbeTia.Infrastructure.Interfaces;
using FenbeTia.Infrastructure.Events;

namespace FenbeTia.Modules.LeftNavBar.Models
{
    public sealed class DiagnosticsToggle : GenericPubBindableBase<IsDiagnosticsSelectedChangedEvent, IsDiagnosticsSelectedChangedEventArgs, bool>, IDiagnosticsToggle
    {
        #region Members

        private bool _IsDiagnosticsSelected;

        #endregion

        #region Constructors

        internal DiagnosticsToggle(EventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }

        #endregion

        #region Properties

        public bool IsDiagnosticsSelected
        {
            get { return this._IsDiagnosticsSelected; }
            // Publishes only when SetProperty reports an actual change. Setting true twice raises
            // one event, and setting the current value raises none.
            set
            {
                var x = SetProperty(ref this._IsDiagnosticsSelected, value);

                if (x)
                    RaiseOnPropertyChanged(value);
            }
        }

        #endregion
    }
}
