/*
 * Carries the chosen default ExtensionTypes value, with the calling member's name filled in when
 * no property name is given. There is no parameterless constructor.
 */
using System.Runtime.CompilerServices;
using Belrador.MVVM.Events;
using FenbeTia.Infrastructure.Enums;

namespace FenbeTia.Infrastructure.Events
{
    public class DefaultExtensionEventArgs : GenericChangedEventArgs<ExtensionTypes>
    {
        public DefaultExtensionEventArgs(ExtensionTypes value, [CallerMemberName] string propertyName = null, object sender = null)
            :base(value, propertyName, sender)
        {
            
        }
    }

}
