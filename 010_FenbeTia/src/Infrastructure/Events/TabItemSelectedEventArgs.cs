/*
 * Carries a bool for a tab item's selection; the property name and sender stay null unless the
 * caller passes them.
 */
using Belrador.MVVM.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class TabItemSelectedEventArgs : GenericChangedEventArgs<bool>
    {
        public TabItemSelectedEventArgs() : base()
        {
        }

        public TabItemSelectedEventArgs(bool value, string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
        }
    }
}
