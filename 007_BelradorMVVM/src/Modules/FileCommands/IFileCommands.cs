/*
 * Contract exposing four file commands: load and save, each also in a default form.
 */
using Belrador.MVVM.Commands;

namespace Belrador.MVVM.Modules.FileCommands
{
    public interface IFileCommands
    {
        BelradorCommand LoadDefaultCommand { get; }
        BelradorCommand LoadCommand { get; }
        BelradorCommand SaveDefaultCommand { get; }
        BelradorCommand SaveCommand { get; }
    }
}
