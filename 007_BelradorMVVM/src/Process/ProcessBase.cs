using Belrador.MVVM.Commands;
using Belrador.MVVM.Modules.ApplicationStatus.Publishers;
using Belrador.MVVM.Modules.ApplicationStatus.ViewModels;
using Belrador.MVVM.Modules.CommandInjection.Models;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Process.Commands;
using Belrador.MVVM.Timers;
using Prism.Events;
using System;
using System.ComponentModel;

namespace Belrador.MVVM.Process
{

	public abstract class ProcessBase : EventAggregatorBindableBase, IProcessStatus, IProcessCommands
	{
		#region Fields

		private IsBusyViewModel _GroupIsBusyViewModel;
		private IsBusyPublisher _IsBusyPub;
		private ProcessCommands _ProcessCommands;
		private ProcessStartTimePublisher _ProcessStartTimePub;
		private TimerBase _Step;
		private ProcessBase _SubProcess;

		#endregion Fields

		#region Constructors

		public ProcessBase(EventAggregator eventAggregator, IProcessInfoProvider processInfo, bool injectCommands = false)
			: this(eventAggregator, processInfo.GetProcessName(), processInfo.GetGroupName(), injectCommands)
		{

		}

		public ProcessBase(EventAggregator eventAggregator, IProcessInfoProvider processInfo, IProcessStatusPublisher processStatusPublisher)
			: this(eventAggregator, processInfo.GetProcessName(), processInfo.GetGroupName(), processStatusPublisher)
		{

		}

		public ProcessBase(EventAggregator eventAggregator, string name, string processGroup, bool injectCommands = false)
			: base(eventAggregator)
		{
			Name = name;
			ProcessGroup = processGroup;
			ProcessStatusPublisher = new ProcessStatusPublisher(EventAggregator, Name, ProcessGroup);

			Initialize();

			if (injectCommands) InjectProcessCommands();
		}

		/// <summary>
		/// Constructor containing an instance of a process status publisher.
		/// </summary>
		/// <param name="eventAggregator">Event Aggragator used for communication</param>
		/// <param name="name">Name of the process</param>
		/// <param name="processGroup">Process Group</param>
		/// <remarks>For those requireing that the process run to completion, such as a script that must be run to completion before the 
		/// program can continue, set this value to the singleton publisher.</remarks>
		public ProcessBase(EventAggregator eventAggregator, string name, string processGroup, IProcessStatusPublisher processStatusPublisher)
			: base(eventAggregator)
		{
			Name = name;
			ProcessGroup = processGroup;
			ProcessStatusPublisher = processStatusPublisher;

			Initialize();
		}

		#endregion Constructors

		#region Events

		public event EventHandler Completed;

		#endregion Events

		#region Properties

		public TimeSpan Elapsed
		{
			get { return ProcessStatusPublisher.Elapsed; }
		}

		public string Error
		{
			get { return ProcessStatusPublisher.Error; }
		}

		public bool IsBusy
		{
			get { return _IsBusyPub.Value; }
		}

		public bool IsStopped
		{
			get 
			{
				if (_Step == null) return false;
				else return _Step.IsStopped;
			}
		}

		public string Name
		{
			get;
			private set;
		}

		public string ProcessGroup
		{
			get;
			private set;
		}

		public BelradorCommand SkipCommand
		{
			get { return _ProcessCommands.SkipCommand; }
		}

		public BelradorCommand StartCommand
		{
			get { return _ProcessCommands.StartCommand; }
		}

		public string Status
		{
			get { return ProcessStatusPublisher.Status; }
		}

		public BelradorCommand StopCommand
		{
			get { return _ProcessCommands.StopCommand; }
		}

		protected IProcessStatusPublisher ProcessStatusPublisher
		{
			get;
			private set;
		}

		#endregion Properties

		#region Methods

		public void Disable()
		{
			_ProcessCommands.StartCommand.Disable();
		}

		public virtual void DisableAllCommands()
		{
			_ProcessCommands.DisableAllCommands();
		}

		public void Enable()
		{
			_ProcessCommands.StartCommand.Enable();
		}

		public virtual void EnableAllCommands()
		{
			_ProcessCommands.EnableAllCommands();
		}

		/// <summary>
		/// <b>PerformProcess() Method</b><para>This method is used to run a Synchronous process.  If used in an asynchronous way, simply encapsulate the code in a Task.</para><para>Returns true on success or false on failure.</para>
		/// </summary>
		/// <param name="arg">The event args that passes information</param>
		/// <returns>Returns a bool on success or failure.</returns>
		protected abstract bool PerformProcess(object arg);

		public override string ToString()
		{
			if (!string.IsNullOrEmpty(Name))
				return Name;
			else
				return base.ToString();
		}

		internal void SetProcessStartTime(DateTime? value)
		{
			_ProcessStartTimePub.SetValue(value);
		}

		/// <summary>
		/// <para><b>CleanUp() Method:</b></para>
		/// <para>Entry point for clean up.  This method is run anytime a class derived from Process completes.</para>
		/// <para>Any clean up from the class should be placed in this method or called from this method.</para>
		/// </summary>
		protected virtual void CleanUp()
		{
			// Do any other cleanup from within the actual process.
			_Step = null;
		}

		protected void ClearAll()
		{
			ProcessStatusPublisher.ClearAll();
		}

		/// <summary>
		/// <b>PerformWork(step) Method:</b><para>This is called when a step within the process is being run.</para>
		/// </summary>
		/// <param name="step">Expects a TimerBase step</param>
		/// <returns>Returns true on success or fail.</returns>
		/// <remarks>This runs a sub step that can be stopped, skipped or failed while allowing the outer process to be seperated.</remarks>
		protected virtual bool PerformWork(TimerBase step)
		{
			if (_Step != null) { if (_Step.IsStopped) return false; }

			_Step = step;
			return _Step.DoWork();
		}

		/// <summary>
		/// <b>PerformWork(step, Action) Method:</b><para>This is called when a step within the process is being run.</para><para>The Action is called after the DoWork() method.</para>
		/// </summary>
		/// <param name="step">Expects a TimerBase step</param>
		/// <param name="onCallBack">Expects an Action</param>
		/// <returns>Returns true on success or fail.</returns>
		/// <remarks>This runs a sub step that can be stopped, skipped or failed while allowing the outer process to be seperated.</remarks>
		protected bool PerformWork(TimerBase step, Action onCallBack)
		{
			if (_Step != null) { if (_Step.IsStopped) return false; }

			bool rtn;

			_Step = step;

			rtn = _Step.DoWork();

			onCallBack.Invoke();

			return rtn;
		}

		/// <summary>
		/// <b>PerformWork(Step, Action&lt;object>) Method:</b><para>This is called when a step within the process is being run.</para><para>The Action is called after the DoWork() method, passing (step) to the action.</para>
		/// </summary>
		/// <param name="step">Expects a TimerBase step</param>
		/// <param name="onCallBack">Expects an Action</param>
		/// <returns>Returns true on success or fail.</returns>
		/// <remarks>This runs a sub step that can be stopped, skipped or failed while allowing the outer process to be seperated.</remarks>
		protected bool PerformWork(TimerBase step, Action<object> onCallBack)
		{
			if (_Step != null) { if (_Step.IsStopped) return false; }

			bool rtn;

			_Step = step;

			rtn = _Step.DoWork();

			onCallBack.Invoke(step);

			return rtn;
		}

		/// <summary>
		/// <b>PerformWork&lt;T> Method:</b><para>This is called when a step within the process is being run.</para><para>The Action is called after the DoWork() method, passing an &lt;object> to the action.
		/// The &lt;T> can be any type that is sent to the callback after the DoWork() has completed.</para>
		/// </summary>
		/// <param name="step">Expects a TimerBase step</param>
		/// <param name="obj">Expects an object that is passed to and available in the call back method.</param>
		/// <param name="onCallBack">Expects an Action</param>
		/// <returns>Returns true on success or fail.</returns>
		/// <remarks>This runs a sub step that can be stopped, skipped or failed while allowing the outer process to be seperated.</remarks>
		protected bool PerformWork<T>(TimerBase step, T obj, Action<T> onCallBack)
		{
			if(_Step != null) { if (_Step.IsStopped) return false; }

			bool rtn;

			_Step = step;

			rtn = _Step.DoWork();

			onCallBack.Invoke(obj);

			return rtn;
		}

		/// <summary>
		/// <b>SetElapsed(value) Method;</b><para>Sets the elapsed time that the class has been running.  This is a timer that is set and managed from within the process.</para>
		/// </summary>
		/// <param name="value">Expects the elapsed timespan to be passed.</param>
		/// <remarks>Use this in a derived class</remarks>
		protected void SetElapsed(TimeSpan value)
		{
			ProcessStatusPublisher.SetElapsed(value);
		}

		/// <summary>
		/// <b>SetError(value) Method:</b><para>Use this method to set an error return to the observer of this status. (UI)</para>
		/// </summary>
		/// <param name="value"></param>
		/// <remarks>Use this in a derived class</remarks>
		protected void SetError(string value)
		{
			ProcessStatusPublisher.SetError(value);
		}

		/// <summary>
		/// <b>SetStartCanExecuteFunction(Func&lt;bool>) Method:</b><para>Sets the StartCommands CanExecute Function.  When the start can execute function is true, the Start Command is available for use.
		/// False prevents the running of the process.  This method is useful to prevent bad runs when the application state is in a bad state.</para>
		/// </summary>
		/// <param name="startCanExecuteFunction">Expects a Func&lt;bool></param>
		protected void SetStartCanExecuteFunction(Func<bool> startCanExecuteFunction)
		{
			if (_ProcessCommands != null) _ProcessCommands.SetStartCanExecuteFunction(startCanExecuteFunction);
		}

		/// <summary>
		/// <b>SetStatus(value) Method:</b><para>Sets the value of the Status property, used to return the status of the class.</para>
		/// </summary>
		/// <param name="value">Expects a string.</param>
		protected void SetStatus(string value)
		{
			ProcessStatusPublisher.SetStatus(value);
		}

		/// <summary>
		/// <b>StartSubProcess(Process, args) Method</b><para>Runs a seperate process within a process.  Returns true or false, and allows the process to be Stopped or Skipped before it starts.</para><para>The StopStep() and SkipStep() methods will run all inner steps as well.</para>
		/// </summary>
		/// <param name="process">Expects a Process object</param>
		/// <param name="args">Expects object to hold any parameters to be passed to the sub process</param>
		/// <returns>Returns true on success or false on failure</returns>
		protected bool StartSubProcess(ProcessBase process, object args)
		{
			if (process == null) throw new ArgumentNullException("process", "process cannot be null");

			bool rtn = false;

			_SubProcess = process;
			_SubProcess.SetProcessStartTime(DateTime.Now);
			rtn = _SubProcess.PerformProcess(args);
			_SubProcess.SetProcessStartTime(null);
			_SubProcess = null;

			return rtn;
		}

		private void GroupIsBusyViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (IsBusy) return;

			// The application is busy
			if (_GroupIsBusyViewModel.IsBusy)
				Disable();

			// The Application is not busy
			else if (!_GroupIsBusyViewModel.IsBusy)
				Enable();
		}

		private void Initialize()
		{
			// Publishers
			InitializePublishers();

			// View Models
			InitializeGroupIsBusyViewModel();

			// Commands
			InitializeProcessCommands();
		}

		private void InitializeGroupIsBusyViewModel()
		{
			// The view model used to remotely disable process
			_GroupIsBusyViewModel = new IsBusyViewModel(EventAggregator,
				"Any",
				false, 
				processGroup: ProcessGroup,
				useProcessGroup: true);

			_GroupIsBusyViewModel.PropertyChanged += GroupIsBusyViewModel_PropertyChanged;
		}

		private void InitializeProcessCommands()
		{
			// Process Command
			_ProcessCommands = new ProcessCommands(PerformProcess);
			_ProcessCommands.StopCommandExecuting += ProcessCommand_StopCommandExecuting;
			_ProcessCommands.SkipCommandExecuting += ProcessCommand_SkipCommandExecuting;
			_ProcessCommands.StartCommandExecuting += ProcessCommand_StartCommandExecuting;
			_ProcessCommands.Completed += ProcessCommand_Completed;
		}

		private void InitializePublishers()
		{
			_IsBusyPub = new IsBusyPublisher(EventAggregator, Name, ProcessGroup);
			_ProcessStartTimePub = new ProcessStartTimePublisher(EventAggregator, Name, ProcessGroup);
		}

		private void InjectProcessCommands()
		{
			using (var injector = new ProcessCommandsInjector(EventAggregator, Name, ProcessGroup))
			{
				injector.SetValue(this);
			}
		}

		private void ProcessCommand_Completed(object sender, EventArgs e)
		{
			if (Completed != null) Completed(this, e);

			_IsBusyPub.SetValue(false);
			_ProcessStartTimePub.ClearValue();

			CleanUp();
		}

		private void ProcessCommand_SkipCommandExecuting(object sender, object e)
		{
			SkipStep();
		}

		private void ProcessCommand_StartCommandExecuting(object sender, EventArgs e)
		{
			_ProcessStartTimePub.SetValue(DateTime.Now);
			_IsBusyPub.SetValue(true);
		}

		private void ProcessCommand_StopCommandExecuting(object sender, object e)
		{
			StopStep();
		}

		private void SkipStep()
		{
			if (_Step != null) _Step.IsSkipped = true;
			if (_SubProcess != null) _SubProcess.SkipStep();
		}

		private void StopStep()
		{
			if (_Step != null) _Step.IsStopped = true;
			if (_SubProcess != null) _SubProcess.StopStep();
		}

		#endregion Methods
	}
}
