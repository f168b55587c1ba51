/*
 * Read-only component exposing a typed current value alongside its inherited name.
 */
namespace Belrador.SL2.Models.Base
{
    public interface IComponentValue<TValue> : IComponentBase
    {
        TValue Value { get; }
    }
}
