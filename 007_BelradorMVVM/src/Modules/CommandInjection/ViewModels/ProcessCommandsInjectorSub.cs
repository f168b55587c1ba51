/*
 * Subscriber view model that adopts the first IProcessCommands published by a
 * ProcessCommandsInjector whose process name and group pass its filters. Once a value is held,
 * later events are ignored, so the first match for each instance decides.
 */
using Belrador.MVVM.Modules.ApplicationStatus.ViewModels.Base;
using Belrador.MVVM.Modules.CommandInjection.Events;
using Belrador.MVVM.Process.Commands;
using Prism.Events;

namespace Belrador.MVVM.Modules.CommandInjection.ViewModels
{
    public sealed class ProcessCommandsInjectorSub :
        ProcessFilteredViewModelBase<ProcessCommandsInjectionEvent,
                                     ProcessCommandsInjectionEventArgs>
    {
        #region Private Fields
        private bool _HasProcessCommands;
        private IProcessCommands _ProcessCommands;
        #endregion

        #region Constructor
        /// <summary>
        /// Created with a null aggregator and no filters, so GetDoesFilterMatch accepts any event.
        /// </summary>
        public ProcessCommandsInjectorSub() : base(null) { }
        public ProcessCommandsInjectorSub(EventAggregator eventAggregator, string processName, bool useProcessName,
                                  string processGroup = null, bool useProcessGroup = false)
                                  : base(eventAggregator, processName, useProcessName, processGroup, useProcessGroup){ }
        #endregion

        #region Properties
        public IProcessCommands ProcessCommands
        {
            get { return _ProcessCommands; }
            private set
            {
                SetProperty(ref _ProcessCommands, value);
            }
        }
        #endregion

        #region Method
        #region Protected

        protected override void OnChangeCallBack(ProcessCommandsInjectionEventArgs e)
        {
            // The flag is set only after a matching event assigns ProcessCommands. A rejected
            // event therefore leaves the view model waiting for a later match.
            if(_HasProcessCommands) return;
            if(GetDoesFilterMatch(e.Filter, e.ProcessGroup))
            {
                ProcessCommands = e.Value;
                _HasProcessCommands = true;
            }
        }
        #endregion
        #endregion
    }
}
