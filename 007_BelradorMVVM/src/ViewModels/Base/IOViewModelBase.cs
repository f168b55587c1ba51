/*
 * A generic base view model that loads and saves a model of type TModel through a file
 * serialization helper, using Windows Forms open and save dialogs or explicit paths. Derived
 * classes supply the Model property and register file extensions with export-format descriptions,
 * and the dialogs build their filters from those. Loading can check the file's version against
 * CurrentVersion before deserializing. After a load it can raise PropertyChanged for every model
 * property, so bindings refresh. Save state, error text, busy flags and the load/save commands are
 * kept in sync through FileLoading, FileLoaded, FileSaving and FileSaved events.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Modules.FileCommands;
using Belrador.MVVM.Utils.Serialization;
using Prism.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Belrador.MVVM.ViewModels.Base
{
    public abstract class IOViewModelBase<TModel> : ValidatableBindableBase, IFileViewModelBase, IFileCommands, IDisposable
            where TModel : class, new()
    {
        #region Constructor

        /// <summary>
        /// Reads the view-model and group names from the info provider and passes them on, so both
        /// constructors share one initialization path.
        /// </summary>
        public IOViewModelBase(EventAggregator eventAggregator, IFileViewModelInfoProvider viewModelInfo, bool injectCommands = false) 
            : this(eventAggregator, viewModelInfo.GetViewModelName(), viewModelInfo.GetGroupName(), injectCommands)
        {
        }

        /// <summary>
        /// All parameters are optional, so with defaults no commands are injected and the
        /// view-model name stays null.
        /// </summary>
        public IOViewModelBase(EventAggregator eventAggregator = null, string viewModelName = null, string groupName = null, bool injectCommands = false)
        {
            FileName = string.Empty;
            FileSavedAt = string.Empty;
            // _Extensions is created before Initialize so the property setters that add entries to
            // it always find a dictionary.
            _Extensions = new Dictionary<string, string>();
            _ViewModelName = viewModelName;
            // Initialize must run before InjectFileCommands because it creates the four commands
            // the injector receives through this instance.
            Initialize();
            if(injectCommands) InjectFileCommands(eventAggregator, groupName);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds a dialog filter with one entry per registered extension and a trailing catch-all
        /// entry. For example, Extensions {"xml": "Config"} gives "Config files (*.xml)|*.xml|All
        /// files (*.*)|*.*".
        /// </summary>
        private string BuildFilter()
        {
            List<string> extensionList = new List<string>();
            string filter = string.Empty;

            // Build the filter using the export format
            foreach (KeyValuePair<string, string> kvp in Extensions)
            {
                // Index 1 is the dictionary value (the format description) and index 0 is the key
                // (the extension), so the description leads each entry.
                extensionList.Add(string.Format("{1} files (*.{0})|*.{0}", kvp.Key, kvp.Value));
            }

            foreach (string ext in extensionList)
            {
                filter += string.Format("{0}|", ext);
            }

            // The catch-all entry is always last, so with no registered extensions the filter
            // holds only this entry.
            filter += ("All files (*.*)|*.*");

            return filter;
        }

        /// <summary>
        /// Only picks a file name: on OK it stores the chosen path in SelectedFileName and returns
        /// true, but it writes nothing. SaveToSelectedFilePath does the saving afterwards.
        /// </summary>
        private bool CallSaveDialog()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = DefaultExtension;
            sfd.Filter = BuildFilter();
            // Preselects the filter entry that matches SelectedFileExt instead of always the first
            // one, as Save and Load do.
            sfd.FilterIndex = GetExtensionIndex();
            sfd.InitialDirectory = DefaultFolder;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                SelectedFileName = sfd.FileName;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Throws instead of returning a flag, so inside LoadFromPath an incompatible file ends in
        /// the catch block with FileErrorMessage set and the load returns false.
        /// </summary>
        private void CheckFileVersionCompatibility(string path)
        {
            var version = _SerializationHelper.GetFileVersion(path);

            var isCompatible = GetIsFileVersionCompatibleWithCurrentVersion(version);

            if (!isCompatible)
            {
                throw new Exception(string.Format("Current version {0} is incompatible with file version {1}", CurrentVersion, version));
            }
        }

        /// <summary>
        /// Returns the 1-based position of SelectedFileExt among the Extensions keys, which matches
        /// the filter built by BuildFilter from the same dictionary. With keys "CSV", "XML", "JSON"
        /// and SelectedFileExt "xml", the upper-cased "XML" matches the second key and 2 is
        /// returned.
        /// </summary>
        private int GetExtensionIndex()
        {
            var index = 0;
            foreach (var extensionKVP in Extensions)
            {
                index++;
                // The selected extension is upper-cased but the key is not, so only keys stored in
                // upper case can match.
                if(extensionKVP.Key.Equals(SelectedFileExt.ToUpper()))
                {
                    return index;
                }
            }

            // Falls back to the first filter entry when nothing matches.
            return 1;
        }

        /// <summary>
        /// Decides in order: a TModel that is not IVersionable, or an empty CurrentVersion, always
        /// passes. An empty file version fails. An exact match or a version added through
        /// AddCompatibleVersion passes, and anything else fails.
        /// </summary>
        private bool GetIsFileVersionCompatibleWithCurrentVersion(string fileVersion)
        {
            
             // TModel has a new() constraint, so a throwaway instance is created only to test
             // whether the type implements IVersionable.
             var versionable = Activator.CreateInstance<TModel>() as IVersionable;
            if (versionable == null) return true;
            if (string.IsNullOrWhiteSpace(CurrentVersion)) return true;
            if (string.IsNullOrWhiteSpace(fileVersion)) return false;
            if (fileVersion == CurrentVersion) return true;
            if (_CompatibleVersions.Contains(fileVersion)) return true;

            return false;
        }

        /// <summary>
        /// Derives SelectedFileExt from the text after the last dot of the chosen path. It takes
        /// the last two dot-separated parts when any registered format description contains a dot.
        /// For "C:\d\run.cfg.xml" this gives "xml", or "cfg.xml" in the compound case.
        /// </summary>
        private bool GetSelectedFileExtFromDialogFileName(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName)) return false;

            var extension = string.Empty;
            var extensionAreas = fileName.Split('.');
            var extensionAreasCount = extensionAreas.Length;
            if (extensionAreasCount <= 0) return false;

            var hasCompoundExtension = false;
            foreach (var kvp in Extensions)
            {
                // The check is made on the dictionary values (format descriptions), not on the
                // extension keys.
                if (kvp.Value.Contains('.')) hasCompoundExtension = true;
            }
            extension = extensionAreas[extensionAreasCount - 1];
            if (hasCompoundExtension && extensionAreasCount > 1)
                extension = extensionAreas[extensionAreasCount - 2] + "." + extension;

            if (string.IsNullOrWhiteSpace(extension)) return false;

            SelectedFileExt = extension;
            return true;


        }

        /// <summary>
        /// Resets the loading flag, sets the default save message, seeds the save ignore list and
        /// creates the four file commands.
        /// </summary>
        private void Initialize()
        {
            _IsFileLoading = false;
            _RequireSaveMessage = "Save Required";
            _RequiredSaveIgnoreList = new List<string>();
            // These property names form the initial ignore list, which derived classes read
            // through RequiredSaveIgnoreList and extend through AddToIgnoreList.
            _RequiredSaveIgnoreList.Add("IsFileLoading");
            _RequiredSaveIgnoreList.Add("IsFileLoaded");
            _RequiredSaveIgnoreList.Add("FileName");
            _RequiredSaveIgnoreList.Add("Model");
            _RequiredSaveIgnoreList.Add("RequireSave");
            _RequiredSaveIgnoreList.Add("FileSavedAt");
            _RequiredSaveIgnoreList.Add("Errors");
            SaveCommand = new BelradorCommand(SaveExecute, SaveCanExecute, true);
            LoadCommand = new BelradorCommand(LoadExecute, LoadCanExecute, true);
            SaveDefaultCommand = new BelradorCommand(SaveDefaultExecute, SaveDefaultCanExecute, true);
            LoadDefaultCommand = new BelradorCommand(LoadDefaultExecute, LoadDefaultCanExecute, true);
            // The save commands can't execute while validation errors exist, so every change in
            // the error set must re-query them.
            ErrorsChanged += IOViewModelBase_ErrorsChanged;
        }

        private void InjectFileCommands(EventAggregator eventAggregator, string groupName)
        {
            // The injector is disposed right after SetValue, so it only hands this instance over
            // and is not kept.
            using (var commandInjector = new FileCommandsInjector(eventAggregator, _ViewModelName, groupName))
            {
                commandInjector.SetValue(this);
            }
        }

        private void IOViewModelBase_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            SaveCommand.RaiseCanExecuteChanged();
            SaveDefaultCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Unlike CallLoadDialog, this always preselects the first filter entry and loads the
        /// chosen file at once through LoadFromPath. Cancelling returns false without touching any
        /// state.
        /// </summary>
        private bool Load()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.DefaultExt = DefaultExtension;
            ofd.Filter = BuildFilter();
            ofd.FilterIndex = 1;
            ofd.InitialDirectory = _DefaultFolder;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                return LoadFromPath(ofd.FileName);
            }
            else return false;
        }

        private bool LoadCanExecute(object arg)
        {
            return true;
        }

        private bool LoadDefaultCanExecute(object arg)
        {
            return true;
        }

        private void LoadExecute(object arg)
        {
            Load();
        }

        /// <summary>
        /// The loaded event carries FileName, which LoadFromPath has already set to the loaded
        /// path.
        /// </summary>
        private void RaiseFileLoaded()
        {
            if (FileLoaded != null) FileLoaded(this, FileName);
        }

        private void RaiseFileLoading(string path)
        {
            if (FileLoading != null) FileLoading(this, path);
        }

        private void RaiseFileSaved()
        {
            if (FileSaved != null) FileSaved(this, FileName);
        }

        /// <summary>
        /// Shows the save dialog with the first filter entry preselected and hands the chosen path
        /// to SaveToPath. SaveToPath may drop repeated extensions before writing.
        /// </summary>
        private bool Save()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = DefaultExtension;
            sfd.Filter = BuildFilter();
            sfd.FilterIndex = 1;
            sfd.InitialDirectory = DefaultFolder;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                return SaveToPath(sfd.FileName);
            }
            else return false;
        }

        /// <summary>
        /// Validation errors are the only thing that blocks saving. An empty Model still enables
        /// the command, and SaveToPath then returns false.
        /// </summary>
        private bool SaveCanExecute(object arg)
        {
            if (HasErrors) return false;

            return true;
        }

        private bool SaveDefaultCanExecute(object arg)
        {
            if (HasErrors) return false;

            return true;
        }

        private void SaveExecute(object arg)
        {
            Save();
        }
       

        /// <summary>
        /// Fills SelectedFileExt only when it is blank, from DefaultExtension or else the marker
        /// "NONE", so an extension already chosen is never overwritten.
        /// </summary>
        private void SetSelectedFileExtIfEmpty()
        {
            if(!string.IsNullOrWhiteSpace(SelectedFileExt))
            {
                return;
            }
            if(string.IsNullOrWhiteSpace(DefaultExtension))
            {
                SelectedFileExt = "NONE";
                return;
            }
            SelectedFileExt = DefaultExtension;
        }

        /// <summary>
        /// Collapses repeated registered extensions in the file name part of a path. With key
        /// "xml", "C:\d\run.xml.xml" becomes "C:\d\run.xml". Names holding no registered extension
        /// are returned unchanged, and no extension is appended.
        /// </summary>
        private string TrimDuplicateFileExtensions(string fileName)
        {
            
            if (string.IsNullOrWhiteSpace(fileName)) return fileName;
            if (Extensions == null || !Extensions.Any()) return fileName;

            bool hasFileExtension = false;
            string fileNameExtension = "";
            var name = Path.GetFileName(fileName);
            // Only the first registered extension found in the name is used, in dictionary order,
            // and the match is case-sensitive.
            foreach(var fileExtension in Extensions.Keys)
            {
                if(name.Contains("." + fileExtension))
                {
                    hasFileExtension = true;
                    fileNameExtension = fileExtension;
                    break;
                }
            }
            if (!hasFileExtension) return fileName;
            if (string.IsNullOrWhiteSpace(fileNameExtension)) fileNameExtension = DefaultExtension;
            var subscribeExtension = "." + fileNameExtension;
            // Replace removes every occurrence of the extension in the file name, not only
            // trailing ones. "my.xmlfile.xml" becomes "myfile" and then "myfile.xml". The
            // directory part is kept as is.
            var fileNameWithoutExtension = fileName.Substring(0, fileName.Length - name.Length) + name.Replace(subscribeExtension, "");
            return fileNameWithoutExtension + subscribeExtension;
        }

        /// <summary>
        /// Sets Version, in TModel, to current IOViewModelBase.CurrentVersion
        /// </summary>
        private void UpdateModelToCurrentVersion()
        {
            // Runs before each save, so a versionable model is always written with the current
            // version. When CurrentVersion is blank, the model's own version is left alone.
            var versionableModel = Model as IVersionable;

            if (versionableModel != null && !string.IsNullOrWhiteSpace(CurrentVersion))
                versionableModel.Version = CurrentVersion;
        }

        #endregion

        #region Events

        public delegate void FileLoadedHandler(object sender, string fileName);

        /// <summary>
        /// Raised after a successful load with the loaded path. IsFileLoading is already false when
        /// it fires.
        /// </summary>
        public event FileLoadedHandler FileLoaded;

        public delegate void FileLoadingHandler(object sender, string fileName);

        /// <summary>
        /// Raised before the version check and deserialization, with the requested path, even if
        /// the load later fails.
        /// </summary>
        public event FileLoadingHandler FileLoading;

        public delegate void FileSavedHandler(object sender, string fileName);

        /// <summary>
        /// Raised only after a successful write, with the path actually used.
        /// </summary>
        public event FileSavedHandler FileSaved;

        public delegate void FileSavingHandler(object sender, string fileName);

        /// <summary>
        /// Raised before serialization with the path after duplicate extensions are trimmed. It is
        /// also raised when the save later fails.
        /// </summary>
        public event FileSavingHandler FileSaving;

        #endregion

        #region Commands

        public BelradorCommand LoadCommand { get; private set; }

        public BelradorCommand LoadDefaultCommand { get; private set; }

        public BelradorCommand SaveCommand { get; private set; }

        public BelradorCommand SaveDefaultCommand { get; private set; }

        #endregion

        #region Private Members

        /// <summary>
        /// Maps each file extension (key) to the export-format description shown in the dialog
        /// filter (value).
        /// </summary>
        private readonly Dictionary<string, string> _Extensions;

        /// <summary>
        /// When true, a successful load calls RefreshProperties so bindings see the new model.
        /// </summary>
        private bool _AutoBroadcastOnFileLoad = true;

        /// <summary>
        /// When true, RefreshProperties also raises change notifications for the property names of
        /// elements in collection properties.
        /// </summary>
        private bool _BroadcastCollectionsOnFileLoaded = false;

        /// <summary>
        /// Starts false, so the version check on load is off until
        /// EnableFileVersionCompatiblityChecking is called.
        /// </summary>
        private bool _CheckFileVersionCompatibility;

        /// <summary>
        /// Extra file versions accepted on load besides an exact match with CurrentVersion.
        /// </summary>
        private List<string> _CompatibleVersions = new List<string>();

        private string _DefaultExtension;

        private string _DefaultFolder;

        private string _DefaultSelectedExportFormat;

        private string _ErrorMessage;

        private string _FileName;

        private string _FileSavedAt;

        private bool _IsFileLoaded;

        private bool _IsFileLoading;

        private List<string> _RequiredSaveIgnoreList;

        private bool _RequireSave;

        private string _RequireSaveMessage;

        private string _SelectedFileExt;

        private string _SelectedFileName;

        private BelradorFileSerializationHelper<TModel> _SerializationHelper = new BelradorFileSerializationHelper<TModel>();

        private string _ViewModelName;

        private Dictionary<string, string> Extensions
        {
            get
            {
                return _Extensions;
            }
        }

        #endregion

        #region Protected Methods and Properties

        /// <summary>
        /// Derived classes own the model storage. LoadFromPath assigns the deserialized instance
        /// here, and SaveToPath serializes whatever this returns.
        /// </summary>
        protected abstract TModel Model { get; set; }

        /// <summary>
        /// Blank versions are ignored and duplicates are added only once.
        /// </summary>
        protected void AddCompatibleVersion(string version)
        {
            if (string.IsNullOrWhiteSpace(version)) return;
            if (!_CompatibleVersions.Contains(version)) _CompatibleVersions.Add(version);
        }

        protected void AddCompatibleVersions(IEnumerable<string> versions)
        {
            if (versions == null) return;
            foreach (string version in versions)
                AddCompatibleVersion(version);
        }

        /// <summary>
        /// Shares its backing field with DefaultExtension and raises DefaultExtension's change
        /// notification. Unlike DefaultExtension, it doesn't fill SelectedFileExt when that is
        /// empty.
        /// </summary>
        [Obsolete("Use DefaultExtension")]
        public string Extension
        {
            get
            {
                return _DefaultExtension;
            }
            protected set
            {
                if (SetProperty(ref _DefaultExtension, value, "DefaultExtension"))
                    if(!_Extensions.ContainsKey(value) && !string.IsNullOrEmpty(DefaultSelectedExportFormat))
                        _Extensions.Add(value, DefaultSelectedExportFormat);
            }
        }

        /// <summary>
        /// Registers an extension with itself as the format description, so the filter reads like
        /// "xml files (*.xml)|*.xml". Blank and already registered extensions are ignored.
        /// </summary>
        protected void AddExtensionAndExportFormat(string extension)
        {
            if (string.IsNullOrWhiteSpace(extension))
            {
                return;
            }
            if(Extensions.ContainsKey(extension))
            {
                return;
            }
            Extensions.Add(extension, extension);
        }

        /// <summary>
        /// No duplicate check is made, so the same name can appear more than once.
        /// </summary>
        protected void AddToIgnoreList(string propertyName)
        {
            _RequiredSaveIgnoreList.Add(propertyName);
        }

        /// <summary>
        /// Lets the user pick a file and records its extension and path without loading it. If no
        /// extension can be derived from the chosen name, it returns false and SelectedFileName
        /// keeps its old value.
        /// </summary>
        protected bool CallLoadDialog()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.DefaultExt = DefaultExtension;
            ofd.Filter = BuildFilter();
            ofd.FilterIndex = GetExtensionIndex();
            ofd.InitialDirectory = _DefaultFolder;


            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (!GetSelectedFileExtFromDialogFileName(ofd.FileName))
                {
                    return false;
                }
                SelectedFileName = ofd.FileName;
                return true;
            }
            else return false;
        }

        protected void DisableAutoBroadcastOnFileLoad()
        {
            _AutoBroadcastOnFileLoad = false;
        }

        protected void DisableFileVersionCompatiblityChecking()
        {
            _CheckFileVersionCompatibility = false;
        }

        /// <summary>
        /// Treats a missing file, a zero-length file or any exception while checking as "no default
        /// file". Exceptions are written to debug output and not rethrown.
        /// </summary>
        protected bool DoesDefaultFileExist()
        {
            try
            {
                if (!File.Exists(DefaultFilePath)) return false;

                var fileSize = new FileInfo(DefaultFilePath).Length;

                if (fileSize <= 0) return false;

                return true;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
            }

            return false;
        }

        protected List<string> RequiredSaveIgnoreList
        {
            get
            {
                // Lazily recreates the list if it is null, so callers never get null.
                if (_RequiredSaveIgnoreList == null) _RequiredSaveIgnoreList = new List<string>();
                return _RequiredSaveIgnoreList;
            }
        }

        protected void EnableAutoBroadcastOnFileLoad()
        {
            _AutoBroadcastOnFileLoad = true;
        }

        protected void EnableBroadcastCollectionOnFileLoad()
        {
            _BroadcastCollectionsOnFileLoaded = true;
        }
        
        protected void DisableBroadcastCollectionOnFileLoad()
        {
            _BroadcastCollectionsOnFileLoaded = false;
        }

        protected void EnableFileVersionCompatiblityChecking()
        {
            _CheckFileVersionCompatibility = true;
        }

        protected void LoadDefaultExecute(object arg)
        {
            LoadFromDefaultFilePath();
        }

        /// <summary>
        /// Uses the same load path as any other file, so events, version checks and error handling
        /// are the same.
        /// </summary>
        protected bool LoadFromDefaultFilePath()
        {
            return LoadFromPath(DefaultFilePath);
        }

        /// <summary>
        /// When set, RefreshProperties calls PreventInvalidRangeValues before broadcasting property
        /// changes.
        /// </summary>
        private bool _PreventInvalidValuesOnFileLoad;

        public void PreventInvalidValuesOnFileLoad()
        {
            _PreventInvalidValuesOnFileLoad = true;
        }

        public void AllowInvalidValuesOnFileLoad()
        {
            _PreventInvalidValuesOnFileLoad = false;
        }

        /// <summary>
        /// Raises PropertyChanged on this view model once for each public property name of the
        /// model's runtime type. View model properties named like model properties therefore
        /// refresh their bindings. It does nothing when Model is null or a refresh is already
        /// running.
        /// </summary>
        protected void RefreshProperties()
        {
            if (Model == null) return;

            // Guards against re-entry, since PropertyChanged handlers can call back into code that
            // refreshes again.
            if(IsRefreshing)
            {
                return;
            }

            IsRefreshing = true;
            
            if(_PreventInvalidValuesOnFileLoad)
                PreventInvalidRangeValues();
            try
            {
                foreach (PropertyInfo property in Model.GetType().GetProperties())
                {
                    if (_BroadcastCollectionsOnFileLoaded)
                    {
                        if (typeof(ICollection).IsAssignableFrom(property.PropertyType))
                        {
                            var collection = (ICollection)property.GetValue(Model);
                            // A null collection property throws here. The catch below then ends
                            // the remaining notifications, but the method still goes on to reset
                            // IsRefreshing.
                            foreach (var element in collection)
                            {
                                foreach (var collectionProperty in element.GetType().GetProperties())
                                {
                                    OnPropertyChanged(collectionProperty.Name);
                                }
                            }
                        }
                    }
                    OnPropertyChanged(property.Name);
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine("IOViewModelBase.RefreshProperties() Exception");
                Trace.WriteLine(exc.Message);
                Trace.WriteLine(exc.StackTrace);
            }

            // AllowInvalidRangeValues is scheduled about 500 ms later whether or not it was
            // prevented. IsRefreshing is cleared right away and doesn't wait for it.
            Task.Delay(500).ContinueWith(_ => AllowInvalidRangeValues());
            IsRefreshing = false;
        }

        protected void RemoveExtensionAndExportFormat(string extension)
        {
            if (string.IsNullOrWhiteSpace(extension))
            {
                return;
            }
            if (!Extensions.ContainsKey(extension))
            {
                return;
            }
            Extensions.Remove(extension);
        }

        /// <summary>
        /// The result of the save is discarded. Failure is reported only through FileErrorMessage.
        /// </summary>
        protected void SaveDefaultExecute(object arg)
        {
            SaveToPath(DefaultFilePath);
        }

        /// <summary>
        /// The argument is not used. Null checks let this run before Initialize has created the
        /// commands.
        /// </summary>
        protected void UpdateSaveCommandsCanExecute(object arg)
        {
            if (SaveCommand != null) SaveCommand.RaiseCanExecuteChanged();
            if (SaveDefaultCommand != null) SaveDefaultCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region IFileViewModelBase Implementation

        #region IFileViewModelBase Public Methods and Properties

        /// <summary>
        /// A blank value turns off both the version restriction on load and version stamping on
        /// save.
        /// </summary>
        public string CurrentVersion { get; protected set; }

        /// <summary>
        /// Writes the same field as DefaultSelectedExportFormat and raises that property's change
        /// notification.
        /// </summary>
        [Obsolete("Use DefaultSelectedExportFormat")]
        public string SelectedExportFormat
        {
            get
            {
                return _DefaultSelectedExportFormat;
            }
            set
            {
                if(SetProperty(ref _DefaultSelectedExportFormat, value, "DefaultSelectedExportFormat"))
                    if (!string.IsNullOrEmpty(DefaultExtension) && !_Extensions.ContainsKey(DefaultExtension) && !string.IsNullOrEmpty(value))
                        _Extensions.Add(DefaultExtension, value);
            }
        }

        /// <summary>
        /// Together with DefaultSelectedExportFormat, this registers the default extension once
        /// both are non-empty, in either order of assignment. With DefaultExtension "xml" and
        /// format "Config", the entry "xml" -&gt; "Config" is added. A later change of the format
        /// doesn't update an existing entry.
        /// </summary>
        public string DefaultExtension
        { 
            get
            {
                return _DefaultExtension;
            }
            protected set
            {
                if(SetProperty(ref _DefaultExtension, value) )
                {
                    if(!_Extensions.ContainsKey(value) && !string.IsNullOrEmpty(DefaultSelectedExportFormat))
                        _Extensions.Add(value, DefaultSelectedExportFormat);
                    SetSelectedFileExtIfEmpty();
                }
            }
        }

        /// <summary>
        /// Plain field with no change notification. DefaultFilePath appends to it directly, so it
        /// should end with a path separator.
        /// </summary>
        public string DefaultFolder
        {
            get
            {
                return _DefaultFolder;
            }
            set
            {
                _DefaultFolder = value;
            }
        }

        /// <summary>
        /// When DefaultExtension is still empty, nothing is registered here. The DefaultExtension
        /// setter adds the pair later.
        /// </summary>
        public string DefaultSelectedExportFormat
        {
            get
            {
                return _DefaultSelectedExportFormat;
            }
            set
            {
                if(SetProperty(ref _DefaultSelectedExportFormat, value) )
                {
                    if (string.IsNullOrEmpty(DefaultExtension)) return;
                    if (!_Extensions.ContainsKey(DefaultExtension) && !string.IsNullOrEmpty(value))
                        _Extensions.Add(DefaultExtension, value);
                }
            }
        }

        public string FileErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }
            protected set
            {
                SetProperty(ref _ErrorMessage, value);
            }
        }

        /// <summary>
        /// ShortFileName is computed from FileName, so its change notification is raised alongside.
        /// </summary>
        public string FileName
        {
            get
            {
                return _FileName;
            }
            protected set
            {
                if(SetProperty(ref _FileName, value) )
                    OnPropertyChanged("ShortFileName");
            }
        }

        public string FileSavedAt
        {
            get
            {
                return _FileSavedAt;
            }
            protected set
            {
                SetProperty(ref _FileSavedAt, value);
            }
        }

        /// <summary>
        /// Set only by LoadFromPath, from the outcome of the most recent load that got past
        /// deserialization.
        /// </summary>
        public bool IsFileLoaded
        {
            get
            {
                return _IsFileLoaded;
            }
            private set
            {
                SetProperty(ref _IsFileLoaded, value);
            }
        }

        public bool IsFileLoading
        {
            get
            {
                return _IsFileLoading;
            }
            protected set
            {
                SetProperty(ref _IsFileLoading, value);
            }
        }

        public bool IsRefreshing { get; private set; }

        /// <summary>
        /// Cleared after every successful load or save. Any other code may set it.
        /// </summary>
        public bool RequireSave
        {
            get
            {
                return _RequireSave;
            }
            set
            {
                SetProperty(ref _RequireSave, value);
            }
        }

        /// <summary>
        /// Derived classes can override this to replace the default "Save Required" text.
        /// </summary>
        public virtual string RequireSaveMessage
        {
            get
            {
                return _RequireSaveMessage;
            }
        }

        /// <summary>
        /// Set by the extension derived from a chosen file name, by SetSelectedFileExt, or by
        /// DefaultExtension when empty. It decides which filter entry CallSaveDialog and
        /// CallLoadDialog preselect.
        /// </summary>
        public string SelectedFileExt
        {
            get
            {
                return _SelectedFileExt;
            }
            private set
            {
                SetProperty(ref _SelectedFileExt, value);
            }
        }

        public string SelectedFileName
        {
            get
            {
               return _SelectedFileName;
            }
            private set
            {
                SetProperty(ref _SelectedFileName, value);
            }
        }

        /// <summary>
        /// Shows FileName with every occurrence of DefaultFolder removed. With DefaultFolder
        /// "C:\cfg\" and FileName "C:\cfg\a.xml", it gives "a.xml". It shows "File Not Loaded" when
        /// FileName is blank.
        /// </summary>
        public string ShortFileName
        {
            get
            {
                string tempFileName = "";
                if(string.IsNullOrWhiteSpace(FileName))
                {
                    tempFileName = "File Not Loaded";
                }
                else
                {
                    var shortedFileName = string.IsNullOrEmpty(DefaultFolder) ? FileName : FileName.Replace(DefaultFolder, "");
                    tempFileName = string.Format("{0}", shortedFileName);
                }
                return tempFileName;
            }
        }

        #endregion

        #region IFileViewModelBase Protected Methods and Properties

        /// <summary>
        /// Joins the folder, "Default" and the default extension with no separator between folder
        /// and name. "C:\cfg\" and "xml" give "C:\cfg\Default.xml".
        /// </summary>
        protected virtual string DefaultFilePath
        {
            get
            {
                var defaultName = "Default";
                var defaultFilePath = string.Format("{0}{1}.{2}", _DefaultFolder, defaultName, DefaultExtension);
                return defaultFilePath;
            }
        }

        #endregion

        #endregion

        #region IFileCommands Implementation

        #region IFileCommands Public Methods

        /// <summary>
        /// Loads in this order: set the busy flag, raise FileLoading, optionally check the version,
        /// deserialize, assign Model, optionally refresh bindings, then reset save state and record
        /// the path. Any failure is caught, reported in FileErrorMessage and traced, and false is
        /// returned. A failure before the model assignment leaves Model, FileName and IsFileLoaded
        /// as they were.
        /// </summary>
        public bool LoadFromPath(string path)
        {
            bool success = false;
            try
            {
                IsFileLoading = true;
                RaiseFileLoading(path);

                if (_CheckFileVersionCompatibility) CheckFileVersionCompatibility(path);

                var deserializedResult = _SerializationHelper.Deserialize(path);

                if (!deserializedResult.WasSuccessful) throw new Exception(string.Format

                    ("Deserialization Failed. Error: {0}", deserializedResult.ErrorMessage));

                success = true;
                // Model is assigned before FileName is updated, so during RefreshProperties
                // FileName still holds the previous path.
                Model = deserializedResult.DeserializedModel;

                if (_AutoBroadcastOnFileLoad)
                    RefreshProperties();
                
                if(!string.IsNullOrWhiteSpace(FileName))
                    success = deserializedResult.WasSuccessful;

                IsFileLoaded = success;

                RequireSave = false;
                FileSavedAt = "";
                FileName = path;
            }
            catch (Exception exc)
            {
                string pathWasNull = "Path is null or empty";
                FileErrorMessage = string.Format("LoadFromPath {0} Error: {1}", string.IsNullOrEmpty(path) ? pathWasNull : path, exc.Message);
                Trace.WriteLine(FileErrorMessage);
                Trace.WriteLine(exc.StackTrace);
            }
            // Cleared after the try block, so the busy flag drops on success and on failure alike.
            IsFileLoading = false;
            if (success) RaiseFileLoaded();
            return success; 
        }

        /// <summary>
        /// Returns false at once, with no events, when there is no model. Otherwise it trims
        /// duplicate extensions, stamps the version and serializes. On success it clears
        /// RequireSave and records the path and a local short-time save stamp.
        /// </summary>
        public bool SaveToPath(string path)
        {
            if (Model == null) return false;

            var pathWithNoExtraExtensions = TrimDuplicateFileExtensions(path);

            // Raised outside the try block, so an exception from a handler reaches the caller
            // instead of FileErrorMessage.
            if (FileSaving != null) FileSaving(this, pathWithNoExtraExtensions);

            bool success = false;
            try
            {
                UpdateModelToCurrentVersion();

                var serializeResult = _SerializationHelper.Serialize(pathWithNoExtraExtensions, Model);

                // The message records whether the failure came from the stream writer or the XML
                // serializer, as reported by the helper.
                if (!serializeResult.WasSuccessful) throw new Exception(string.Format("Serialization Failed.  " +
                    "Was StreamWriter: {0}, Was Xml Serializer: {1}, Error: {2}",
                    serializeResult.WasStreamWriterError, serializeResult.WasXmlSerializerError, serializeResult.ErrorMessage));

                success = true;

                RequireSave = false;
                FileName = pathWithNoExtraExtensions;
                FileSavedAt = string.Format("File Saved. {0}", DateTime.Now.ToShortTimeString());
            }
            catch (Exception exc)
            {
                FileErrorMessage = string.Format("StreamWriter: {0} Error: {1}", 
                    pathWithNoExtraExtensions, exc.Message);
                Trace.WriteLine(FileErrorMessage);
                Trace.WriteLine(exc.StackTrace);
            }
            if (success) RaiseFileSaved();
            return success;
        }

        /// <summary>
        /// Opens the save dialog with SelectedFileExt preselected and saves to the chosen path.
        /// Cancelling returns false without saving.
        /// </summary>
        public bool SaveToSelectedFilePath()
        {
            if (!CallSaveDialog())
            {
                return false;
            }
            return SaveToPath(SelectedFileName);
        }

        /// <summary>
        /// Lets callers choose which filter entry the next CallSaveDialog or CallLoadDialog
        /// preselects.
        /// </summary>
        public void SetSelectedFileExt(string selectedFileExt)
        {
            SelectedFileExt = selectedFileExt;
        }

        #endregion

        #endregion
        #region IDisposable Implementation

        private bool _Disposed;

        /// <summary>
        /// The finalizer runs the same cleanup with disposing false, so the helper reference is
        /// dropped on either path.
        /// </summary>
        ~IOViewModelBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Idempotent through _Disposed. Once the helper is nulled, a later save fails inside
        /// SaveToPath's try block and returns false. A later load does the same once it reaches the
        /// helper.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;

            if (disposing)
            {
            }

            _SerializationHelper = null;

            _Disposed = true;
        }
        #endregion
    }
}
