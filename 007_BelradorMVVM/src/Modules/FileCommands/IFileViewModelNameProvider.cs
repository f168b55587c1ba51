/*
 * Contract for supplying the name of a file view model.
 */
namespace Belrador.MVVM.Modules.FileCommands
{
    public interface IFileViewModelNameProvider
    {
        string GetViewModelName();
    }
}
