/*
 * Publishes an IProcessCommands object as a ProcessCommandsInjectionEvent tagged with a process
 * name and an optional group. A ProcessCommandsInjectorSub filtering on the same tags adopts it.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Publishers.Base;
using Belrador.MVVM.Modules.CommandInjection.Events;
using Belrador.MVVM.Process.Commands;
using Prism.Events;

namespace Belrador.MVVM.Modules.CommandInjection.Models
{
    public sealed class ProcessCommandsInjector : ProcessFilteredPubBase<ProcessCommandsInjectionEvent,
                                                                         ProcessCommandsInjectionEventArgs,
                                                                         IProcessCommands>
    {
        #region Constructor
        /// <summary>
        /// Unlike CommandInjector there is no command name, so subscribers can tell injections
        /// apart only by process name and group.
        /// </summary>
        public ProcessCommandsInjector(EventAggregator eventAggregator, string processName, string processGroup = null)
            : base(eventAggregator, processName, processGroup) { }

        #endregion

        #region Method
        protected override ProcessCommandsInjectionEventArgs CreateEventArgs(IProcessCommands value, string filter,
                                                              string propertyName = null, object sender = null)
        {
            return new ProcessCommandsInjectionEventArgs(value, Filter, ProcessGroup, null, null);
        }
        #endregion
    }
}
