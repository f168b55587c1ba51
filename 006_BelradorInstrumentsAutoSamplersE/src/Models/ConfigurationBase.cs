/*
 * Bindable IConfiguration implementation for the UI. Every setter goes through Prism's
 * SetProperty, which stores the value and raises PropertyChanged only when it actually differs.
 * SetDefaultValues restores defaults through those same setters, so bound views refresh for each
 * value that changes. The parameterless constructor does not apply those defaults itself.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Models {
    using System;
    using Belrador.Instruments.AutoSamplers.E7650.Enums;
    using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
    using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
    using Prism.Mvvm;

    [Serializable]
    public class ConfigurationBase : BindableBase, IConfiguration {
        #region Constants
        // -- default values -- //
        private const int ZERO = 0;
        #endregion


        #region Data Members
        private bool _DontTurnOff4way2wayValves;
        private bool _IsFixedCEnabled;
        private bool _IsFixedDEnabled;
        private bool _IsGC6890or7890;
        /// <summary>
        /// Backing field for OvenType, despite the shorter name.
        /// </summary>
        private OvenTypes _Oven;
        private int _RunCurrentX;
        private int _RunCurrentY;
        /// <summary>
        /// Backing fields for TrayA and TrayB, which SetDefaultValues never touches.
        /// </summary>
        private TrayOptions _TrayA;
        private TrayOptions _TrayB;
        private int _ZAxis125ml;
        private int _ZAxis1400ml;
        private int _ZAxis1400mlTov;
        private int _ZAxis1400mlTovOven;
        private int _ZAxis20ml;
        private int _ZAxis250ml;
        private int _ZAxis40ml;
        private int _ZAxis500ml;
        private int _ZAxis50mlHDS;
        private int _ZAxis60ml;
        private int _ZAxisF1;
        private int _ZAxisFixedCD;
        private int _ZAxisNoSample;
        private int _ZAxisOven;
        #endregion


        #region Accessors
        /// <summary>
        /// Setting the current value again raises no PropertyChanged, so repeated writes from the
        /// UI do not cascade notifications.
        /// </summary>
        public bool DontTurnOff4way2wayValves {
            get { return _DontTurnOff4way2wayValves; }
            set { SetProperty(ref _DontTurnOff4way2wayValves, value); }
        }
        public bool IsFixedCEnabled {
            get { return _IsFixedCEnabled; }
            set { SetProperty(ref _IsFixedCEnabled, value); }
        }
        public bool IsFixedDEnabled {
            get { return _IsFixedDEnabled; }
            set { SetProperty(ref _IsFixedDEnabled, value); }
        }
        public bool IsGC6890or7890 {
            get { return _IsGC6890or7890; }
            set { SetProperty(ref _IsGC6890or7890, value); }
        }
        /// <summary>
        /// Backed by _Oven rather than a field named after the property.
        /// </summary>
        public OvenTypes OvenType {
            get { return _Oven; }
            set { SetProperty(ref _Oven, value); }
        }
        public int RunCurrentX {
            get { return _RunCurrentX; }
            set { SetProperty(ref _RunCurrentX, value); }
        }
        public int RunCurrentY {
            get { return _RunCurrentY; }
            set { SetProperty(ref _RunCurrentY, value); }
        }
        /// <summary>
        /// TrayA and TrayB are not reset by SetDefaultValues and keep whatever was last assigned.
        /// </summary>
        public TrayOptions TrayA {
            get { return _TrayA; }
            set { SetProperty(ref _TrayA, value); }
        }
        public TrayOptions TrayB {
            get { return _TrayB; }
            set { SetProperty(ref _TrayB, value); }
        }
        /// <summary>
        /// The Z-axis setters accept any int, including negatives, because no range check happens
        /// here.
        /// </summary>
        public int ZAxis125ml {
            get { return _ZAxis125ml; }
            set { SetProperty(ref _ZAxis125ml, value); }
        }
        public int ZAxis1400ml {
            get { return _ZAxis1400ml; }
            set { SetProperty(ref _ZAxis1400ml, value); }
        }
        public int ZAxis1400mlTov {
            get { return _ZAxis1400mlTov; }
            set { SetProperty(ref _ZAxis1400mlTov, value); }
        }
        public int ZAxis1400mlTovOven {
            get { return _ZAxis1400mlTovOven; }
            set { SetProperty(ref _ZAxis1400mlTovOven, value); }
        }
        public int ZAxis20ml {
            get { return _ZAxis20ml; }
            set { SetProperty(ref _ZAxis20ml, value); }
        }
        public int ZAxis250ml {
            get { return _ZAxis250ml; }
            set { SetProperty(ref _ZAxis250ml, value); }
        }
        public int ZAxis40ml {
            get { return _ZAxis40ml; }
            set { SetProperty(ref _ZAxis40ml, value); }
        }
        public int ZAxis500ml {
            get { return _ZAxis500ml; }
            set { SetProperty(ref _ZAxis500ml, value); }
        }
        public int ZAxis50mlHDS {
            get { return _ZAxis50mlHDS; }
            set { SetProperty(ref _ZAxis50mlHDS, value); }
        }
        public int ZAxis60ml {
            get { return _ZAxis60ml; }
            set { SetProperty(ref _ZAxis60ml, value); }
        }
        public int ZAxisF1 {
            get { return _ZAxisF1; }
            set { SetProperty(ref _ZAxisF1, value); }
        }
        public int ZAxisFixedCD {
            get { return _ZAxisFixedCD; }
            set { SetProperty(ref _ZAxisFixedCD, value); }
        }
        public int ZAxisNoSample {
            get { return _ZAxisNoSample; }
            set { SetProperty(ref _ZAxisNoSample, value); }
        }
        public int ZAxisOven {
            get { return _ZAxisOven; }
            set { SetProperty(ref _ZAxisOven, value); }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Resets through the public setters, so notifications fire for each changed value.
        /// IsGC6890or7890, TrayA and TrayB are left untouched. On a fresh instance, every int is
        /// already 0 and every bool already false, so among those only RunCurrentX and RunCurrentY
        /// (0 to 50) raise PropertyChanged.
        /// </summary>
        public virtual void SetDefaultValues() {
            this.DontTurnOff4way2wayValves = false;
            this.IsFixedCEnabled = false;
            this.IsFixedDEnabled = false;
            this.OvenType = OvenTypes.Disabled;
            this.ZAxis20ml = ZERO;
            this.ZAxis40ml = ZERO;
            this.ZAxis50mlHDS = ZERO;
            this.ZAxis60ml = ZERO;
            this.ZAxis125ml = ZERO;
            this.ZAxis250ml = ZERO;
            this.ZAxis500ml = ZERO;
            this.ZAxis1400ml = ZERO;
            this.ZAxis1400mlTov = ZERO;
            this.ZAxisOven = ZERO;
            this.ZAxis1400mlTovOven = ZERO;
            this.ZAxisNoSample = ZERO;
            this.ZAxisF1 = ZERO;
            this.ZAxisFixedCD = ZERO;
            // RunCurrentX and RunCurrentY are the only settings whose default is not zero or
            // false.
            this.RunCurrentX = 50;
            this.RunCurrentY = 50;
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Fields start at CLR defaults (0, false, enum zero), not at the SetDefaultValues values,
        /// so RunCurrentX and RunCurrentY stay 0 until SetDefaultValues is called.
        /// </summary>
        public ConfigurationBase() { }
        #endregion
    }
}
