/*
 * Contract exposing load and save commands, each also in a form for the default file.
 */
using Belrador.MVVM.Commands;

namespace Belrador.MVVM.ViewModels.Base
{
    public interface IFileHandlerCommands
    {
        BelradorCommand LoadCommand { get; }
        BelradorCommand LoadDefaultCommand { get; }
        BelradorCommand SaveCommand { get; }
        BelradorCommand SaveDefaultCommand { get; }
    }
}
