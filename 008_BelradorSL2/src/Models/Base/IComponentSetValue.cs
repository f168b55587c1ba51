/*
 * Adds a value setter reporting success as bool to the read-only component.
 */
namespace Belrador.SL2.Models.Base
{
    public interface IComponentSetValue<TValue> : IComponentValue<TValue>
    {
        bool SetValue(TValue value);
    }
}
