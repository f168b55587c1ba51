/*
 * Exposes only the board number of a component event argument.
 */
namespace Belrador.SLX.Events.Base
{
    public interface IComponentEventArgs<TValue>
    {
        byte BoardNumber { get; }
    }
}
