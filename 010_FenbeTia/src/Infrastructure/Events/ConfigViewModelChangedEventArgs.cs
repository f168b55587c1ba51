/*
 * Carries a changed configuration view-model value as a plain object. When no property name is
 * passed, the compiler fills in the calling member's name.
 */
using System.Runtime.CompilerServices;
using Belrador.MVVM.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class ConfigViewModelChangedEventArgs: GenericChangedEventArgs<object>
    {
        public ConfigViewModelChangedEventArgs() :base()
        {
        }

        public ConfigViewModelChangedEventArgs(object value, [CallerMemberName] string propertyName = null, object sender = null)
            :base( value,  propertyName, sender)
        {
        }

    }
}
