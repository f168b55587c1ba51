/*
 * Gives method files of any kind one front: it keeps the method kind currently selected, picks the
 * matching child view model and routes its load-all and save-all commands to that child. The
 * selected kind is derived from the selected file extension, which starts from, and follows
 * changes to, the configuration's default method extension. Only the LX kind exists, so every
 * lookup yields the single LXMethodViewModel created in Initalize, and IsLX is the flag raised for
 * that kind.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using FenbeTia.Infrastructure.Directories;
using FenbeTia.Infrastructure.Enums;
using FenbeTia.Modules.Configuration.ViewModels;
using FenbeTia.Modules.Methods.Models;
using FenbeTia.Modules.Methods.ViewModels.LX;
using Prism.Events;
using System.ComponentModel;

namespace FenbeTia.Modules.Methods.ViewModels
{
    public class MasterMethodViewModel : IOViewModelBase<MasterMethodModel>, Belrador.MVVM.Models.IRefreshable
    {
        /// <summary>
        /// Set in Initalize; LoadDefaultFile and GetMethod use it without a null check.
        /// </summary>
        private LXMethodViewModel _LXMethodViewModel;
        private bool _IsLX;

        private MasterMethodModel _Model;
        private ConfigurationSub _ConfigSub;

        #region Constructors

        public MasterMethodViewModel()
            : base()
        {
            // Unlike the internal constructor, this one runs Initalize even at design time and
            // passes no event aggregator.
            Initalize();
        }

        internal MasterMethodViewModel(EventAggregator eventAggregator)
            : base()
        {
            if (IsDesignTime) return;

            Initalize(eventAggregator);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Stored on the model; this class raises no notification of its own for it.
        /// </summary>
        public E7650LXMethod CurrentSelectedMethod
        {
            get { return Model.CurrentSelectedMethod; }
            private set { Model.CurrentSelectedMethod = value; }
        }

        public LXMethodViewModel LXMethodViewModel
        {
            get { return _LXMethodViewModel; }
        }

        public bool IsLX
        {
            get { return _IsLX; }
            private set { SetProperty(ref _IsLX, value); }
        }

        public BelradorCommand LoadAllCommand { get; private set; }

        /// <summary>
        /// Resolved on every read, so it follows CurrentSelectedMethod without caching the child.
        /// </summary>
        public IFileViewModelBase MethodViewModel { get { return GetMethod(CurrentSelectedMethod); } }

        public BelradorCommand SaveAllCommand { get; private set; }

        protected override MasterMethodModel Model
        {
            get
            {
                if (IsDesignTime)
                    return new MasterMethodModel();

                return _Model;
            }
            set
            {
                if (_Model != null)
                    _Model.PropertyChanged -= Model_PropertyChanged;

                _Model = value;

                if (_Model != null)
                    _Model.PropertyChanged += Model_PropertyChanged;
            }
        }

        #endregion Properties

        #region Methods

        public void Refresh()
        {
        }

        internal void LoadDefaultFile()
        {
            _LXMethodViewModel.LoadDefaultFile();
        }

        /// <summary>
        /// Derives the method kind from the selected extension and updates IsLX with it, so the two
        /// stay in step.
        /// </summary>
        private void GetCurrentSelectedMethodFromFileExt()
        {
            CurrentSelectedMethod = SelectedFileExt.GetE7650Method();
            UpdateMethodFlags(CurrentSelectedMethod);
        }

        /// <summary>
        /// Any kind not listed falls back to the LX view model, so callers never get null while the
        /// field is set.
        /// </summary>
        private IFileViewModelBase GetMethod(E7650LXMethod method)
        {
            switch (method)
            {
                case E7650LXMethod.LX:
                    return _LXMethodViewModel;

                default:
                    return _LXMethodViewModel;
            }
        }

        /// <summary>
        /// Order matters: the model must exist before GetCurrentSelectedMethodFromFileExt writes
        /// CurrentSelectedMethod into it, and the configuration object must exist before its
        /// default extension is read.
        /// </summary>
        private void Initalize(EventAggregator eventAggregator = null)
        {
            Model = new MasterMethodModel();
            _LXMethodViewModel = new LXMethodViewModel();

            DefaultExtension = "7650LX.LX";
            DefaultSelectedExportFormat = "7650LX.LX";
            DefaultFolder = new Paths("C:\\").Methods;

            // Receives null when the public constructor is used.
            _ConfigSub = new ConfigurationSub(eventAggregator);
            SetSelectedFileExt(_ConfigSub.DefaultMethodExtension.GetDisplayName());
            GetCurrentSelectedMethodFromFileExt();

            _ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;

            LoadAllCommand = new BelradorCommand(LoadAllExecute);
            SaveAllCommand = new BelradorCommand(SaveAllExecute);
        }

        private void ConfigSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the default method extension is acted on; the name comes from the
            // property expression, so it stays in step if that property is renamed.
            if (e.PropertyName == Prism.Mvvm.PropertySupport.ExtractPropertyName(() => _ConfigSub.DefaultMethodExtension))
            {
                SetSelectedFileExt(_ConfigSub.DefaultMethodExtension.GetDisplayName()); //fake it to be the same as the defaults.
            }
        }
        private void LoadAllExecute(object obj)
        {
            // When the load dialog returns true, the method kind is recomputed from the extension
            // just chosen before the matching child loads the file.
            if (CallLoadDialog())
            {
                GetCurrentSelectedMethodFromFileExt();

                MethodViewModel.LoadFromPath(SelectedFileName);
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        private void SaveAllExecute(object obj)
        {
            // Saves only the currently selected child, to that child's own selected path.
            MethodViewModel.SaveToSelectedFilePath();
        }

        /// <summary>
        /// Any kind other than LX clears the flag.
        /// </summary>
        private void UpdateMethodFlags(E7650LXMethod method)
        {
            switch (method)
            {
                case E7650LXMethod.LX:
                    IsLX = true;
                    break;

                default:
                    IsLX = false;
                    break;
            }
        }

        #endregion Methods

    }
}
