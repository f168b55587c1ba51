/*
 * Contract for view models that load from a path and save to the selected path, each returning a
 * bool.
 */
namespace Belrador.MVVM.ViewModels.Base
{
    public interface IFileViewModelBase
    {
        bool LoadFromPath(string path);
        bool SaveToSelectedFilePath();
    }
}
