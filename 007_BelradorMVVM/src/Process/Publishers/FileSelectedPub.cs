using Belrador.MVVM.Modules.ApplicationStatus.Publishers.Base;
using Belrador.MVVM.Process.Events;
using Prism.Events;

namespace Belrador.MVVM.Process.Publishers
{

	public sealed class FileSelectedPub : ProcessFilteredPubBase<FileSelectChangedEvent, FileSelectChangedEventArgs, string>
	{
		#region Constructors

		public FileSelectedPub(EventAggregator eventAggregator) : base(eventAggregator)
		{

		}

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="eventAggregator"></param>
		/// <param name="processName"></param>
		public FileSelectedPub(EventAggregator eventAggregator, string processName, string processGroup) : base(eventAggregator, processName, processGroup)
		{

		}

		#endregion Constructors

		#region Methods

		protected override FileSelectChangedEventArgs CreateEventArgs(string value, string filter, string propertyName = null, object sender = null)
		{
			// Note: that the FilteredEventArgs() returns the Filter property, which is set from the derived subscriber class.
			// This is used to filter the event.  However, in this case we need access to the saver of the data,
			// so we interject this information so that the EventArgs can be accessed in between the publisher and subscriber.
			return new FileSelectChangedEventArgs(value, Filter, ProcessGroup, null);
		}

		#endregion Methods
	}
}
