/*
 * Contract for types that can produce a shallow copy of themselves as T.
 */
namespace Belrador.MVVM.Interfaces
{
    public interface IShallowCloneable<T>
    {
        T ShallowClone();
    }
}
