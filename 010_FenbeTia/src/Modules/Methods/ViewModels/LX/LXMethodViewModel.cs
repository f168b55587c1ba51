/*
 * Wraps an LXMethodModel for binding: every method setting reads and writes straight through to
 * the model, and the model's change notifications are re-raised under the same name by this view
 * model. That re-raised notification reaches this object's own PropertyChanged handler, which
 * marks the method as needing a save unless IsFileLoading is true or the property is on the ignore
 * list. Loaded and saved events that carry a non-blank file name clear the flag again. The
 * constructor sets the file extension and folder before any load or save is triggered, and
 * LoadDefaultFile either loads the default file or writes one from the model's defaults.
 */
using Belrador.MVVM.ViewModels.Base;
using FenbeTia.Infrastructure.Directories;
using FenbeTia.Modules.Methods.Models.LX;
using System;
using System.ComponentModel;

namespace FenbeTia.Modules.Methods.ViewModels.LX
{
    public class LXMethodViewModel : IOViewModelBase<LXMethodModel>, ILXMethodModel
    {
        /// <summary>
        /// Backing store for Model; it is only replaced through the Model setter, so the change
        /// subscription always moves with it.
        /// </summary>
        private LXMethodModel _Model;

        public LXMethodViewModel() : base()
        {
            // At design time the constructor stops here, so no extension, folder, model or event
            // subscription is set up; the Model getter supplies a fresh model instead.
            if (IsDesignTime) return;

            DefaultExtension = "7650LX.LX";
            DefaultSelectedExportFormat = "7650LX.LX";
            // Method files go in the Methods folder derived from the C:\ root.
            DefaultFolder = Paths.GetPaths("C:\\").Methods;

            // Assigned through the property rather than the field, so the setter attaches
            // Model_PropertyChanged.
            Model = new LXMethodModel();

            // Own notifications, including those forwarded from the model, drive the RequireSave
            // flag in MethodViewModel_PropertyChanged.
            this.PropertyChanged += MethodViewModel_PropertyChanged;

            this.FileLoaded += MethodViewModel_FileLoaded;
            this.FileSaved += MethodViewModel_FileSaved;
            this.FileLoading += MethodViewModel_FileLoading;
        }

        #region Properties

        /// <summary>
        /// This setting and all that follow are pass-throughs to Model; this class keeps no copy,
        /// so change notifications come from the model side and reach bindings through
        /// Model_PropertyChanged.
        /// </summary>
        public double BackFillDuration
        {
            get { return Model.BackFillDuration; }
            set { Model.BackFillDuration = value; }
        }

        public double BakeOutDuration
        {
            get { return Model.BakeOutDuration; }
            set { Model.BakeOutDuration = value; }
        }

        public double DelayFlushDuration
        {
            get { return Model.DelayFlushDuration; }
            set { Model.DelayFlushDuration = value; }
        }

        public double FlushDuration
        {
            get { return Model.FlushDuration; }
            set { Model.FlushDuration = value; }
        }

        public double FocusDuration
        {
            get { return Model.FocusDuration; }
            set { Model.FocusDuration = value; }
        }

        public double GripperTemperature
        {
            get { return Model.GripperTemperature; }
            set { Model.GripperTemperature = value; }
        }

        public double InjectDuration
        {
            get { return Model.InjectDuration; }
            set { Model.InjectDuration = value; }
        }

        public double IntStdDuration
        {
            get { return Model.IntStdDuration; }
            set { Model.IntStdDuration = value; }
        }

        public bool IsHeatedAnalysis
        {
            get { return Model.IsHeatedAnalysis; }
            set { Model.IsHeatedAnalysis = value; }
        }

        public bool IsIntStdEnabled
        {
            get { return Model.IsIntStdEnabled; }
            set { Model.IsIntStdEnabled = value; }
        }

        public bool IsSurrogatePressurizationEnabled
        {
            get { return Model.IsSurrogatePressurizationEnabled; }
            set { Model.IsSurrogatePressurizationEnabled = value; }
        }

        public double LoopValveBlockTemperature
        {
            get { return Model.LoopValveBlockTemperature; }
            set { Model.LoopValveBlockTemperature = value; }
        }

        public double MixingOvenPercentage
        {
            get { return Model.MixingOvenPercentage; }
            set { Model.MixingOvenPercentage = value; }
        }

        public double OvenTemperature
        {
            get { return Model.OvenTemperature; }
            set { Model.OvenTemperature = value; }
        }
        public double PreheatSampleDuration
        {
            get { return Model.PreheatSampleDuration; }
            set { Model.PreheatSampleDuration = value; }
        }

        public double TransferLineTemperature
        {
            get { return Model.TransferLineTemperature; }
            set { Model.TransferLineTemperature = value; }
        }

        public double TransferLineToGCTemperature
        {
            get { return Model.TransferLineToGCTemperature; }
            set { Model.TransferLineToGCTemperature = value; }
        }

        protected override LXMethodModel Model
        {
            get
            {
                // At design time every read builds a new model, so values written through Model in
                // a designer are not kept between reads.
                if (IsDesignTime)
                    return new LXMethodModel();

                return _Model;
            }
            set
            {
                // Unsubscribing from the old model before replacing it keeps a discarded model
                // from still raising notifications through this view model; a null value leaves
                // nothing subscribed.
                if (_Model != null)
                    _Model.PropertyChanged -= Model_PropertyChanged;

                _Model = value;

                if (_Model != null)
                    _Model.PropertyChanged += Model_PropertyChanged;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Loads the default method file when it exists; otherwise the model is reset to its
        /// defaults and saved, so the file exists on the next call. Any exception from these steps
        /// is discarded, leaving the model in whatever state it had reached.
        /// </summary>
        public void LoadDefaultFile()
        {
            try
            {
                if (DoesDefaultFileExist())
                    LoadDefaultExecute(null);
                else
                {
                    SetDefaultValues();
                    SaveDefaultExecute(null);
                }
            }
            catch (Exception) { /*ignore*/ }
        }

        /// <summary>
        /// Delegates to the model's ShallowClone instead of handing out the live Model instance.
        /// </summary>
        public LXMethodModel ShallowCloneOfUnderLyingModel()
        {
            return Model.ShallowClone();
        }

        //When the method is loaded and a valid file name has been defined.
        private void MethodViewModel_FileLoaded(object sender, string e)
        {
            // A blank name means no file is attached, so the unsaved flag is left as it was.
            if (!string.IsNullOrWhiteSpace(e))
                RequireSave = false;
        }

        //When the method is loading in progress.
        private void MethodViewModel_FileLoading(object sender, string e)
        {
        }

        //When the method has been saved and a valid file name has been defined.
        private void MethodViewModel_FileSaved(object sender, string e)
        {
            if (!string.IsNullOrWhiteSpace(e))
                RequireSave = false;
        }

        private void MethodViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes raised while IsFileLoading is true, and properties on the ignore list, do
            // not count as edits. Example: a load that sets OvenTemperature while IsFileLoading is
            // true leaves RequireSave unchanged, while a later user edit of the same value sets it
            // true and blanks the saved-at text.
            if (!IsFileLoading && !RequiredSaveIgnoreList.Contains(e.PropertyName))
            {
                RequireSave = true;
                FileSavedAt = string.Empty;
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raises the model's change under the same name, so bindings to the pass-through
            // properties update and this object's own handler sees the edit.
            OnPropertyChanged(e.PropertyName);
        }

        private void SetDefaultValues()
        {
            // Only reached when no default file exists, right before that file is written.
            Model.SetDefaultValues();
        }

        #endregion Methods
    }
}
