/*
 * A Prism event carrying a selected file path, with args whose full constructor passes the path,
 * process name, process group and the fixed label "FileSelect" on to the base args.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events.Base;
using Prism.Events;

namespace Belrador.MVVM.Process.Events
{
	public class FileSelectChangedEvent : PubSubEvent<FileSelectChangedEventArgs>
    {
		#region Constructors

		public FileSelectChangedEvent()
        {

        }

		#endregion Constructors
	}

	public class FileSelectChangedEventArgs : ProcessFilteredEventArgsBase<string>
	{
		#region Constructors

		public FileSelectChangedEventArgs() 
		{

		}

		public FileSelectChangedEventArgs(string value, string processName, string processGroup, object sender = null)
			: base(value, processName, processGroup, "FileSelect", sender)
		{

		}

		#endregion Constructors
	}
}
