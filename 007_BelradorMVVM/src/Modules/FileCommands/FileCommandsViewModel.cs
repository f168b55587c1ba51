/*
 * Obtains four file commands (load, save, load default and save default) for a named view model
 * and an optional group, by creating one CommandInjectorSub per command name. Each command is
 * exposed as a bindable property once it arrives. The first PropertyChanged notification from a
 * sub copies that sub's Command into the matching property, removes the handler and disposes the
 * sub. Each command is therefore taken once, and later changes on the sub are not seen. Until then
 * the properties stay null, and their private setters notify through SetProperty so bound views
 * pick the command up.
 */
using System.ComponentModel;
using Prism.Events;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Belrador.MVVM.Modules.CommandInjection.ViewModels;

namespace Belrador.MVVM.Modules.FileCommands
{
    /// <summary>
    /// puts the command injectors in the view model that will handle the event in a format that the fileviewmanager object can 
    /// read - will expose the commands needed by the filemanager object
    /// </summary>
    public sealed class FileCommandsViewModel: BelradorViewModelBase
    {
        #region Constructor
        /// <summary>
        /// Reads the view model and group names from the provider once, at construction, and
        /// forwards them to the main constructor.
        /// </summary>
        public FileCommandsViewModel(EventAggregator eventAggregator, IFileViewModelInfoProvider viewModelInfo)
            : this(eventAggregator, viewModelInfo.GetViewModelName(), viewModelInfo.GetGroupName())
        { }

        /// <summary>
        /// A null groupName is passed unchanged to every sub.
        /// </summary>
        public FileCommandsViewModel(EventAggregator eventAggregator, string viewModelName, string groupName = null)
            : base(eventAggregator)
        {
            // The string names the command to look up; all four subs share the same viewModelName,
            // groupName and flag values.
            _LoadCommandSub = new CommandInjectorSub(eventAggregator, "LoadCommand", true, viewModelName, true, groupName, true);
            _SaveCommandSub = new CommandInjectorSub(eventAggregator, "SaveCommand", true, viewModelName, true, groupName, true);
            _LoadDefaultCommandSub = new CommandInjectorSub(eventAggregator, "LoadDefaultCommand", true, viewModelName, true, groupName, true);
            _SaveDefaultCommandSub = new CommandInjectorSub(eventAggregator, "SaveDefaultCommand", true, viewModelName, true, groupName, true);

            // Only notifications raised after this point reach the handlers, and each handler
            // finishes its own sub as shown below.
            _LoadCommandSub.PropertyChanged += _LoadCommandSub_PropertyChanged;
            _SaveCommandSub.PropertyChanged += _SaveCommandSub_PropertyChanged;
            _LoadDefaultCommandSub.PropertyChanged += _LoadDefaultCommandSub_PropertyChanged;
            _SaveDefaultCommandSub.PropertyChanged += _SaveDefaultCommandSub_PropertyChanged;
        }
        #endregion // Constructor

        #region Properties

        #region _LoadCommand
        private BelradorCommand _LoadCommand;

        /// <summary>
        /// Null until _LoadCommandSub raises PropertyChanged; the private setter means only that
        /// sub's handler assigns it.
        /// </summary>
        public BelradorCommand LoadCommand
        {
            get
            {
                return _LoadCommand;
            }
            private set
            {
                SetProperty(ref _LoadCommand, value);
            }
        }
        #endregion // _LoadCommand

        #region _LoadDefaultCommand
        private BelradorCommand _LoadDefaultCommand;

        public BelradorCommand LoadDefaultCommand
        {
            get
            {
                return _LoadDefaultCommand;
            }
            private set
            {
                SetProperty(ref _LoadDefaultCommand, value);
            }
        }
        #endregion // _LoadDefaultCommand

        #region _SaveCommand
        private BelradorCommand _SaveCommand;

        public BelradorCommand SaveCommand
        {
            get
            {
                return _SaveCommand;
            }
            private set
            {
                SetProperty(ref _SaveCommand, value);
            }
        }
        #endregion // _SaveCommand

        #region _SaveDefaultCommand
        private BelradorCommand _SaveDefaultCommand;

        public BelradorCommand SaveDefaultCommand
        {
            get
            {
                return _SaveDefaultCommand;
            }
            private set
            {
                SetProperty(ref _SaveDefaultCommand, value);
            }
        }
        #endregion // _SaveDefaultCommand

        #endregion // Properties

        #region Fields
        /// <summary>
        /// Each sub is disposed by its handler once its command is taken, but the field still holds
        /// the reference afterwards.
        /// </summary>
        private CommandInjectorSub _LoadCommandSub;

        private CommandInjectorSub _LoadDefaultCommandSub;

        private CommandInjectorSub _SaveCommandSub;

        private CommandInjectorSub _SaveDefaultCommandSub;
        #endregion // Fields

        #region Private Helpers
        /// <summary>
        /// Runs on a change to any property of the sub, not only Command, so the value copied is
        /// whatever Command holds at that moment. Removing the handler before Dispose makes this
        /// one-shot: LoadCommand is set at most once per instance.
        /// </summary>
        void _LoadCommandSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            LoadCommand = _LoadCommandSub.Command;
            _LoadCommandSub.PropertyChanged -= _LoadCommandSub_PropertyChanged;
            _LoadCommandSub.Dispose();
        }

        /// <summary>
        /// Same one-shot pattern as the load handler, for the default-load command.
        /// </summary>
        void _LoadDefaultCommandSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            LoadDefaultCommand = _LoadDefaultCommandSub.Command;
            _LoadDefaultCommandSub.PropertyChanged -= _LoadDefaultCommandSub_PropertyChanged;
            _LoadDefaultCommandSub.Dispose();
        }

        /// <summary>
        /// Same one-shot pattern, for the save command.
        /// </summary>
        void _SaveCommandSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SaveCommand = _SaveCommandSub.Command;
            _SaveCommandSub.PropertyChanged -= _SaveCommandSub_PropertyChanged;
            _SaveCommandSub.Dispose();
        }

        /// <summary>
        /// Same one-shot pattern, for the default-save command.
        /// </summary>
        void _SaveDefaultCommandSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SaveDefaultCommand = _SaveDefaultCommandSub.Command;
            _SaveDefaultCommandSub.PropertyChanged -= _SaveDefaultCommandSub_PropertyChanged;
            _SaveDefaultCommandSub.Dispose();
        }
        #endregion // Private Helpers
    }
}
