/*
 * Combines six child view models into one status surface: elapsed time, error, status text, busy
 * flag, application start time and up-time. Each getter reads straight from its child. Every
 * child's PropertyChanged is re-raised here under the same property name, so a binding to this
 * object updates when a child's value changes. The process-filtered constructor passes the name
 * and group filter only to the elapsed, error, status and busy children, while start time and
 * up-time get just the aggregator. Dispose detaches the forwarding and disposes each child.
 */
using System;
using Belrador.MVVM.Process;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public abstract class ApplicationStatusViewModelBase : BelradorViewModelBase, IDisposable, IProcessStatus
    {
        private ApplicationStartViewModel _ApplicationStartViewModel;
        private ApplicationUpTimeViewModel _ApplicationUpTimeViewModel;
        private ElapsedViewModel _ElapsedViewModel;
        private ErrorViewModel _ErrorViewModel;
        private IsBusyViewModel _IsBusyViewModel;
        private StatusViewModel _StatusViewModel;
        private bool _Disposed;

        /// <summary>
        /// Builds the children without an aggregator and without subscribing, so changes in the
        /// children are not forwarded from this instance.
        /// </summary>
        public ApplicationStatusViewModelBase()
        {
            _ElapsedViewModel = new ElapsedViewModel();
            _ErrorViewModel = new ErrorViewModel();
            _StatusViewModel = new StatusViewModel();
            _IsBusyViewModel = new IsBusyViewModel();
            _ApplicationStartViewModel = new ApplicationStartViewModel();
            _ApplicationUpTimeViewModel = new ApplicationUpTimeViewModel();
        }

        public ApplicationStatusViewModelBase(EventAggregator eventAggregator) : base(eventAggregator)
        {
            _ElapsedViewModel = new ElapsedViewModel(eventAggregator);
            _ErrorViewModel = new ErrorViewModel(eventAggregator);
            _StatusViewModel = new StatusViewModel(eventAggregator);
            _IsBusyViewModel = new IsBusyViewModel(eventAggregator);
            _ApplicationStartViewModel = new ApplicationStartViewModel(eventAggregator);
            _ApplicationUpTimeViewModel = new ApplicationUpTimeViewModel(eventAggregator);
            SubscribeToEvents();
        }

        /// <summary>
        /// Here the aggregator goes only to the children, and the base class is built through its
        /// parameterless constructor.
        /// </summary>
        public ApplicationStatusViewModelBase(EventAggregator eventAggregator, string processName, bool useProcessName, string processGroup = null, bool useProcessGroup = false)
        {
            _ElapsedViewModel = new ElapsedViewModel(eventAggregator, processName, useProcessName, processGroup, useProcessGroup);
            _ErrorViewModel = new ErrorViewModel(eventAggregator, processName, useProcessName, processGroup, useProcessGroup);
            _StatusViewModel = new StatusViewModel(eventAggregator, processName, useProcessName, processGroup, useProcessGroup);
            _IsBusyViewModel = new IsBusyViewModel(eventAggregator, processName, useProcessName, processGroup, useProcessGroup);

            _ApplicationStartViewModel = new ApplicationStartViewModel(eventAggregator);
            _ApplicationUpTimeViewModel = new ApplicationUpTimeViewModel(eventAggregator);
            SubscribeToEvents();
        }

        /// <summary>
        /// Formats as hours:minutes:seconds with escaped colons, so 1 h 5 min 9 s gives 01:05:09.
        /// The hh specifier drops whole days, so 1 day 2 hours shows 02:00:00.
        /// </summary>
        public virtual string Elapsed
        {
            get
            {
                return _ElapsedViewModel.Elapsed.ToString("hh\\:mm\\:ss");
            }
        }

        /// <summary>
        /// The interface sees the raw TimeSpan, while bindings get the formatted string above.
        /// </summary>
        TimeSpan IProcessStatus.Elapsed
        {
            get
            {
                return _ElapsedViewModel.Elapsed;
            }
        }

        public virtual string Error
        {
            get
            {
                return _ErrorViewModel.Error;
            }
        }

        public virtual bool IsBusy
        {
            get
            {
                return _IsBusyViewModel.IsBusy;
            }
        }

        public virtual DateTime StartTime
        {
            get
            {
                return _ApplicationStartViewModel.StartTime;
            }
        }

        public virtual string Status
        {
            get
            {
                return _StatusViewModel.Status;
            }
        }

        public virtual string UpTime
        {
            get
            {
                return _ApplicationUpTimeViewModel.UpTime;
            }
        }

        /// <summary>
        /// For the shown children the names are Elapsed, Error and Status, which match this class's
        /// properties. ErrorViewModel also raises IsErrorVisible, and that name is forwarded as
        /// well.
        /// </summary>
        private void Subscribed_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Attaches each child once per constructor call, so calling it again would double the
        /// forwarded notifications.
        /// </summary>
        private void SubscribeToEvents()
        {
            if (_ElapsedViewModel != null) _ElapsedViewModel.PropertyChanged += Subscribed_PropertyChanged;
            if (_ErrorViewModel != null) _ErrorViewModel.PropertyChanged += Subscribed_PropertyChanged;
            if (_StatusViewModel != null) _StatusViewModel.PropertyChanged += Subscribed_PropertyChanged;
            if (_IsBusyViewModel != null) _IsBusyViewModel.PropertyChanged += Subscribed_PropertyChanged;
            if (_ApplicationStartViewModel != null) _ApplicationStartViewModel.PropertyChanged += Subscribed_PropertyChanged;
            if (_ApplicationUpTimeViewModel != null) _ApplicationUpTimeViewModel.PropertyChanged += Subscribed_PropertyChanged;
        }

        private void UnsubscribeFromEvents()
        {
            if (_ElapsedViewModel != null) _ElapsedViewModel.PropertyChanged -= Subscribed_PropertyChanged;
            if (_ErrorViewModel != null) _ErrorViewModel.PropertyChanged -= Subscribed_PropertyChanged;
            if (_StatusViewModel != null) _StatusViewModel.PropertyChanged -= Subscribed_PropertyChanged;
            if (_IsBusyViewModel != null) _IsBusyViewModel.PropertyChanged -= Subscribed_PropertyChanged;
            if (_ApplicationStartViewModel != null) _ApplicationStartViewModel.PropertyChanged -= Subscribed_PropertyChanged;
            if (_ApplicationUpTimeViewModel != null) _ApplicationUpTimeViewModel.PropertyChanged -= Subscribed_PropertyChanged;
        }

        ~ApplicationStatusViewModelBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handlers are detached before the children are disposed, so notifications raised during a
        /// child's teardown do not reach this instance. The finalizer path touches neither.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;

            if (disposing)
            {
                UnsubscribeFromEvents();

                if (_ElapsedViewModel != null) _ElapsedViewModel.Dispose();
                if (_ErrorViewModel != null) _ErrorViewModel.Dispose();
                if (_StatusViewModel != null) _StatusViewModel.Dispose();
                if (_IsBusyViewModel != null) _IsBusyViewModel.Dispose();
                if (_ApplicationStartViewModel != null) _ApplicationStartViewModel.Dispose();
                if (_ApplicationUpTimeViewModel != null) _ApplicationUpTimeViewModel.Dispose();
            }

            _Disposed = true;
        }
    }
}
