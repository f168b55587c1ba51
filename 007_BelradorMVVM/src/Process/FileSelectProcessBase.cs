using Belrador.MVVM.Commands;
using Belrador.MVVM.Process.Publishers;
using Belrador.MVVM.Modules.ApplicationStatus.ViewModels;
using Belrador.MVVM.Modules.CommandInjection.Models;
using Prism.Events;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;

namespace Belrador.MVVM.Process
{
	public abstract class FileSelectProcessBase : ProcessBase, IFileSelectProcess
	{
		#region Fields

		private IsBusyViewModel _IsBusyViewModel;
		private string _SelectedFile;
		private string _SelectedFileExt;

		private FileSelectedPub _FileSelectedPub;


		#endregion Fields

		#region Constructors

		public FileSelectProcessBase(
			EventAggregator eventAggregator, 
			IProcessInfoProvider processInfo,
			string extension,
			string folderPath,
			bool injectCommands = false) : this(eventAggregator, processInfo.GetProcessName(), processInfo.GetGroupName(), extension, folderPath, injectCommands)
		{

		}

		/// <summary>
		/// Constructor for creating a File Selection Process.
		/// </summary>
		/// <param name="eventAggregator">Event Aggragator for communication</param>
		/// <param name="name">Name of the command</param>
		/// <param name="processGroup">Process Group</param>
		/// <param name="extension">Main Extension needed</param>
		/// <param name="folderPath">Default folder path</param>		
		public FileSelectProcessBase(
			EventAggregator eventAggregator, 
			string name, 
			string processGroup, 
			string extension, 
			string folderPath, 
			bool injectCommands = false) : base(eventAggregator, name, processGroup, injectCommands)
		{
			Extension = extension;
			DefaultFolderPath = folderPath;

			_FileSelectedPub = new FileSelectedPub(eventAggregator, name, processGroup);
			_IsBusyViewModel = new IsBusyViewModel(eventAggregator, name, true);
			_IsBusyViewModel.PropertyChanged += IsBusyViewModel_PropertyChanged;
			FileSelectCommand = new BelradorCommand(FileSelectExecute, FileSelectCanExecute, true);

			if (injectCommands) InjectFileSelectCommand();
		}

		#endregion Constructors

		#region Methods
		private readonly Dictionary<string, string> _Extensions = new Dictionary<string, string>();
		private string _Extension = string.Empty;
		private int _FilterIndex = 1;

		public string DefaultFolderPath
		{
			get;
			protected set;
		}

		public string Extension
		{
			get { return _Extension; }
			protected set
			{
				if (SetProperty(ref _Extension, value))
				{
					// Clean up fields will null's!
					if (string.IsNullOrWhiteSpace(value)) return;

					if (!_Extensions.ContainsKey(value))
						_Extensions.Add(value, value);
				}
			}
		}

		public virtual string FileName
		{
			get 
			{
				if (string.IsNullOrWhiteSpace(SelectedFile))
				{
					return "No File Loaded";
				}
				else
				{
					string tmp;
					tmp = string.IsNullOrEmpty(DefaultFolderPath) ? SelectedFile : SelectedFile.Replace(DefaultFolderPath, "");
					return string.Format("Loaded File: {0}", tmp);
				}
			}
		}

		public BelradorCommand FileSelectCommand
		{
			get;
			private set;
		}

		public string SelectedFile
		{
			get { return _SelectedFile; }
			private set
			{
				if (SetProperty(ref _SelectedFile, value))
				{
					OnPropertyChanged(() => FileName);
					_FileSelectedPub.SetValue(value);
				}
			}
		}

		public string SelectedFileExt
		{
			get { return _SelectedFileExt; }
			private set { SetProperty(ref _SelectedFileExt, value); }
		}

		public override void DisableAllCommands()
		{
			base.DisableAllCommands();

			FileSelectCommand.Disable();
		}

		public override void EnableAllCommands()
		{
			base.EnableAllCommands();

			FileSelectCommand.Enable();
		}

		protected void AddExtensionAndExportFormat(string extension)
		{
			if (string.IsNullOrWhiteSpace(extension))
			{
				return;
			}

			if (_Extensions.ContainsKey(extension))
			{
				return;
			}

			_Extensions.Add(extension, extension);
		}

		protected void SetInitialFileSelected(string path)
		{
			SelectedFile = path;
		}

		protected void SetExtensionIndex(string extension)
		{
			if (string.IsNullOrWhiteSpace(extension)) return;

			int index = 0;
			// Find the index of the extension.
			foreach (var item in _Extensions)
			{
				index++;
				if (string.Equals(item.Key, extension, System.StringComparison.OrdinalIgnoreCase))
				{
					break;
				}
			}

			SetFilterIndex(index);
		}

		private void InjectFileSelectCommand()
		{
			using (var injector = new CommandInjector(EventAggregator, "FileSelectCommand", Name, ProcessGroup))
			{
				injector.SetValue(FileSelectCommand);
			}
		}

		private void IsBusyViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			FileSelectCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// This method builds the return filter.
		/// 
		/// It looks for a dictionary called _Extensions.  The key must be one of the supported extension types in the dialog window.
		/// The value must be the name that will be added to the window.
		/// 
		/// i.e.
		/// 
		/// 	    KEY        Value
		/// _Extensions.Add("xcam", "XCAM");
		/// 
		/// This will create a filter in a combobox that lists [*.xcam] for usage.
		/// 
		/// If _Extensions is logic [null], simply set it to something [empty], but not null.
		/// 
		/// This class only supports 1 File extension.  Combinations [i.e. THUMB.DB] do not work.
		/// 
		/// Override this function if you need more.
		/// </summary>
		/// <returns>String value to pass to filter in window</returns>
		private string BuildFilter()
		{
			var result = new List<string>();

			string retFilter = string.Empty;

			foreach (var item in _Extensions)
			{
				result.Add(string.Format("{1} files (*.{0})|*.{0}", item.Key, item.Value));
			}

			foreach (var item in result)
			{
				retFilter += string.Format("{0}|", item);
			}

			retFilter += "All files (*.*)|*.*";

			return retFilter;
		}

		private bool FileSelectCanExecute(object arg)
		{
			if (IsBusy) return false;
			return true;
		}

		private void FileSelectExecute(object obj)
		{
			OpenFileDialog dialog;

			dialog = new OpenFileDialog();
			dialog.DefaultExt = Extension;
			dialog.Filter = BuildFilter();
			dialog.FilterIndex = _FilterIndex;
			dialog.InitialDirectory = DefaultFolderPath;



			if (dialog.ShowDialog() == DialogResult.OK)
			{
				GetSelectedFileExtFromDialogFileName(dialog.FileName);
				SelectedFile = dialog.FileName;
			}
			else
			{
				SelectedFile = string.Empty;
			}

			dialog.Dispose();
		}

		/// <summary>
		/// Processes the file name and attempts to get the extension used.
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		private bool GetSelectedFileExtFromDialogFileName(string fileName)
		{
			if (string.IsNullOrWhiteSpace(fileName)) return false;
			string result;
			string[]	split;
			int			length;

			result = string.Empty;
			split = fileName.Split('.');
			length = split.Length;
			if (length <= 0) return false;

			bool checkCombination = false;
			foreach (var item in _Extensions)
			{
				// Check for combinational
				if (item.Value.Contains('.')) checkCombination = true;
			}

			result = split[length - 1];
			if (checkCombination && length > 1) result = split[length - 2] + "." + result;

			if (string.IsNullOrWhiteSpace(result))
			{
				return false;
			}

			SelectedFileExt = result;
			return true;
		}

		private void SetFilterIndex(int index)
		{
			// Guard clause!
			if (_Extensions == null || !_Extensions.Any())
				_FilterIndex = 1;

			// Set Filter Index
			else if (index > _Extensions.Count())
				_FilterIndex = 1;

			else if (index < 1)
				_FilterIndex = 1;

			else
				_FilterIndex = index;
		}

		#endregion Methods
	}
}
