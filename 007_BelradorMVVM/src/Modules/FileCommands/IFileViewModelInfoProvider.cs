/*
 * Joins the name and group name provider contracts for file view models.
 */
namespace Belrador.MVVM.Modules.FileCommands
{
    public interface IFileViewModelInfoProvider : IFileViewModelNameProvider, IFileViewModelGroupNameProvider
    {
    }
}
