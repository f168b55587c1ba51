/*
 * Carries a double value together with whether the start button was pressed. The property name
 * defaults to the calling member's name, and the parameterless constructor leaves
 * IsStartButtonPressed false.
 */
using System.Runtime.CompilerServices;
using Belrador.MVVM.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class StartButtonEventArgs : GenericChangedEventArgs<double>
    {
        public StartButtonEventArgs():base()
        {
        }

        public StartButtonEventArgs(double value, bool isStartButtonPressed, [CallerMemberName] string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
            IsStartButtonPressed = isStartButtonPressed;
        }

        public bool IsStartButtonPressed { get; private set; }

    }
}
