/*
 * Builds and runs the instrument's top-level control loop on top of CoreBase and an Instrument.
 * The constructor creates the busy-state view model, the sequence view model, and the sequence,
 * bake-out and idle-setpoint processes, each of which is handed this Core. It then records one
 * start time that is shared by the run-time and up-time publishers, requests idle setpoints, and
 * starts the timer. Each Tick updates the up-time and, unless the instrument is busy, sends a
 * link-active signal, updates elapsed run time, and drives a recurring bake-out on valve BV1.
 */
namespace FenbeTia.Models.Core
{
    using Base;
    using System;
    using Belrador.MVVM.Process.Commands;
    using Models.Instruments;
    using Belrador.MVVM.Commands;
    using Infrastructure.Utils;
    using Belrador.MVVM.Models;
    using Modules.Sequence.ViewModels;
    using Belrador.MVVM.Modules.StepStatus.Events;
    using Belrador.MVVM.Modules.ApplicationStatus.Publishers;
    using Belrador.MVVM.Modules.ApplicationStatus.ViewModels;
    using Prism.Events;
    using Modules.BakeOut.Process;
    using Modules.IdleSetpoints.Process;
    using Modules.SequenceProcess.Process;

    internal sealed class Core : CoreBase , IRefreshable
    {
        private BakeOutProcess _BakeOutProcess;
        private IdleSetpointsProcess _IdleSetpointsProcess;
        private InstrumentRunTimeElapsedUpdateHelper _RunTimeElapsedUpdateHelper;
        private ApplicationUpTimePublisher _ApplicationUpTimePublisher;
        private DateTime _InstrumentStartTime;

        /// <summary>
        /// Core's own busy-state view model, built from the shared event aggregator; it gates both
        /// Tick and the bake-out check.
        /// </summary>
        private IsBusyViewModel _IsBusyViewModel;

        private SequenceProcess _SequenceProcess;
        /// <summary>
        /// The default DateTime value means "no bake-out scheduled yet"; CheckForIdleFocuserBakeOut
        /// compares against new DateTime() to decide when to schedule the first window.
        /// </summary>
        private DateTime _IdleFocuserBakeDateStart = new DateTime(); //default
        private DateTime _IdleFocuserBakeDateStop = new DateTime(); //default

        #region Constructors

        internal Core(EventAggregator eventAggregator, Instrument instrument) : base(eventAggregator, instrument)
        {
            Initialize();
        }

        #endregion

        #region Public Properties

        public BelradorCommand ClearErrorCommand { get; private set; }
        public SequenceViewModel SequenceViewModel { get; private set; }

        /// <summary>
        /// Exposed as IProcessCommands so callers can drive the process without reaching its
        /// concrete type.
        /// </summary>
        internal IProcessCommands BakeOutProcess
        {
            get { return _BakeOutProcess; }
        }
        internal IProcessCommands IdleSetpointsProcess
        {
            get { return _IdleSetpointsProcess; }
        }
        internal IProcessCommands SequenceProcess
        {
            get { return _SequenceProcess; }
        }

        #endregion

        #region Public Methods

        public void Refresh()
        {
           PublishStepItems();
        }

        /// <summary>
        /// Starts the idle setpoints process with a null argument, but only while the instrument
        /// reports that it is communicating; otherwise nothing happens and this method does not
        /// retry.
        /// </summary>
        internal void IdleSetpoints()
        {
            if (!IsCommunicating) return;

            _IdleSetpointsProcess.Start(null);
        }

        /// <summary>
        /// The up-time is published on every tick, even while busy; the rest of the tick is skipped
        /// while busy, so link-active messages and run-time updates pause during that time.
        /// </summary>
        protected override void Tick()
        {
            _ApplicationUpTimePublisher.UpdateUpTime();

            // tick done when we are not busy
            if (_IsBusyViewModel.IsBusy) return;

            SendLinkActive();
            _RunTimeElapsedUpdateHelper.Update();
            CheckForIdleFocuserBakeOut();
        }

        #endregion

        #region Private Methods

        private void ClearErrorExecute(object obj)
        {
            ClearError();
        }

        private void ConfigureTimer()
        {
            // Turns off the base timeout; it runs before StartTimer so the timer starts with this
            // setting already applied.
            IsTimeOutEnabled = false;
        }

        /// <summary>
        /// The view models are built before the processes, and the processes before the idle
        /// setpoints request, because IdleSetpoints uses _IdleSetpointsProcess and would fail on a
        /// null field if the order were swapped.
        /// </summary>
        private void Initialize()
        {
            IntializeIsBusyViewModel();
            InitializeSequenceViewModel();
            InitializeSequenceProcess();
            InitializeBakeOutProcess();
            InitializeIdleProcess();

            ClearErrorCommand = new BelradorCommand(ClearErrorExecute);

            // One captured start time is passed to all three consumers so the start, up-time and
            // elapsed run-time values agree.
            _InstrumentStartTime = DateTime.Now;
            _RunTimeElapsedUpdateHelper = new InstrumentRunTimeElapsedUpdateHelper(EventAggregator, _InstrumentStartTime);
            new ApplicationStartPublisher(EventAggregator).ApplicationStart = _InstrumentStartTime;
            _ApplicationUpTimePublisher = new ApplicationUpTimePublisher(EventAggregator, _InstrumentStartTime);

            // The idle setpoints request comes before the timer starts, so it is not competing
            // with the first Tick.
            IdleSetpoints();
            ConfigureTimer();
            StartTimer();
        }

        private void InitializeBakeOutProcess()
        {
            _BakeOutProcess = new Modules.BakeOut.Process.BakeOutProcess(EventAggregator, this);
        }

        private void InitializeIdleProcess()
        {
            _IdleSetpointsProcess = new Modules.IdleSetpoints.Process.IdleSetpointsProcess(EventAggregator,this);
        }

        private void InitializeSequenceProcess()
        {
            _SequenceProcess = new Modules.SequenceProcess.Process.SequenceProcess(EventAggregator,this);
        }

        private void InitializeSequenceViewModel()
        {
            SequenceViewModel = new SequenceViewModel(EventAggregator);
        }

        private void IntializeIsBusyViewModel()
        {
            _IsBusyViewModel = new IsBusyViewModel(EventAggregator);
        }
        
        /// <summary>
        /// The event is skipped when no event aggregator is present, so Refresh never throws for
        /// that reason.
        /// </summary>
        private void PublishStepItems()
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<StepChangedEvent>().Publish(new StepChangedEventArgs("0"));
            }
        }
        /// <summary>
        /// The first eligible call only schedules a window. Later calls open BV1 once the start
        /// time has passed, then close it and reschedule after the stop time. Example: scheduled at
        /// 10:00 gives a start of 16:00 and a stop of about 16:02. Ticks in between set BV1 true,
        /// and the first tick after 16:02 sets it false and moves the next start to about 22:02.
        /// </summary>
        private  void CheckForIdleFocuserBakeOut()
        {
            if (!_IsBusyViewModel.IsBusy && IsCommunicating)
            {
                if (_IdleFocuserBakeDateStart == new DateTime())
                {
                    SetIdleFocuserBakeOut();
                }
                else 
                {
                   if (DateTime.Now > _IdleFocuserBakeDateStart)
                   {
                       Valves.BV1 = true;

                       if (DateTime.Now > _IdleFocuserBakeDateStop)
                       {
                           Valves.BV1 = false;
                           SetIdleFocuserBakeOut();
                       }
                   }
                }
            }
        }

        /// <summary>
        /// The stop time is six hours and two minutes from now and the start time is six hours from
        /// now, so each window keeps BV1 open for about two minutes.
        /// </summary>
        private  void SetIdleFocuserBakeOut()
        {
            _IdleFocuserBakeDateStart = DateTime.Now.AddHours(6);
            _IdleFocuserBakeDateStop = DateTime.Now.AddHours(6).AddMinutes(2);
        }

        #endregion
    }

    static class CoreFactory
    {
        internal static Core Create(EventAggregator eventAggregator, Instrument instrument)
        {
            return new Core(eventAggregator, instrument);
        }
    }
}
