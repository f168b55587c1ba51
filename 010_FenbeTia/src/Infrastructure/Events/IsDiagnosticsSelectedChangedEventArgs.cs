/*
 * Carries a bool for the diagnostics selection; the property name and sender stay null unless the
 * caller passes them.
 */
using Belrador.MVVM.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class IsDiagnosticsSelectedChangedEventArgs : GenericChangedEventArgs<bool>
    {
        public IsDiagnosticsSelectedChangedEventArgs() :base()
        {
        }

        public IsDiagnosticsSelectedChangedEventArgs(bool value, string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
        }
    }
}
