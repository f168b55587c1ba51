/*
 * Wraps a process delegate in start, skip and stop commands and keeps their availability linked.
 * Start runs the delegate synchronously between StartCommandExecuting and StartCommandExecuted.
 * Skip and stop only raise their own event pairs and refresh all three commands, so the real work
 * is left to subscribers. Skip and stop can execute only while StartCommand reports busy, which is
 * why every change in Start's executability is passed on to them. An optional predicate can narrow
 * when Start is available, and StartCommand's Completed is re-raised as this object's Completed.
 */
using System;
using Belrador.MVVM.Commands;
using Prism.Mvvm;

namespace Belrador.MVVM.Process.Commands
{
    public sealed class ProcessCommands : BindableBase, IProcessCommands
    {
        private Func<object, bool> _Process;
        /// <summary>
        /// Optional extra condition for Start; once it is set, it is never replaced.
        /// </summary>
        private Func<bool> _StartCanExecuteFunction;

        public ProcessCommands(Func<object, bool> process)
        {
            _Process = process;
            Initialize();
        }

        /// <summary>
        /// Sets the Start predicate only when none is set yet, so a predicate from the two-argument
        /// constructor or from an earlier call wins.
        /// </summary>
        public void SetStartCanExecuteFunction(Func<bool> startCanExecuteFunction)
        {
            if (_StartCanExecuteFunction == null)
                _StartCanExecuteFunction = startCanExecuteFunction;
        }

        public ProcessCommands(Func<object, bool> process, Func<bool> startCanExecuteFunction)
        {
            _Process = process;
            _StartCanExecuteFunction = startCanExecuteFunction;
            Initialize();
        }

        public bool IsBusy
        {
            get
            {
                // The busy state comes entirely from StartCommand; this class keeps no flag of its
                // own.
                return StartCommand.IsBusy;
            }
        }

        public event EventHandler Completed;

        public event EventHandler SkipCommandExecuted;

        public event EventHandler SkipCommandExecuting;

        public event EventHandler StartCommandExecuted;

        public event EventHandler StartCommandExecuting;

        public event EventHandler StopCommandExecuted;

        public event EventHandler StopCommandExecuting;

        public BelradorCommand SkipCommand { get; private set; }

        public BelradorCommand StartCommand { get; private set; }

        public BelradorCommand StopCommand { get; private set; }

        /// <summary>
        /// Disables in the order Stop, Skip, Start; EnableAllCommands uses the same order.
        /// </summary>
        public void DisableAllCommands()
        {
            StopCommand.Disable();
            SkipCommand.Disable();
            StartCommand.Disable();
        }

        public void EnableAllCommands()
        {
            StopCommand.Enable();
            SkipCommand.Enable();
            StartCommand.Enable();
        }

        private void Initialize()
        {
            StartCommand = new BelradorCommand ( StartExecute, StartCanExecute, false );
            SkipCommand = new BelradorCommand ( SkipExecute, SkipCanExecute, false );
            StopCommand = new BelradorCommand ( StopExecute, StopCanExecute, false );

            // Skip and Stop depend on Start's busy state, so they must re-query whenever Start's
            // executability changes.
            StartCommand.CanExecuteChanged += StartCommand_CanExecuteChanged;
            StartCommand.Completed += StartCommand_Completed;
        }

        private bool InvokeStartCanExecuteFunction()
        {
            return _StartCanExecuteFunction.Invoke();
        }

        /// <summary>
        /// Skip can execute only while Start is busy; every other path returns false, whatever
        /// SkipCommand.IsEnabled is.
        /// </summary>
        private bool SkipCanExecute ( object obj )
        {
            if ( StartCommand == null )
            {
                return false;
            }

            if ( StartCommand.IsBusy )
            {
                return true;
            }

            if ( !SkipCommand.IsEnabled )
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Raises the executing event, refreshes all three commands, then raises the executed
        /// event; the skipping itself is left to the handlers of these events.
        /// </summary>
        private void SkipExecute ( object obj )
        {
            if ( SkipCommandExecuting != null )
                SkipCommandExecuting( this, new EventArgs() );

            UpdateButtonsRaiseCanExecuteChanged();

            if ( SkipCommandExecuted != null )
                SkipCommandExecuted( this, new EventArgs() );
        }

        /// <summary>
        /// Checks run in order: a busy Start gives false, a disabled Start gives false, then the
        /// predicate decides if one is set, otherwise true. For example, if Start is idle and
        /// enabled but the predicate returns false, Start is unavailable.
        /// </summary>
        private bool StartCanExecute ( object obj )
        {
            if ( StartCommand != null && StartCommand.IsBusy )
            {
                return false;
            }

            if ( !StartCommand.IsEnabled )
            {
                return false;
            }

            if ( _StartCanExecuteFunction != null )
            {
                return InvokeStartCanExecuteFunction();
            }

            return true;
        }

        private void StartCommand_CanExecuteChanged(object sender, EventArgs e)
        {
            SkipCommand.RaiseCanExecuteChanged();
            StopCommand.RaiseCanExecuteChanged();
        }

        private void StartCommand_Completed ( object sender, EventArgs e )
        {
            // PropertyChanged for IsBusy is raised here only when Completed has a handler.
            if ( Completed != null )
            {
                Completed( this, e );
                OnPropertyChanged ( "IsBusy" );
            }
        }

        private void StartExecute ( object obj )
        {
            // With no process delegate nothing happens, not even the events.
            if ( _Process != null )
            {
                // The IsBusy notifications before and after the run are raised only when the
                // matching event has a handler.
                if ( StartCommandExecuting != null )
                {
                    StartCommandExecuting( this, new EventArgs() );
                    OnPropertyChanged ( "IsBusy" );
                }

                // Runs on the caller's thread and blocks until the delegate returns; its bool
                // result is not used.
                Start ( obj );

                if ( StartCommandExecuted != null )
                {
                    StartCommandExecuted( this, new EventArgs() );
                    OnPropertyChanged ( "IsBusy" );
                }
            }
        }

        private void Start ( object obj )
        {
            _Process(obj);
        }

        /// <summary>
        /// Follows the same rule as SkipCanExecute: true only while Start is busy.
        /// </summary>
        private bool StopCanExecute ( object obj )
        {
            if ( StartCommand == null )
            {
                return false;
            }

            if ( StartCommand.IsBusy )
            {
                return true;
            }

            if ( !StopCommand.IsEnabled )
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Raises events and refreshes command state only; the stopping itself is left to
        /// StopCommandExecuting and StopCommandExecuted handlers.
        /// </summary>
        private void StopExecute ( object obj )
        {
            if ( StopCommandExecuting != null )
                StopCommandExecuting( this, new EventArgs() );

            UpdateButtonsRaiseCanExecuteChanged();

            if ( StopCommandExecuted != null )
                StopCommandExecuted( this, new EventArgs() );
        }

        /// <summary>
        /// Raises CanExecuteChanged on all three commands so that bound controls re-evaluate them.
        /// </summary>
        private void UpdateButtonsRaiseCanExecuteChanged()
        {
            StartCommand.RaiseCanExecuteChanged();
            SkipCommand.RaiseCanExecuteChanged();
            StopCommand.RaiseCanExecuteChanged();
        }
    }
}
