/*
 * Groups the process commands for sequence, bake-out and idle setpoints, plus a single command
 * that clears an error.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Process.Commands;

namespace FenbeTia.Modules.LeftNavBar.Models
{
    public interface IViewCommands
    {
        IProcessCommands SequenceCommands { get; }
        IProcessCommands BakeOutCommands { get; }
        IProcessCommands IdleSetpointsCommands { get; }
        BelradorCommand ClearErrorCommand { get; }
    }
}
