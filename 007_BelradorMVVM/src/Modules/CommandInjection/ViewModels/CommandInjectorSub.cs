/*
 * Subscriber view model that receives a BelradorCommand from a CommandInjector and keeps the first
 * one that matches its filters. A match requires the command name, when that check is enabled,
 * plus the base's process name and group checks. After the first match, later events are ignored.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Modules.ApplicationStatus.ViewModels.Base;
using Belrador.MVVM.Modules.CommandInjection.Events;
using Prism.Events;
using System.Diagnostics;

namespace Belrador.MVVM.Modules.CommandInjection.ViewModels
{
    public sealed class CommandInjectorSub :
        ProcessFilteredViewModelBase<CommandInjectionEvent,
                                     CommandInjectionEventArgs>
    {
        #region Private Fields
        private BelradorCommand _Command;
        /// <summary>
        /// Set to true after the first accepted command and never reset.
        /// </summary>
        private bool _HasCommand;
        private string _CommandName;
        private bool _UseCommandName;
        #endregion

        #region Constructor
        public CommandInjectorSub() : base(null) { }
        public CommandInjectorSub(EventAggregator eventAggregator,string commandName, bool useCommandName,
                                  string processName = null, bool useProcessName = false,
                                  string processGroup = null, bool useProcessGroup = false)
                                  : base(eventAggregator, processName, useProcessName, processGroup, useProcessGroup)
        {
            _CommandName = commandName;
            _UseCommandName = useCommandName;
        }
        #endregion

        #region Properties
        public BelradorCommand Command
        {
            get { return _Command; }
            private set
            {
                // Writes the filter settings to the debug output only when the command actually
                // changes.
                if(SetProperty(ref _Command, value)) 
                    Debug.WriteLine(string.Format("Command Name {0}, Use Command Name {1}, Process Name {2}, Use Process Name {3}, Process Group {4}, Use Process Group {5}", _CommandName, _UseCommandName.ToString(), ProcessNameFilter, UseProcessNameFilter.ToString(), ProcessGroupFilter, UseProcessGroupFilter));
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Checks the command name first, then falls back to the base's process checks. For
        /// example, a configured "SaveCommand" with useCommandName true rejects an event named
        /// "LoadCommand" whatever its process tags.
        /// </summary>
        private bool GetDoesFilterMatch(string commandName, string processName = null, string processGroup = null)
        {
            if(_UseCommandName && _CommandName != commandName) return false;
            return base.GetDoesFilterMatch(processName, processGroup);
        }
        #region Protected

        protected override void OnChangeCallBack(CommandInjectionEventArgs e)
        {
            // Once a command is held, later injections are dropped, even ones that match.
            if(_HasCommand) return;
            if(GetDoesFilterMatch(e.CommandName, e.Filter, e.ProcessGroup))
            {
                Command = e.Value;
                _HasCommand = true;
            }
        }
        #endregion
        #endregion
    }
}
