/*
 * Exposes a file-select command for one process and group, once it arrives through a command
 * injector. The constructor subscribes to the injector's PropertyChanged. The first change
 * notification copies the injector's Command into FileSelectCommand and then drops the
 * subscription. Later injections therefore never reach this view model.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Modules.CommandInjection.ViewModels;
using Prism.Events;
using System.ComponentModel;

namespace Belrador.MVVM.Process.ViewModels
{
    public sealed class FileSelectProcessCommandsViewModel : ProcessCommandsViewModel
    {
        private BelradorCommand _FileSelectCommand;
        private CommandInjectorSub _FileSelectCommandInjectorSub;

        /// <summary>
        /// Reads the process and group names from the provider once and chains to the name-based
        /// constructor.
        /// </summary>
        public FileSelectProcessCommandsViewModel(EventAggregator eventAggregator, IProcessInfoProvider processInfo)
            : this(eventAggregator, processInfo.GetProcessName(), processInfo.GetGroupName())
        {
        }


        public FileSelectProcessCommandsViewModel(EventAggregator eventAggregator, string processName, string processGroup)
            : base(eventAggregator, processName, processGroup)
        {
            // The injector is keyed by the command name "FileSelectCommand" together with this
            // view model's process name and group.
            _FileSelectCommandInjectorSub = new CommandInjectorSub(eventAggregator, "FileSelectCommand", true, processName, true, processGroup, true);

            _FileSelectCommandInjectorSub.PropertyChanged += _FileSelectCommandInjectorSub_PropertyChanged;

        }

        public BelradorCommand FileSelectCommand
        {
            get { return _FileSelectCommand; }
            private set { SetProperty(ref _FileSelectCommand, value); }
        }

        /// <summary>
        /// Handles only the first notification: the command is taken, the handler is removed and
        /// the injector is disposed, so it is released as soon as a command is received.
        /// </summary>
        private void _FileSelectCommandInjectorSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // SetProperty raises PropertyChanged for FileSelectCommand, so bound views pick up the
            // injected command.
            FileSelectCommand = _FileSelectCommandInjectorSub.Command;

            // remove handlers
            _FileSelectCommandInjectorSub.PropertyChanged -= _FileSelectCommandInjectorSub_PropertyChanged;

            // release injectorsub
            _FileSelectCommandInjectorSub.Dispose();
        }
    }
}
