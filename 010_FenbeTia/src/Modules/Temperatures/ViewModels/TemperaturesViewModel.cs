/*
 * Exposes a TemperaturesModel to the view through pass-through properties and tracks whether it
 * has unsaved changes. Any model property change sets RequireSave, clears FileSavedAt and is
 * raised again under the same name, so bindings on this view model update. Loading or saving a
 * file through the base class clears RequireSave. The tab set calls LoadDefaultFile at startup,
 * which either reads the default file or writes a new one holding defaults.
 */
namespace FenbeTia.Modules.Temperatures.ViewModels
{

    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    

    using Belrador.MVVM.ViewModels;
    using Belrador.MVVM.ViewModels.Base;
    
    using FenbeTia.Modules.Temperatures.Models;
    using FenbeTia.Infrastructure.Directories;

    public class TemperaturesViewModel : IOViewModelBase<TemperaturesModel>, IFileViewModel<TemperaturesModel>, ITemperaturesModel
    {
        public TemperaturesViewModel()
            :
            base(null, null, null, false)
        {
            DefaultExtension = "7650LX.Temps";
            DefaultSelectedExportFormat = "7650LX.Temps";
            DefaultFolder = new Paths("C:\\").Configuration;

            Model = new TemperaturesModel();

            // The design-time check comes after the model is set, so a model always exists, but
            // the load and save handlers are attached only at run time.
            if (IsDesignTime) return;

            FileLoaded += TemperaturesViewModel_FileLoaded;
            FileSaved += TemperaturesViewModel_FileSaved;
        }
        
        /// <summary>
        /// Each property below reads and writes the model directly; change notification comes from
        /// the model through Model_PropertyChanged, not from these setters.
        /// </summary>
        public Double BakeOutTimeOut
        {
            get { return Model.BakeOutTimeOut; }
            set { Model.BakeOutTimeOut = value; }
        }

        public Int32 BakeOutGripper
        {
            get { return Model.BakeOutGripper; }
            set { Model.BakeOutGripper = value; }
        }
        
        public Int32 BakeOutTransferLine
        {
            get { return Model.BakeOutTransferLine; }
            set { Model.BakeOutTransferLine = value; }
        }

        public Int32 BakeOutOven
        {
            get { return Model.BakeOutOven; }
            set { Model.BakeOutOven = value; }
        }

        public Int32 BakeOutLoop
        {
            get { return Model.BakeOutLoop; }
            set { Model.BakeOutLoop = value; }
        }

        public Int32 BakeOutLineJunction
        {
            get { return Model.BakeOutLineJunction; }
            set { Model.BakeOutLineJunction = value; }
        }

        public Int32 BakeOutTranferLineTo7200
        {
            get { return Model.BakeOutTranferLineTo7200; }
            set { Model.BakeOutTranferLineTo7200 = value; }
        }

        public int IdleGripper
        {
            get { return Model.IdleGripper; }
            set { Model.IdleGripper = value; }
        }

        public int IdleTransferLine
        {
            get { return Model.IdleTransferLine; }
            set { Model.IdleTransferLine = value; }
        }

        public int IdleOven
        {
            get { return Model.IdleOven; }
            set { Model.IdleOven = value; }
        }

        public int IdleLoop
        {
            get { return Model.IdleLoop; }
            set { Model.IdleLoop = value; }
        }

        public int IdleLineJunction
        {
            get { return Model.IdleLineJunction; }
            set { Model.IdleLineJunction = value; }
        }

        public int IdleTranferLineTo7200
        {
            get { return Model.IdleTranferLineTo7200; }
            set { Model.IdleTranferLineTo7200 = value; }
        }

        private TemperaturesModel _Model;
        protected override TemperaturesModel Model 
        {
            get
            {

                // At design time each read returns a fresh all-zero model, so values written then
                // are not kept.
                if (IsDesignTime) return new TemperaturesModel();
                return _Model;
            }
            set
            {
                // Detaching from the old model before replacing it keeps exactly one subscription,
                // so a replaced model no longer marks this view model as changed.
                if (_Model != null) Model.PropertyChanged -= Model_PropertyChanged;

                SetProperty(ref _Model, value, "Model");
                if (_Model != null) Model.PropertyChanged += Model_PropertyChanged;
            }
        }

        public void LoadDefaultFile()
        {
            // Any exception is only traced by its message and is not rethrown, so the caller
            // carries on with whatever values the model holds at that point.
            try
            {
                if (DoesDefaultFileExist())
                {
                    LoadDefaultExecute(null);
                }
                else
                {
                    // On a first run with no default file, BakeOutTimeOut becomes 10.0, the
                    // setpoints stay 0, and those values are written out as the new default file.
                    Model.SetDefaultValues();
                    SaveDefaultExecute(null);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        public TemperaturesModel ShallowCloneOfUnderLyingModel()
        {
            // Returns a copy so callers can change it without raising this view model's change
            // events or setting RequireSave.
            return Model.ShallowClone();
        }

        #region Methods and events

        /// <summary>
        /// FileSavedAt is cleared so no save time is reported for values that now differ from the
        /// saved file.
        /// </summary>
        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RequireSave = true;
            FileSavedAt = string.Empty;
            OnPropertyChanged(e.PropertyName);
        }

        private void TemperaturesViewModel_FileLoaded(object sender, string fileName)
        {
            // A null or empty file name leaves RequireSave unchanged; the save handler below
            // applies the same rule.
            if (!string.IsNullOrEmpty(fileName))
            {
                RequireSave = false;
            }
        }

        private void TemperaturesViewModel_FileSaved(object sender, string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                RequireSave = false;
            }
        }

        #endregion
    }
}
