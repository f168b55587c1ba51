/*
 * Provides a base for view models that persist a TModel to files. All file work is delegated to a
 * BelradorFileHandler<TModel> in _FileHandler, whose state is exposed as read-only pass-through
 * properties and whose events are exposed as forwarding events. Construction wires four commands
 * to the handler's load and save calls and subscribes to the handler, so a loaded model replaces
 * Model and, by default, triggers a property refresh. The save commands are gated on validation
 * errors from ValidatableBindableBase. The second class adds a TPublisher that watches the current
 * model, marks the file as needing a save when it changes, and is restarted each time the model is
 * swapped.
 */
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Utils.FileHandler;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Diagnostics;
using Prism.Events;
using Belrador.MVVM.Models;
using Belrador.MVVM.Commands;

namespace Belrador.MVVM.ViewModels.Base
{
    /// <summary>
    /// Base class for MVVM ViewModels with file persistance.
    /// </summary>
    /// <typeparam name="TModel">The backing data model for this viewmodel</typeparam>
    public abstract class BelradorFileViewModelBase<TModel>
        : ValidatableBindableBase
        , IFileViewModelBase
        , IFileHandler<TModel>
        , IFileHandlerCommands
        , IDisposable
        where TModel : class, new()
    {
        #region Fields

        /// <summary>
        /// Owns the file state this class exposes. It is created at field initialization, so it
        /// exists before the constructor's Initialize subscribes to it, and it is disposed by
        /// Dispose(true).
        /// </summary>
        private BelradorFileHandler<TModel> _FileHandler = new BelradorFileHandler<TModel>();
        /// <summary>
        /// Starts as a fresh TModel so Model is non-null before any file is loaded; SetModel
        /// replaces it and Dispose sets it to null.
        /// </summary>
        private TModel _Model = Activator.CreateInstance<TModel>();


        /// <summary>
        /// When true, each FileLoaded raises PropertyChanged for every model property name;
        /// Initialize turns it on.
        /// </summary>
        private bool _RefreshPropertiesOnFileLoaded;
        /// <summary>
        /// Guards Dispose(bool) so its cleanup runs once. It is private, so derived classes keep
        /// their own flag.
        /// </summary>
        private bool _Disposed;

        private Boolean _IsRefreshing;
        private BelradorCommand _LoadCommand;
        private BelradorCommand _LoadDefaultCommand;
        private BelradorCommand _SaveCommand;
        private BelradorCommand _SaveDefaultCommand;

        #endregion

        #region Constructors

        public BelradorFileViewModelBase()
        {
            Initialize();
        }

        #endregion

        #region Events

        /// <summary>
        /// Each forwarding event attaches the subscriber directly to the matching _FileHandler
        /// event, so subscribers are called whenever the handler raises it, and removal works the
        /// same way.
        /// </summary>
        public event FileLoadedHandler<TModel> FileLoaded
        {
            add
            {
                _FileHandler.FileLoaded += value;
            }

            remove
            {
                _FileHandler.FileLoaded -= value;
            }
        }

        public event FileLoadingHandler FileLoading
        {
            add
            {
                _FileHandler.FileLoading += value;
            }

            remove
            {
                _FileHandler.FileLoading -= value;
            }
        }
        
        public event FileSavedHandler FileSaved
        {
            add
            {
                _FileHandler.FileSaved += value;
            }

            remove
            {
                _FileHandler.FileSaved -= value;
            }
        }

        public event FileSavingHandler FileSaving
        {
            add
            {
                _FileHandler.FileSaving += value;
            }

            remove
            {
                _FileHandler.FileSaving -= value;
            }
        }
        #endregion

        #region Properties

        #region Public

        /// <summary>
        /// These read-only properties return the handler's current values.
        /// _FileHandler_PropertyChanged re-raises the handler's change names on this instance, so
        /// bindings to same-named properties update.
        /// </summary>
        public string DefaultExtension
        {
            get
            {
                return _FileHandler.DefaultExtension;
            }
        }

        /// <summary>
        /// Default folder to use for file chooser dialog
        /// </summary>
        public string DefaultFolder
        {
            get
            {
                return _FileHandler.DefaultFolder;
            }
        }

        public string DefaultSelectedExportFormat
        {
            get
            {
                return _FileHandler.DefaultSelectedExportFormat;
            }
        }

        public String FileErrorMessage
        {
            get
            {
                return _FileHandler.FileErrorMessage;
            }
        }

        public String FileName
        {
            get
            {
                return _FileHandler.FileName;
            }
        }

        public String FileSavedAt
        {
            get
            {
                return _FileHandler.FileSavedAt;
            }
        }

        public Boolean IsFileLoaded
        {
            get
            {
                return _FileHandler.IsFileLoaded;
            }
        }

        public Boolean IsFileLoading
        {
            get
            {
                return _FileHandler.IsFileLoading;
            }
        }

        /// <summary>
        /// Marks that the ViewModel is currently refreshing to avoid async hang ups
        /// </summary>
        public Boolean IsRefreshing
        {
            get { return _IsRefreshing; }
            private set { _IsRefreshing = value; }
        }

        /// <summary>
        /// Command to load an Model from file based on the SelectedFilePath
        /// </summary>
        public BelradorCommand LoadCommand
        {
            get { return _LoadCommand; }
            private set { _LoadCommand = value; }
        }

        /// <summary>
        /// Command to load an Model from file based on the DefaultFilePath
        /// </summary>
        public BelradorCommand LoadDefaultCommand
        {
            get { return _LoadDefaultCommand; }
            private set { _LoadDefaultCommand = value; }
        }

        /// <summary>
        /// Setting RequireSave writes through to the handler; derived classes use it to mark
        /// unsaved changes.
        /// </summary>
        public Boolean RequireSave
        {
            get { return _FileHandler.RequireSave; }
            protected set { _FileHandler.RequireSave = value; }
        }

        public String RequireSaveMessage
        {
            get
            {
                return _FileHandler.RequireSaveMessage;
            }
        }

        /// <summary>
        /// Command to save the Model to the SelectedFilePath
        /// </summary>
        public BelradorCommand SaveCommand
        {
            get { return _SaveCommand; }
            private set { _SaveCommand = value; }
        }

        /// <summary>
        /// Command to save the Model to the DefaultFilePath
        /// </summary>
        public BelradorCommand SaveDefaultCommand
        {
            get { return _SaveDefaultCommand; }
            private set { _SaveDefaultCommand = value; }
        }

        public String SelectedFileExt
        {
            get
            {
                return _FileHandler.SelectedFileExt;
            }
        }

        /// <summary>
        /// Path to last file save/loaded
        /// </summary>
        public String SelectedFileName
        {
            get
            {
                return _FileHandler.SelectedFileName;
            }
        }

        public String ShortFileName
        {
            get
            {
                return _FileHandler.ShortFileName;
            }
        }

        #endregion

        #region Protected

        /// <summary>
        /// Virtual, so an override changes the target of both LoadDefaultCommand and
        /// SaveDefaultCommand.
        /// </summary>
        protected virtual String DefaultFilePath
        {
            get
            {
                return _FileHandler.DefaultFilePath;
            }
        }

        /// <summary>
        /// Read-only here; replacing the model goes through SetModel so derived classes can react
        /// to the swap.
        /// </summary>
        protected TModel Model
        {
            get { return _Model; }
        }

        #endregion

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// The loaded model is not returned here. It reaches this class only through the handler's
        /// FileLoaded event, which is handled by ViewModel_FileLoaded.
        /// </summary>
        public Boolean LoadFromPath(String path)
        {
            return _FileHandler.LoadFromPath(path);
        }

        /// <summary>
        /// Saves the current Model and returns whatever the handler reports.
        /// </summary>
        public Boolean SaveToPath(String path)
        {
            return _FileHandler.SaveToPath(path, this.Model);
        }

        public Boolean SaveToSelectedFilePath()
        {
            return _FileHandler.SaveToSelectedFilePath(this.Model);
        }
        #endregion

        #region Protected

        protected void AddExtensionAndExportFormat(String extension)
        {
            _FileHandler.AddExtensionAndExportFormat(extension);
        }

        protected Boolean CallLoadDialog()
        {
            return _FileHandler.CallLoadDialog();
        }

        /// <summary>
        /// Turns off the RefreshProperties call in ViewModel_FileLoaded; the model is still
        /// replaced on load.
        /// </summary>
        protected void DisableRefreshPropertiesOnFileLoaded()
        {
            _RefreshPropertiesOnFileLoaded = false;
        }

        protected Boolean DoesDefaultFileExist()
        {
            return _FileHandler.DoesDefaultFileExist();
        }

        protected void EnableRefreshPropertiesOnFileLoaded()
        {
            _RefreshPropertiesOnFileLoaded = true;
        }

        /// <summary>
        /// Bound to LoadDefaultCommand; the argument is ignored and the result of LoadFromPath is
        /// discarded.
        /// </summary>
        protected void LoadDefaultExecute(object arg)
        {
            this.LoadFromPath(DefaultFilePath);
        }

        /// <summary>
        /// Raises PropertyChanged on this view model once for each public property of the model's
        /// runtime type, so bindings to view model properties named like model properties re-read
        /// their values.
        /// </summary>
        protected void RefreshProperties()
        {
            if (Model == null) return;
            // IsRefreshing blocks re-entry: a PropertyChanged handler that calls RefreshProperties
            // again during the loop returns at once instead of recursing.
            if (IsRefreshing) return;

            IsRefreshing = true;

            try
            {
                PropertyInfo[] propertyInfo = Model.GetType().GetProperties();
                for (int i = 0; i < propertyInfo.Length; i++)
                {
                    PropertyInfo info = propertyInfo[i];
                    OnPropertyChanged(info.Name);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("BelradorFileViewModelBase.RefreshProperties() Exception");
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }

            // Reached after both the normal path and the catch, which swallows every exception
            // after tracing it, so the guard is released even when the loop threw.
            IsRefreshing = false;
        }

        protected void RemoveExtensionAndExportFormat(String extension)
        {
            _FileHandler.RemoveExtensionAndExportFormat(extension);
        }

        protected void ResetFileSavedAt()
        {
            _FileHandler.ResetFileSavedAt();
        }

        /// <summary>
        /// Bound to SaveDefaultCommand; saves Model to DefaultFilePath and discards the result.
        /// </summary>
        protected void SaveDefaultExecute(object arg)
        {
            this.SaveToPath(DefaultFilePath);
        }

        protected void SetDefaultExtension(String defaultExtension)
        {
            _FileHandler.SetDefaultExtension(defaultExtension);
        }

        protected void SetDefaultExtensionAndExportFormat(String extension)
        {
            _FileHandler.SetDefaultExtensionAndExportFormat(extension);
        }

        protected void SetDefaultFolder(String defaultFolder)
        {
            _FileHandler.SetDefaultFolder(defaultFolder);
        }

        protected void SetDefaultSelectedExportFormat(String selectedExportFormat)
        {
            _FileHandler.SetDefaultSelectedExportFormat(selectedExportFormat);
        }

        /// <summary>
        /// Only swaps the reference and raises no notification itself, so ViewModel_FileLoaded
        /// follows it with RefreshProperties when that is enabled.
        /// </summary>
        protected virtual void SetModel(TModel model)
        {
            _Model = model;
        }

        protected void SetSelectedFileExt(String selectedFileExt)
        {
            _FileHandler.SetSelectedFileExt(selectedFileExt);
        }

        /// <summary>
        /// Makes both save commands re-query CanExecute; the argument is unused.
        /// </summary>
        protected void UpdateSaveCommandsCanExecute(object arg)
        {
            if (this.SaveCommand != null) this.SaveCommand.RaiseCanExecuteChanged();
            if (this.SaveDefaultCommand != null) this.SaveDefaultCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Private

        /// <summary>
        /// Runs from the constructor, before any derived constructor body. It enables refresh on
        /// load, builds the four commands, then subscribes to handler and self events.
        /// </summary>
        private void Initialize()
        {
            EnableRefreshPropertiesOnFileLoaded();

            LoadDefaultCommand = new BelradorCommand(LoadDefaultExecute, true);
            LoadCommand = new BelradorCommand(LoadExecute, true);
            // Both save commands share SaveCanExecute, so the pair of calls in
            // ViewModel_ErrorsChanged updates them together.
            SaveCommand = new BelradorCommand(SaveExecute, SaveCanExecute, true);
            SaveDefaultCommand = new BelradorCommand(SaveDefaultExecute, SaveCanExecute, true);

            SubscribeToEvents();
        }

        /// <summary>
        /// A change in validation errors may flip SaveCanExecute, so both save commands are told to
        /// re-query.
        /// </summary>
        private void ViewModel_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            SaveCommand.RaiseCanExecuteChanged();
            SaveDefaultCommand.RaiseCanExecuteChanged();
        }

        private void LoadExecute(object arg)
        {
            _FileHandler.Load();
        }

        /// <summary>
        /// Saving is allowed only while HasErrors from ValidatableBindableBase is false.
        /// </summary>
        private Boolean SaveCanExecute(object arg)
        {
            if (this.HasErrors)
                return false;

            return true;
        }

        private void SaveExecute(object arg)
        {
            _FileHandler.Save(this.Model);
        }

        /// <summary>
        /// Installs the loaded model through the virtual SetModel, so derived overrides run, then
        /// refreshes bindings unless DisableRefreshPropertiesOnFileLoaded was called.
        /// </summary>
        private void ViewModel_FileLoaded(object sender, TModel dataModel)
        {
            SetModel(dataModel);
            if (_RefreshPropertiesOnFileLoaded)
                this.RefreshProperties();
        }

        /// <summary>
        /// denote where you hook in all of the delegates this instance needs to subscribe to
        /// it will be paired with UnsubscribeFromEvents() in the Dispose(bool) method
        /// </summary>
        private void SubscribeToEvents()
        {
            if (_FileHandler == null) return;

            // Forwarding the handler's property names is what makes the pass-through properties
            // above notify bindings.
            _FileHandler.PropertyChanged += new PropertyChangedEventHandler(_FileHandler_PropertyChanged);

            // Subscribing through this.FileLoaded attaches the handler to _FileHandler's event by
            // way of the forwarding accessor.
            this.FileLoaded += new FileLoadedHandler<TModel>(ViewModel_FileLoaded);

            this.ErrorsChanged += new EventHandler<DataErrorsChangedEventArgs>(ViewModel_ErrorsChanged);
        }

        private void _FileHandler_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// denote where you unhook all of the delegates this instance needs to subscribe to
        /// it will be paired with SubscribeToEvents() in the Initialize() method
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (_FileHandler == null) return;

            // A new delegate for the same instance method compares equal to the one that was
            // added, so this removal detaches the original subscription.
            _FileHandler.PropertyChanged -= new PropertyChangedEventHandler(_FileHandler_PropertyChanged);

            this.FileLoaded -= new FileLoadedHandler<TModel>(ViewModel_FileLoaded);

            this.ErrorsChanged -= new EventHandler<DataErrorsChangedEventArgs>(ViewModel_ErrorsChanged);
        }

        #endregion

        #region IDisposible

        /// <summary>
        /// The finalizer path calls Dispose(false), which skips unsubscribing and handler disposal
        /// and only drops the model reference.
        /// </summary>
        ~BelradorFileViewModelBase()
        {
            Dispose(false);
        }


        /// <summary>
        /// Implements IDisposable.Dispose(), do not override this method override Dispose(bool disposing) instead.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already done all the cleanup, so the finalizer is suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Override this method to control alterations to default Dispose logic.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(!_Disposed)
            {
                if(disposing)
                {
                    this.UnsubscribeFromEvents();

                    // Unsubscribing comes first, so this instance is detached from the handler
                    // before the handler is disposed.
                    if(_FileHandler != null)_FileHandler.Dispose();
                    
                }

                _Model = null;
            }

            // Set outside the check, so repeated calls do nothing further.
            _Disposed = true;

        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Base class for MVVM ViewModels with file persistance.
    /// </summary>
    /// <typeparam name="TModel">The backing data model for this viewmodel</typeparam>
    /// <typeparam name="TPublisher">Special case of TModel that is a PubSub repeater that takes sub-classed PropertyChanged events and rebroadcasts then as generic changed events based of the DataModelPublisherBase class</typeparam>
    public abstract class BelradorFileViewModelBase<TModel, TPublisher>
        : BelradorFileViewModelBase<TModel>
        where TModel : class, INotifyPropertyChanged, new()
        where TPublisher : IDataModelPublisher<TModel>, INotifyPropertyChanged, IDisposable, new()
    {

        #region Fields

        /// <summary>
        /// Created in the constructor after the base constructor has run, so it is null during the
        /// base class's Initialize. Its PropertyChanged is what marks the file as needing a save.
        /// </summary>
        private TPublisher _Publisher;

        /// <summary>
        /// Separate from the base class's private flag; each level guards its own cleanup.
        /// </summary>
        private Boolean _Disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// The initial model made by the base class is not handed to the publisher here; publishing
        /// starts only when SetModel or StartPublishing is called.
        /// </summary>
        public BelradorFileViewModelBase()
        {
            _Publisher = Activator.CreateInstance<TPublisher>();
                
            SubscribeToPublisherPropertyChanged();
        }

        /// <summary>
        /// this() runs first, so the publisher exists before it receives the aggregator.
        /// </summary>
        public BelradorFileViewModelBase(EventAggregator eventAggregator)
            : this()
        {
            SetPublisherEventAggregator(eventAggregator);
        }

        #endregion

        #region Methods
        #region Public

        public void StartPublishing(TModel dataModel)
        {
            _Publisher.StartPublishing(dataModel);
        }

        public void StopPublishing()
        {
            _Publisher.StopPublishing();
        }
        #endregion

        #region Protected

        protected void DisableOnPropertyChangedRebroadcast()
        {
            _Publisher.DisableOnPropertyChangedRebroadcast();
        }

        protected void EnableOnPropertyChangedRebroadcast()
        {
            _Publisher.EnableOnPropertyChangedRebroadcast();
        }
        
        protected void RepublishAll()
        {
            _Publisher.RepublishAll();
        }

        /// <summary>
        /// Order matters: the publisher stops watching the old model before the reference is
        /// swapped, then starts on the new one, so it is not left publishing the old model while
        /// Model already holds the new one.
        /// </summary>
        protected override void SetModel(TModel model)
        {
            StopPublishing();

            base.SetModel(model);

            StartPublishing(model);
        }

        protected void SetPublisherEventAggregator(EventAggregator eventAggregator)
        {
            _Publisher.SetEventAggregator(eventAggregator);
        }

        #endregion

        #region Private

        /// <summary>
        /// Any change the publisher rebroadcasts counts as an unsaved edit: RequireSave is set, the
        /// handler's saved-at value is reset, and the property name is re-raised on this view
        /// model.
        /// </summary>
        private void Publisher_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RequireSave = true;
            this.ResetFileSavedAt();
            OnPropertyChanged(e.PropertyName);
        }

        private void SubscribeToPublisherPropertyChanged()
        {
            _Publisher.PropertyChanged += new PropertyChangedEventHandler(Publisher_PropertyChanged);
        }

        private void UnsubscribeFromPublisherPropertyChanged()
        {
            if (_Publisher != null)
                _Publisher.PropertyChanged -= new PropertyChangedEventHandler(Publisher_PropertyChanged);
        }

        #endregion

        #region IDisposible

        /// <summary>
        /// Override this method to control alterations to default Dispose logic, the base class should be the last
        /// statement in this method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    this.UnsubscribeFromPublisherPropertyChanged();

                    // The publisher is unhooked before it is disposed, so its teardown does not
                    // call Publisher_PropertyChanged.
                    if (_Publisher != null) this._Publisher.Dispose();
                    
                }
                
                _Disposed = true;
            }

            // Base disposal runs last on every call, as the summary asks; the base checks its own
            // flag, so repeated calls stay harmless.
            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }

}
