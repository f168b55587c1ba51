/*
 * Carries a bool for the settings navigation bar; the property name and sender stay null unless
 * the caller passes them.
 */
using Belrador.MVVM.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class SettingsNavBarEventArgs : GenericChangedEventArgs<bool>
    {
        public SettingsNavBarEventArgs()
            : base()
        {
        }

        public SettingsNavBarEventArgs(bool value, string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
        }
    }
}
