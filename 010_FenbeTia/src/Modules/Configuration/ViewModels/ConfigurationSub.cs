/*
 * Read-only view of a configuration for code that needs the settings but not the editor. Every
 * property forwards to DataModel from the DataModelSubscriber base, which uses the same event and
 * argument types that ConfigurationPub publishes with. The constructor that takes a model copies
 * it first, so the subscriber never holds the caller's instance.
 */
using System;
using FenbeTia.Modules.Configuration.Models;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using FenbeTia.Infrastructure.Events;
using FenbeTia.Infrastructure.Extensions;

namespace FenbeTia.Modules.Configuration.ViewModels
{
    internal sealed class ConfigurationSub : DataModelSubscriber<ConfigurationModel, ConfigViewModelChangedEvent, ConfigViewModelChangedEventArgs, Object>, IConfigurationModel
    {
        #region Constructors

        public ConfigurationSub() : base() { }
        internal ConfigurationSub(EventAggregator eventAggregator) : base(eventAggregator, true) { }
        /// <summary>
        /// Wraps a reflection copy made by ConfigurationModel's copy constructor; properties that
        /// fail to copy stay at their field defaults, not the configured defaults.
        /// </summary>
        internal ConfigurationSub(EventAggregator eventAggregator, IConfigurationModel configurationModel) : base(eventAggregator, new ConfigurationModel(configurationModel), true) { }
        #endregion 
        #region Methods    

        /// <summary>
        /// Getters read DataModel on every call, so they show whichever model the base currently
        /// holds, and they raise no change notification of their own.
        /// </summary>
        public string InstrumentID { get { return DataModel.InstrumentID; } }
        public double GCWaitTimeOut { get { return DataModel.GCWaitTimeOut; } }
        public Infrastructure.Enums.ExtensionTypes DefaultMethodExtension { get { return DataModel.DefaultMethodExtension; } }
        public bool DontTurnOff4way2wayValves { get { return DataModel.DontTurnOff4way2wayValves; } }
        public bool IsFixedCEnabled { get { return DataModel.IsFixedCEnabled; } }
        public bool IsFixedDEnabled { get { return DataModel.IsFixedDEnabled; } }
        public bool IsGC6890or7890 { get { return DataModel.IsGC6890or7890; } }
        public Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes OvenType { get { return DataModel.OvenType; } }
        public int RunCurrentX { get { return DataModel.RunCurrentX; } }
        public int RunCurrentY { get { return DataModel.RunCurrentY; } }
        public Belrador.Instruments.AutoSamplers.E7650.Models.Trays.TrayOptions TrayA { get { return DataModel.TrayA; } }
        public Belrador.Instruments.AutoSamplers.E7650.Models.Trays.TrayOptions TrayB { get { return DataModel.TrayB; } }
        public int ZAxis125ml { get { return DataModel.ZAxis125ml; } }
        public int ZAxis1400ml { get { return DataModel.ZAxis1400ml; } }
        public int ZAxis1400mlTov { get { return DataModel.ZAxis1400mlTov; } }
        public int ZAxis1400mlTovOven { get { return DataModel.ZAxis1400mlTovOven; } }
        public int ZAxis20ml { get { return DataModel.ZAxis20ml; } }
        public int ZAxis250ml { get { return DataModel.ZAxis250ml; } }
        public int ZAxis40ml { get { return DataModel.ZAxis40ml; } }
        public int ZAxis500ml { get { return DataModel.ZAxis500ml; } }
        public int ZAxis50mlHDS { get { return DataModel.ZAxis50mlHDS; } }
        public int ZAxis60ml { get { return DataModel.ZAxis60ml; } }
        public int ZAxisF1 { get { return DataModel.ZAxisF1; } }
        public int ZAxisFixedCD { get { return DataModel.ZAxisFixedCD; } }
        public int ZAxisNoSample { get { return DataModel.ZAxisNoSample; } }
        public int ZAxisOven { get { return DataModel.ZAxisOven; } }
        /// <summary>
        /// Computed on each read by the model's GetLastTrayAPosition rather than stored.
        /// </summary>
        public int GetTrayALastPosition { get { return DataModel.GetLastTrayAPosition(); } }
        public int GetTrayBLastPosition { get { return DataModel.GetLastTrayBPosition(); } }


        #endregion
    }
}
