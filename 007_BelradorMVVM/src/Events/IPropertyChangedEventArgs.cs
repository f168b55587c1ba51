/*
 * Contract for event arguments that expose only the changed property's name.
 */
namespace Belrador.MVVM.Events
{
    public interface IPropertyChangedEventArgs
    {
        string PropertyName { get; }
    }
}
