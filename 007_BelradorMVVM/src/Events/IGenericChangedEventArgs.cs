/*
 * Event-argument contracts that add the sender and a typed value to PropertyName, plus a typed
 * filter in the two-parameter form.
 */
namespace Belrador.MVVM.Events
{
    public interface IGenericChangedEventArgs<TValue> : IPropertyChangedEventArgs
    {
        object Sender { get; }
        TValue Value { get; }
    }

    public interface IGenericChangedEventArgs<TValue, TFilter> : IPropertyChangedEventArgs
    {
        object Sender { get; }
        TValue Value { get; }
        TFilter Filter { get; }
    }
}
