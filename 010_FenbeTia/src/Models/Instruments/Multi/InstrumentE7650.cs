/*
 * Builds the E7650 autosampler controller from two Unicards and two axis ports, then sets up
 * valve, pressure, temperature, LED, GC-ready and mixing-oven helpers over it. During construction
 * it applies the saved configuration, switches off every zone and valve, stops the oven, disables
 * data event broadcasts and subscribes to configuration changes. Only after all of that does it
 * call Start. Later changes to tray, oven type or fixed-position settings re-apply tray and custom
 * fixed positions, but only while not busy. Each communication cycle runs the base exchange, then
 * the temperature safety check and oven agitation.
 */
using System.ComponentModel;
namespace FenbeTia.Models.Instruments.Multi
{
    using System;
    using System.Linq;
    using Belrador.Instruments.AutoSamplers.E7650.Controllers;
    using Infrastructure.Models;
    using Modules.Configuration.ViewModels;
    using Belrador.MVVM.Modules.ApplicationStatus.ViewModels;
    using Prism.Events;

    internal sealed class InstrumentE7650 : E7650Controller, IDisposable
    {
        #region Fields

        public ConfigurationSub _ConfigSub;
        private IsBusyViewModel _IsBusyViewModel;

        private bool _Disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// The Unicards are added before the helpers are created because the helpers are built over
        /// this controller. Outputs are switched off before Start, so the first communication
        /// begins from a known off state.
        /// </summary>
        public InstrumentE7650(EventAggregator eventAggregator, byte com16, byte com17, byte comX, byte comY) : base(eventAggregator,  comX, comY)
        {
            AddUnicard(new Unicard16(eventAggregator, com16));
            AddUnicard(new Unicard17(eventAggregator, com17));

            _IsBusyViewModel = new IsBusyViewModel(eventAggregator);

            Valves = new Valves(this);
            PressureSensors = new PressureSensors(this);
            TemperatureZones = new TemperatureZones(this);
            LEDs = new LEDs(this);
            GCReady = new GCReady(this);
            MixingOven = new MixingOvenController(new MixingOven(this));

            SetInitialConfiguration();
        
            _ConfigSub = new ConfigurationSub(eventAggregator);

            TemperatureZones.TurnOffAllZones();
            Valves.TurnOffAllValves();
            MixingOven.Stop();
            DisableDataEventBroadcasts();

            // Subscription happens after the initial configuration is applied, so loading that
            // configuration does not trigger ConfigSub_PropertyChanged.
            SubscribeToEvents();
            
            Start();
        }

        #endregion

        #region Public Properties

        internal GCReady GCReady { get; private set; }
        internal LEDs LEDs { get; private set; }
        internal MixingOvenController MixingOven { get; private set; }
        internal PressureSensors PressureSensors { get; private set; }
        internal TemperatureZones TemperatureZones { get; private set; }
        internal Valves Valves { get; private set; }

        #endregion

        #region Public Methods

        public override void Refresh()
        {
            base.Refresh();

            Valves.Refresh();
            TemperatureZones.Refresh();
            GCReady.Refresh();
            PressureSensors.Refresh();
        }
       
        #endregion

        #region Protected Methods

        /// <summary>
        /// Safety runs right after the base exchange on every cycle, so zone checks use the values
        /// just read; agitation follows it.
        /// </summary>
        protected override void Communicate()
        {
            base.Communicate();
            TemperatureZones.Safety();
            MixingOven.Agitate();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A matching change that arrives while busy is dropped, not queued, so positions stay as
        /// they were until another matching property changes.
        /// </summary>
        private void ConfigSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_IsBusyViewModel.IsBusy) return;

            if (e.PropertyName == "TrayA" || e.PropertyName == "TrayB" || e.PropertyName == "OvenType" || e.PropertyName == "IsFixedCEnabled" || e.PropertyName == "IsFixedDEnabled")
            {
                UpdateTrayPositions(_ConfigSub);
                UpdateCustomFixedPositions(_ConfigSub);
            }
        }

        /// <summary>
        /// Each step gets its own shallow clone of the loaded model, so none of the three calls
        /// shares an object with another.
        /// </summary>
        private void SetInitialConfiguration()
        {
            ConfigurationViewModel viewModel = new ConfigurationViewModel(null);
            viewModel.LoadDefaultFile();
            SetConfiguration(viewModel.ShallowCloneOfUnderLyingModel());
            UpdateTrayPositions(viewModel.ShallowCloneOfUnderLyingModel());
            UpdateCustomFixedPositions(viewModel.ShallowCloneOfUnderLyingModel());
        }

        private void SubscribeToEvents()
        {
            _ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;
        }

        private void UnsubcribeFromEvents()
        {
            _ConfigSub.PropertyChanged -= ConfigSub_PropertyChanged;
        }

        /// <summary>
        /// Replaces built-in positions with custom ones matched by tray and name, keeping their
        /// index in Positions. Example: if Positions holds A/Fixed1 at index 3 and a custom
        /// A/Fixed1 exists, index 3 now holds the custom one. A custom position with no match is
        /// skipped, not added.
        /// </summary>
        private void UpdateCustomFixedPositions(Belrador.Instruments.AutoSamplers.E7650.Interfaces.IConfiguration config)
        {
            var fixedPositionsViewModel = new Belrador.Instruments.AutoSamplers.E7650.ViewModels.FixedPositionsViewModel();
            fixedPositionsViewModel.SetConfig(config);
            //update custom fix positions
            foreach (var customPosition in fixedPositionsViewModel.CustomPositions)
            {
                var index = Positions.ToList().FindIndex(x => x.Tray == customPosition.Tray && x.Name == customPosition.Name);
                if (index >= 0)
                {
                    Positions.RemoveAt(index);
                    Positions.Insert(index, customPosition);
                } 
            }
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Unsubscribing happens only on an explicit dispose and only once; base.Dispose is still
        /// called on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubcribeFromEvents();
                }
                _Disposed = true;
            }
            base.Dispose(disposing);
        }

        #endregion
    }

}
