/*
 * Carries a bool for the top navigation bar; the property name and sender default to null rather
 * than being filled in.
 */
using Belrador.MVVM.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class TopNavBarEventArgs : GenericChangedEventArgs<bool>
    {
        public TopNavBarEventArgs() : base()
        {
        }

        public TopNavBarEventArgs(bool value, string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
        }
    }
}
