/*
 * Holds the communication-port override settings as byte values plus an enable flag, raising a
 * change notification through BindableBase.SetProperty whenever a value actually changes. It is
 * marked serializable and implements the file model contract used by the view model to load and
 * save it. The constructor flag optionally applies the defaults, and ShallowClone gives a
 * member-wise copy.
 */
using Belrador.MVVM.Models;
using Prism.Mvvm;
using System;

namespace FenbeTia.Modules.Override.Models
{
    [Serializable]
    public class OverrideModel : BindableBase, IFileModel<OverrideModel>, IOverrideModel
    {
        private byte _ComIMSL;
        private byte _ComIMSX;
        private byte _ComIMSY;
        private byte _ComUnicard16;
        private byte _ComUnicard17;
        private byte _ComUnicard18;
        private byte _ComUnicard19;
        private bool _IsOverrideEnabled;

        #region Constructors

        public OverrideModel()
            : base()
        {
        }

        public OverrideModel(bool loadDefaults)
            : base()
        {
            // The parameterless constructor leaves every field at zero and false, which already
            // equals the defaults; this overload sets them through the properties instead.
            if (loadDefaults)
                SetDefaultValues();
        }

        #endregion Constructors

        #region Properties

        public byte ComIMSL
        {
            get { return _ComIMSL; }
            set { SetProperty(ref _ComIMSL, value); }
        }

        public byte ComIMSX
        {
            get { return _ComIMSX; }
            set { SetProperty(ref _ComIMSX, value); }
        }

        public byte ComIMSY
        {
            get { return _ComIMSY; }
            set { SetProperty(ref _ComIMSY, value); }
        }

        public byte ComUnicard16
        {
            get { return _ComUnicard16; }
            set { SetProperty(ref _ComUnicard16, value); }
        }

        public byte ComUnicard17
        {
            get { return _ComUnicard17; }
            set { SetProperty(ref _ComUnicard17, value); }
        }

        public byte ComUnicard18
        {
            get { return _ComUnicard18; }
            set { SetProperty(ref _ComUnicard18, value); }
        }

        public byte ComUnicard19
        {
            get { return _ComUnicard19; }
            set { SetProperty(ref _ComUnicard19, value); }
        }

        public bool IsOverrideEnabled
        {
            get { return _IsOverrideEnabled; }
            set { SetProperty(ref _IsOverrideEnabled, value); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Because SetProperty only notifies when the value differs, calling this on a fresh model
        /// raises no notifications, while calling it on an edited model raises one per changed
        /// value.
        /// </summary>
        public void SetDefaultValues()
        {
            IsOverrideEnabled = false;

            ComUnicard16 = 0x00;
            ComUnicard17 = 0x00;
            ComUnicard18 = 0x00;
            ComUnicard19 = 0x00;

            ComIMSX = 0x00;
            ComIMSY = 0x00;
            ComIMSL = 0x00;
        }

        /// <summary>
        /// MemberwiseClone copies every field, including the PropertyChanged handler list inherited
        /// from BindableBase, so handlers subscribed to the original are also attached to the copy.
        /// </summary>
        public OverrideModel ShallowClone()
        {
            return (OverrideModel)base.MemberwiseClone();
        }

        #endregion Methods
    }
}
