/*
 * Publishes a single BelradorCommand as a CommandInjectionEvent, tagged with a command name plus
 * an optional process name and group, so that a matching CommandInjectorSub can pick it up.
 * FileCommandsInjector creates one injector per command, sets its value once and disposes it.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Modules.ApplicationStatus.Publishers.Base;
using Belrador.MVVM.Modules.CommandInjection.Events;
using Prism.Events;

namespace Belrador.MVVM.Modules.CommandInjection.Models
{
    public sealed class CommandInjector : ProcessFilteredPubBase<CommandInjectionEvent,
                                                            CommandInjectionEventArgs,
                                                            BelradorCommand>
    {
        #region Private Fields
        private string _CommandName;
        #endregion
        #region Constructor
        public CommandInjector(EventAggregator eventAggregator, string commandName,
                               string processName = null, string processGroup = null) : base(eventAggregator,
                                                                                             processName, processGroup)
        {
            _CommandName = commandName;
        }
        #endregion

        #region Method
        protected override CommandInjectionEventArgs CreateEventArgs(BelradorCommand value, string filter,
                                                              string propertyName = null, object sender = null)
        {
            // The command name travels in every event so that subscribers configured with
            // useCommandName can tell apart several commands for the same process. The last two
            // arguments are passed as null.
            return new CommandInjectionEventArgs(value, Filter, ProcessGroup, _CommandName, null, null);
        }
        #endregion
    }
}
