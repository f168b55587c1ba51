/*
 * Contract for file-backed models that can reset to defaults and shallow-clone themselves.
 */
using Belrador.MVVM.Interfaces;

namespace Belrador.MVVM.Models
{
    public interface IFileModel<T> : IShallowCloneable<T>
    {
        void SetDefaultValues();
    }
}
