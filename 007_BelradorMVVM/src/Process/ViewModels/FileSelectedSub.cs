/*
 * Subscribes to file selection events and keeps the latest path in a bindable SelectedFile, with
 * matching by process name and group handled in the base class. The processInfo constructor turns
 * on matching by both name and group, while the parameterless one only sets placeholder text for
 * the designer.
 */
using Belrador.MVVM.Process.Events;
using Belrador.MVVM.Modules.ApplicationStatus.ViewModels.Base;
using Prism.Events;

namespace Belrador.MVVM.Process.ViewModels
{

	public sealed class FileSelectedSub : ProcessFilteredViewModelBase<FileSelectChangedEvent, FileSelectChangedEventArgs>
	{
		#region Fields

		private string _SelectedFile;

		#endregion Fields

		#region Constructors

		public FileSelectedSub() : base(null)
		{
			SelectedFile = "Design Time";
		}

		public FileSelectedSub(EventAggregator eventAggregator, IProcessInfoProvider processInfo)
			: this(eventAggregator, processInfo.GetProcessName(), true, processInfo.GetGroupName(), true)
		{

		}

		public FileSelectedSub(EventAggregator eventAggregator, string processName, bool useProcessName, string processGroup = null, bool useProcessGroup = false) : base(eventAggregator, processName, useProcessName, processGroup, useProcessGroup)
		{

		}

		#endregion Constructors

		#region Properties

		public string SelectedFile
		{
			get { return _SelectedFile; }
			private set { SetProperty(ref _SelectedFile, value); }
		}

		#endregion Properties

		#region Methods

		protected override void OnChangeCallBack(FileSelectChangedEventArgs e)
		{
			// When the filter check returns false the event is ignored and SelectedFile keeps its
			// previous value.
			if (GetDoesFilterMatch(e.Filter, e.ProcessGroup)) SelectedFile = e.Value;
		}

		#endregion Methods
	}

}
