/*
 * Splits an IFileCommands object into its four commands and publishes each one through a
 * short-lived CommandInjector. Each command is tagged with its name, the view model name as the
 * process name, and an optional group, so that a CommandInjectorSub configured with the same names
 * picks it up. The class holds only the aggregator and these tags, and disposal sets the base's
 * aggregator to null.
 */
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Modules.CommandInjection.Models;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.FileCommands
{
    public sealed class FileCommandsInjector : EventAggregatorBindableBase, IDisposable
    {
        #region Private Fields
        private string _GroupName;
        private string _ViewModelName;
        private bool _Disposed;
        #endregion

        #region Constructor
        public FileCommandsInjector(EventAggregator eventAggregator, string viewModelName, string groupName = null) : base(eventAggregator)
        {
            _ViewModelName = viewModelName;
            _GroupName = groupName;
        }
        #endregion
        #region Public
        /// <summary>
        /// Publishes in the order load-default, save-default, load, save. The command name strings
        /// must exactly match those given to each CommandInjectorSub, because the comparison is
        /// case-sensitive. Each injector is disposed right after its single SetValue.
        /// </summary>
        public void SetValue(IFileCommands fileCommands)
        {

            using(CommandInjector commandInjector = new CommandInjector(EventAggregator, "LoadDefaultCommand",
                                                                        _ViewModelName, _GroupName))
            {
                commandInjector.SetValue(fileCommands.LoadDefaultCommand);
            }
            using(CommandInjector commandInjector = new CommandInjector(EventAggregator, "SaveDefaultCommand",
                                                                        _ViewModelName, _GroupName))
            {
                commandInjector.SetValue(fileCommands.SaveDefaultCommand);
            }
            using(CommandInjector commandInjector = new CommandInjector(EventAggregator, "LoadCommand",
                                                                        _ViewModelName, _GroupName))
            {
                commandInjector.SetValue(fileCommands.LoadCommand);
            }
            using(CommandInjector commandInjector = new CommandInjector(EventAggregator, "SaveCommand",
                                                                        _ViewModelName, _GroupName))
            {
                commandInjector.SetValue(fileCommands.SaveCommand);
            }
        }
        #endregion
        #region IDisposable

        /// <summary>
        /// The finalizer and Dispose share Dispose(bool), and _Disposed turns any second call into
        /// a no-op.
        /// </summary>
        ~FileCommandsInjector()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        private void Dispose(bool disposing)
        {
            if(_Disposed) return;

            if(disposing)
            {
                // Nothing Managed
            }
            // Clears the base's event aggregator on both the Dispose and finalizer paths.
            SetEventAggregator(null);

            _Disposed = true;
        }
    }
}
