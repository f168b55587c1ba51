/*
 * Carries the new E7650LXMethod value. There is no parameterless constructor, and the property
 * name stays null unless passed.
 */
using Belrador.MVVM.Events;
using FenbeTia.Infrastructure.Enums;

namespace FenbeTia.Infrastructure.Events
{
    public class MethodChangedEventArgs : GenericChangedEventArgs<E7650LXMethod>
    {
        public MethodChangedEventArgs(E7650LXMethod value, string propertyName = null, object sender = null)
            :base(value, propertyName, sender)
        {
            
        }
    }

}
