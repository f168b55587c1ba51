/*
 * Contract for supplying the group name of a file view model.
 */
namespace Belrador.MVVM.Modules.FileCommands
{
    public interface IFileViewModelGroupNameProvider
    {
        string GetGroupName();
    }
}
