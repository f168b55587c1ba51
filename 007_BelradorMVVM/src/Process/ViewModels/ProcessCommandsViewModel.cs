/*
 * Obtains a process's command set through a one-shot injection subscriber and re-exposes the start
 * command's busy state as its own IsBusy. The first property change raised by the subscriber is
 * taken as the delivery: the commands are stored, the start command is watched, and the subscriber
 * is unhooked and disposed, so any later injection is not received.
 */
using System.ComponentModel;
using Belrador.MVVM.Modules.CommandInjection.ViewModels;
using Belrador.MVVM.Process.Commands;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.MVVM.Process.ViewModels
{

	public class ProcessCommandsViewModel : BelradorViewModelBase
	{
		#region Fields

		private IProcessCommands _ProcessCommands;
		private ProcessCommandsInjectorSub _ProcessCommandsInjectorSub;

		#endregion Fields

		#region Constructors

		public ProcessCommandsViewModel(EventAggregator eventAggregator, IProcessInfoProvider processInfo)
			: this(eventAggregator, processInfo.GetProcessName(), processInfo.GetGroupName())
		{

		}

		public ProcessCommandsViewModel(EventAggregator eventAggregator, string processName, string processGroup) : base(eventAggregator)
		{
			_ProcessCommandsInjectorSub = new ProcessCommandsInjectorSub(eventAggregator, processName, true, processGroup, true);
			_ProcessCommandsInjectorSub.PropertyChanged += _ProcessCommandsInjectorSub_PropertyChanged;
		}

		#endregion Constructors

		#region Properties

		public bool IsBusy
		{
			get
			{
				// Before any commands have been delivered this reads false rather than
				// dereferencing null.
				if (ProcessCommands == null) return false;
				return ProcessCommands.StartCommand.IsBusy;
			}
		}

		public IProcessCommands ProcessCommands
		{
			get { return _ProcessCommands; }
			private set
			{
				// IsBusy is raised as well because its value comes from the new commands, so
				// bindings re-read it once the reference changes.
				if (SetProperty(ref _ProcessCommands, value))
					OnPropertyChanged("IsBusy");
			}
		}

		#endregion Properties

		#region Methods

		private void _ProcessCommandsInjectorSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			ProcessCommands = _ProcessCommandsInjectorSub.ProcessCommands;
			ProcessCommands.StartCommand.PropertyChanged += StartCommand_PropertyChanged;

			// Clean up sub.
			_ProcessCommandsInjectorSub.PropertyChanged -= _ProcessCommandsInjectorSub_PropertyChanged;
			_ProcessCommandsInjectorSub.Dispose();
		}

		/// <summary>
		/// Only IsBusy changes on the start command are forwarded under the same name; other
		/// property names are dropped.
		/// </summary>
		private void StartCommand_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Watch for changes that interest this class.
			if (e.PropertyName == "IsBusy") OnPropertyChanged(e.PropertyName);
		}

		#endregion Methods
	}
}
