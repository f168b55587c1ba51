using Belrador.MVVM.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events.Base
{
    /// <summary>
    /// A board component's changed value: the component's name as the property name, its board
    /// number, and its key as the sender.
    /// </summary>
    public abstract class ComponentEventArgs<TValue> : GenericChangedEventArgs<TValue>, IComponentEventArgs<TValue>
    {
        public ComponentEventArgs() : base() { }
        public ComponentEventArgs(TValue value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
            BoardNumber = boardNumber;
        }

        public byte BoardNumber { get; private set; }
    }
}
