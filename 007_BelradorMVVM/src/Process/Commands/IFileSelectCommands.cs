/*
 * Process commands extended with a command for selecting a file.
 */
using Belrador.MVVM.Commands;

namespace Belrador.MVVM.Process.Commands
{
    public interface IFileSelectCommands : IProcessCommands
    {
        BelradorCommand FileSelectCommand { get; }
    }
}
