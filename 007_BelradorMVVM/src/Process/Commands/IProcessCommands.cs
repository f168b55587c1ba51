/*
 * Contract exposing start, skip and stop commands together with a busy flag.
 */
using Belrador.MVVM.Commands;

namespace Belrador.MVVM.Process.Commands
{
    public interface IProcessCommands
    {
        BelradorCommand StartCommand { get; }
        BelradorCommand SkipCommand { get; }
        BelradorCommand StopCommand { get; }

        bool IsBusy { get; }
    }
}
