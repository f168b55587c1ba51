/*
 * Arguments that deliver an IProcessCommands object to the process named in Filter, optionally
 * scoped by a process group; the parameterless constructor leaves every value null.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events.Base;
using Belrador.MVVM.Process.Commands;

namespace Belrador.MVVM.Modules.CommandInjection.Events
{
    public class ProcessCommandsInjectionEventArgs : ProcessFilteredEventArgsBase<IProcessCommands>
    {
        #region Constructors
        public ProcessCommandsInjectionEventArgs() : base() { }
        public ProcessCommandsInjectionEventArgs(IProcessCommands processCommands, string processName, string processGroup = null, string propertyName = null, object sender = null)
           : base(processCommands, processName, processGroup, propertyName, sender) { }
        #endregion Constructors
    }
}
