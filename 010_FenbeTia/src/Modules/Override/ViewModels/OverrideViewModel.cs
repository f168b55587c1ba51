/*
 * Exposes the override settings for editing: the enable flag and four of the model's port values
 * pass straight through to an OverrideModel, while four Current values live only in this view
 * model and are registered on the save-tracking ignore list. Every model change is forwarded under
 * its own name and, unless ignored, marks the settings as needing a save. LoadDefaultFile loads
 * the override file from the configuration folder or writes a default one, and a command opens the
 * system device manager.
 */
using Belrador.Ftdi;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using FenbeTia.Infrastructure.Directories;
using FenbeTia.Modules.Override.Models;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace FenbeTia.Modules.Override.ViewModels
{
    public class OverrideViewModel : IOViewModelBase<OverrideModel>, IOverrideModel
    {
        /// <summary>
        /// Kept here rather than in the model, with their names registered in Initialize as ignored
        /// for save tracking.
        /// </summary>
        private byte _CurrentComIMSX;
        private byte _CurrentComIMSY;
        private byte _CurrentComUnicard16;
        private byte _CurrentComUnicard17;

        private OverrideModel _Model;

        public OverrideViewModel() : base()
        {
            // The model is created before the design-time check, so the pass-through properties
            // have a model to read even in a designer.
            Model = new OverrideModel();
            if (IsDesignTime) return;

            Initialize();
        }

        #region Properties

        public byte ComIMSX
        {
            get { return Model.ComIMSX; }
            set { Model.ComIMSX = value; }
        }

        public byte ComIMSY
        {
            get { return Model.ComIMSY; }
            set { Model.ComIMSY = value; }
        }

        public byte ComUnicard16
        {
            get { return Model.ComUnicard16; }
            set { Model.ComUnicard16 = value; }
        }

        public byte ComUnicard17
        {
            get { return Model.ComUnicard17; }
            set { Model.ComUnicard17 = value; }
        }

        public byte CurrentComIMSX
        {
            get { return _CurrentComIMSX; }
            set { SetProperty(ref _CurrentComIMSX, value); }
        }

        public byte CurrentComIMSY
        {
            get { return _CurrentComIMSY; }
            set { SetProperty(ref _CurrentComIMSY, value); }
        }

        public byte CurrentComUnicard16
        {
            get { return _CurrentComUnicard16; }
            set { SetProperty(ref _CurrentComUnicard16, value); }
        }

        public byte CurrentComUnicard17
        {
            get { return _CurrentComUnicard17; }
            set { SetProperty(ref _CurrentComUnicard17, value); }
        }

        public bool IsOverrideEnabled
        {
            get { return Model.IsOverrideEnabled; }
            set { Model.IsOverrideEnabled = value; }
        }

        public BelradorCommand DeviceManagerCommand { get; private set; }

        /// <summary>
        /// Unlike the method view model, there is no design-time branch; the constructor always
        /// assigns a model before anything reads it.
        /// </summary>
        protected override OverrideModel Model
        {
            get { return _Model; }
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

        /// <summary>
        /// Same load-or-create flow as the method default file, but a failure is written to the
        /// trace output instead of being discarded.
        /// </summary>
        public void LoadDefaultFile()
        {
            try
            {
                if (DoesDefaultFileExist())
                    LoadDefaultExecute(null);
                else
                {
                    Model.SetDefaultValues();
                    SaveDefaultExecute(null);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        public OverrideModel ShallowCloneOfUnderLyingModel()
        {
            return Model.ShallowClone();
        }

        private void DeviceManagerExecute(object obj)
        {
            try
            {
                // Starts the Device Manager console through the shell; if it cannot start, the
                // exception is dropped and the command does nothing.
                System.Diagnostics.Process.Start("devmgmt.msc");
            }
            catch (Exception) { /*ignore*/ }
        }

        private void Initialize()
        {
            // Entries are plain name strings, so a renamed property needs its entry changed here
            // too.
            AddToIgnoreList(propertyName: "CurrentComIMSX");
            AddToIgnoreList(propertyName: "CurrentComIMSY");
            AddToIgnoreList(propertyName: "CurrentComUnicard16");
            AddToIgnoreList(propertyName: "CurrentComUnicard17");
            // The ports found without the override, as Instrument looks them up.
            CurrentComUnicard16 = BelradorFtdi.GetPortFor("E7650", FtdiChannel.Channel1);
            CurrentComUnicard17 = BelradorFtdi.GetPortFor("E7650", FtdiChannel.Channel2);
            CurrentComIMSX = BelradorFtdi.GetPortFor("E7650", FtdiChannel.Channel3);
            CurrentComIMSY = BelradorFtdi.GetPortFor("E7650", FtdiChannel.Channel4);

            DefaultExtension = "7650LX.Override";
            DefaultSelectedExportFormat = "7650LX.Override";
            // Override files go in the Configuration folder under the C:\ root, apart from method
            // files.
            DefaultFolder = new Paths("C:\\").Configuration;

            DeviceManagerCommand = new BelradorCommand(DeviceManagerExecute);
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each non-ignored model change marks the settings unsaved and blanks the saved-at
            // text; every change, ignored or not, is then re-raised so bindings to the
            // pass-through properties update.
            if (!RequiredSaveIgnoreList.Contains(e.PropertyName))
            {
                RequireSave = true;
                FileSavedAt = string.Empty;
            }

            OnPropertyChanged(e.PropertyName);
        }

        #endregion Methods
    }
}
