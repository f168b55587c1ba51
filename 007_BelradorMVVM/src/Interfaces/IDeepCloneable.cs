/*
 * Contract for types that can produce a deep copy of themselves as T.
 */
namespace Belrador.MVVM.Interfaces
{
    public interface IDeepCloneable<T>
    {
        T DeepClone();
    }
}
