/*
 * Wraps a delegate as a WPF ICommand that runs it on a BackgroundWorker, so Execute returns at
 * once and a repeat call while the worker runs is ignored. Execute hands the parameter to DoWork,
 * which sets IsBusy, refreshes CanExecute and runs the delegate either on the worker thread or
 * synchronously on the UI dispatcher. RunWorkerCompleted clears IsBusy, refreshes CanExecute again
 * and raises Completed. Enable and Disable gate CanExecute apart from the worker state, and
 * Dispose detaches and releases the worker.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Prism.Mvvm;

namespace Belrador.MVVM.Commands
{
    public class BelradorCommand : BindableBase, ICommand, IDisposable
    {
        /// <summary>
        /// Null when no predicate was given; CanExecute then allows the command whenever it is
        /// enabled and idle.
        /// </summary>
        protected readonly Func<object, bool> _canExecuteMethod;
        protected readonly Func<object, Task> _executeMethod;
        private BackgroundWorker _BackgroundWorker;
        private bool _IsEnabled;
        private bool _IsPerformedOnUI;
        private bool _IsBusy;
        private bool _Disposed;

        public BelradorCommand(Action<object> executeMethod)
        {
            // The action runs synchronously inside the wrapper and an already completed task comes
            // back, so the action has finished by the time DoWork continues.
            _executeMethod = new Func<object, Task>(arg => { executeMethod(arg); return Task.Delay(0); });
            _canExecuteMethod = null;
            _IsPerformedOnUI = false;
            Initialize();
        }

        public BelradorCommand(Action<object> executeMethod, bool isPerformedOnUI)
        {
            _executeMethod = new Func<object, Task>(arg => { executeMethod(arg); return Task.Delay(0); });
            _canExecuteMethod = null;
            _IsPerformedOnUI = isPerformedOnUI;
            Initialize();
        }

        public BelradorCommand(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
        {
            _executeMethod = new Func<object, Task>(arg => { executeMethod(arg); return Task.Delay(0); });
            _canExecuteMethod = new Func<object, bool>(arg => canExecuteMethod(arg));
            _IsPerformedOnUI = false;
            Initialize();
        }

        public BelradorCommand(Action<object> executeMethod, Func<object, bool> canExecuteMethod, bool isPerformedOnUI)
        {
            _executeMethod = new Func<object, Task>(arg => { executeMethod(arg); return Task.Delay(0); });
            _canExecuteMethod = new Func<object, bool>(arg => canExecuteMethod(arg));
            _IsPerformedOnUI = isPerformedOnUI;
            Initialize();
        }

        public event EventHandler CanExecuteChanged;

        public event EventHandler Completed;

        public bool IsEnabled
        {
            get
            {
                return _IsEnabled;
            }

            private set
            {
                SetProperty(ref _IsEnabled, value, nameof(IsEnabled));
            }
        }

        /// <summary>
        /// Checks run in order: the Enable/Disable flag, then a released worker, then a running
        /// worker, and only then the caller's predicate, which is therefore never consulted while
        /// work is in progress.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (!IsEnabled) return false;

            if (_BackgroundWorker == null) return false;
            if (_BackgroundWorker.IsBusy) return false;
            if (_canExecuteMethod != null) return _canExecuteMethod(parameter);
            return true;
        }

        public void Execute(object parameter)
        {
            if (_executeMethod == null) return;

            // RunWorkerAsync throws if the worker is already running, so the busy check makes a
            // repeated Execute a silent no-op; the parameter reaches DoWork as e.Argument.
            if (!_BackgroundWorker.IsBusy) _BackgroundWorker.RunWorkerAsync(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
            {
                if (Application.Current != null && Application.Current.Dispatcher != null)
                {
                    // Invoke blocks until the UI thread has run the handlers, so bound controls
                    // re-query CanExecute on their own thread even when this is called from the
                    // worker; with no current Application nothing is raised.
                    Application.Current.Dispatcher.Invoke(new Action(()=>CanExecuteChanged(null, new EventArgs())));
                }
            }
        }

        private void RaiseCompleted()
        {
            if (Completed != null)
            {
                if (Application.Current != null && Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => Completed(null, new EventArgs())));
                }
            }
        }

        public void Disable()
        {
            SetIsEnabled(false);
        }

        public void Enable()
        {
            SetIsEnabled(true);
        }

        private void SetIsEnabled(bool value)
        {
            IsEnabled = value;
            RaiseCanExecuteChanged();
        }

        private void Initialize()
        {
            IsEnabled = true;

            _BackgroundWorker = new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

            SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            if (_BackgroundWorker != null)
            {
                _BackgroundWorker.DoWork += bgMain_DoWork;
                _BackgroundWorker.ProgressChanged += bgMain_ProgressChanged;
                _BackgroundWorker.RunWorkerCompleted += bgMain_RunWorkerCompleted;
            }
        }

        private void UnsubscribeFromEvents()
        {
            if (_BackgroundWorker != null)
            {
                _BackgroundWorker.DoWork -= bgMain_DoWork;
                _BackgroundWorker.ProgressChanged -= bgMain_ProgressChanged;
                _BackgroundWorker.RunWorkerCompleted -= bgMain_RunWorkerCompleted;
            }
        }

        public bool IsBusy
        {
            get
            {
                return _IsBusy;
            }
            private set
            {
                SetProperty(ref _IsBusy, value);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so IsBusy's PropertyChanged is raised there. With
        /// _IsPerformedOnUI the worker thread waits in Dispatcher.Invoke until the delegate has run
        /// on the UI thread.
        /// </summary>
        private void bgMain_DoWork(object sender, DoWorkEventArgs e)
        {
            IsBusy = true;
            RaiseCanExecuteChanged();

            if (!_IsPerformedOnUI)
                _executeMethod(e.Argument);
            else
                Application.Current.Dispatcher.Invoke(_executeMethod, e.Argument);

            e.Result = true;
        }

        private void bgMain_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// BackgroundWorker raises this after DoWork ends, also when the delegate threw, so IsBusy
        /// is cleared and Completed fires in both cases; CanExecute is refreshed first so Completed
        /// handlers see the command available again.
        /// </summary>
        private void bgMain_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsBusy = false;
            RaiseCanExecuteChanged();
            RaiseCompleted();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~BelradorCommand()
        {
            Dispose(false);
        }

        /// <summary>
        /// Only the disposing path releases the worker, and the finalizer path just marks the
        /// instance disposed. Once the worker is null, CanExecute returns false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;

            if (disposing)
            {
                UnsubscribeFromEvents();

                if (_BackgroundWorker != null) _BackgroundWorker.Dispose();
                _BackgroundWorker = null;
            }

            _Disposed = true;
        }
    }
}
