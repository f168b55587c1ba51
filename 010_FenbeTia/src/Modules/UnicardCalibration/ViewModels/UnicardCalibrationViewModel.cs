/*
 * Backs the Unicard calibration screen by exposing the instrument's eight temperature zones and
 * two pressure sensors, each with a Gain and a Zero setpoint. The internal constructor subscribes
 * to ThermoCoupleEvent and builds the Apply and Save commands. It then loads all twenty setpoints
 * from the instrument and clears RequireSave. Apply pushes the same twenty setpoints back in the
 * same order; Save asks the instrument to save its calibration data and clears RequireSave.
 * Thermocouple events are relayed as property-change notifications. The parameterless constructor
 * sets no instrument and no commands.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using FenbeTia.Infrastructure.Interfaces;
using FenbeTia.Models.Instruments;
using Belrador.SLX.Events;
using Prism.Events;

namespace FenbeTia.Modules.UnicardCalibration.ViewModels
{
    public class UnicardCalibrationViewModel : BelradorViewModelBase, ITemperatureZones, ITemperatureZones16, ITemperatureZones17, IPressureSensors
    {
        /// <summary>
        /// Set only by the internal constructor. Every zone and sensor property reads through it on
        /// each access, so they return whatever the instrument holds at that moment.
        /// </summary>
        private Instrument _Instrument;

        private bool _RequireSave;

        public UnicardCalibrationViewModel()
        {
            if (IsDesignTime) { return; }
        }
        internal UnicardCalibrationViewModel(EventAggregator eventAggregator, Instrument instrument) : base(eventAggregator)
        {
            // In design time this returns before the instrument is stored, so no subscription,
            // commands or setpoint loading happen.
            if (IsDesignTime) { return; }

            _Instrument = instrument;

            // Subscribing comes before the loads, so thermocouple events published from this point
            // on are relayed.
            SubscribeToEvents();
            ApplyUnicardCalibrationCommand = new BelradorCommand(ApplyUnicardCalibrationExecute, ApplyUnicardCalibrationCanExecute);
            SaveUnicardCalibrationCommand = new BelradorCommand(SaveUnicardCalibrationExecute, SaveUnicardCalibrationCanExecute);

            // Loads the Gain and then the Zero setpoint of each zone, followed by the reservoir
            // and system sensors. This is the same order ApplyUnicardCalibrationExecute uses.
            _Instrument.TemperatureZones.Gripper.Gain.LoadSetpoint();
            _Instrument.TemperatureZones.Gripper.Zero.LoadSetpoint();
            _Instrument.TemperatureZones.TransferLine.Gain.LoadSetpoint();
            _Instrument.TemperatureZones.TransferLine.Zero.LoadSetpoint();
            _Instrument.TemperatureZones.Oven.Gain.LoadSetpoint();
            _Instrument.TemperatureZones.Oven.Zero.LoadSetpoint();
            _Instrument.TemperatureZones.Aux1.Gain.LoadSetpoint();
            _Instrument.TemperatureZones.Aux1.Zero.LoadSetpoint();
            _Instrument.TemperatureZones.Loop.Gain.LoadSetpoint();
            _Instrument.TemperatureZones.Loop.Zero.LoadSetpoint();
            _Instrument.TemperatureZones.Junction.Gain.LoadSetpoint();
            _Instrument.TemperatureZones.Junction.Zero.LoadSetpoint();
            _Instrument.TemperatureZones.TransferLineToGC.Gain.LoadSetpoint();
            _Instrument.TemperatureZones.TransferLineToGC.Zero.LoadSetpoint();
            _Instrument.TemperatureZones.Aux2.Gain.LoadSetpoint();
            _Instrument.TemperatureZones.Aux2.Zero.LoadSetpoint();
            _Instrument.PressureSensors.Reservoir.Gain.LoadSetpoint();
            _Instrument.PressureSensors.Reservoir.Zero.LoadSetpoint();
            _Instrument.PressureSensors.System.Gain.LoadSetpoint();
            _Instrument.PressureSensors.System.Zero.LoadSetpoint();

            // Set last, so the screen starts with no pending save whatever the loads did.
            RequireSave = false;
        }
        public BelradorCommand ApplyUnicardCalibrationCommand { get; private set; }

        /// <summary>
        /// The zone and sensor properties only forward to the instrument, which satisfies
        /// ITemperatureZones16/17 and IPressureSensors. They have no setters, so values change
        /// through the returned objects' Gain and Zero.
        /// </summary>
        public ITemperatureZone<double> Aux2 => _Instrument.TemperatureZones.Aux2;

        public ITemperatureZone<double> TransferLineToGC => _Instrument.TemperatureZones.TransferLineToGC;

        public ITemperatureZone<double> Gripper => _Instrument.TemperatureZones.Gripper;

        public ITemperatureZone<double> Loop => _Instrument.TemperatureZones.Loop;

        public ITemperatureZone<double> Oven => _Instrument.TemperatureZones.Oven;

        /// <summary>
        /// False after the constructor's loads and after each successful save.
        /// </summary>
        public bool RequireSave
        {
            get { return _RequireSave; }
            set { SetProperty(ref _RequireSave, value); }
        }
        public ICalibration<double> Reservoir => _Instrument.PressureSensors.Reservoir;

        public BelradorCommand SaveUnicardCalibrationCommand { get; private set; }

        public ICalibration<double> System => _Instrument.PressureSensors.System;

        public ITemperatureZone<double> Junction => _Instrument.TemperatureZones.Junction;

        public ITemperatureZone<double> TransferLine => _Instrument.TemperatureZones.TransferLine;

        public ITemperatureZone<double> Aux1 => _Instrument.TemperatureZones.Aux1;

        /// <summary>
        /// Always returns true, so Apply is never disabled.
        /// </summary>
        private bool ApplyUnicardCalibrationCanExecute(object arg) => true;

        /// <summary>
        /// Applies Gain before Zero for each zone, then for the reservoir and system sensors. It
        /// neither touches RequireSave nor calls SaveCalibrationData; saving is the Save command's
        /// job.
        /// </summary>
        private void ApplyUnicardCalibrationExecute(object arg)
        {
            _Instrument.TemperatureZones.Gripper.Gain.ApplySetpoint();
            _Instrument.TemperatureZones.Gripper.Zero.ApplySetpoint();
            _Instrument.TemperatureZones.TransferLine.Gain.ApplySetpoint();
            _Instrument.TemperatureZones.TransferLine.Zero.ApplySetpoint();
            _Instrument.TemperatureZones.Oven.Gain.ApplySetpoint();
            _Instrument.TemperatureZones.Oven.Zero.ApplySetpoint();
            _Instrument.TemperatureZones.Aux1.Gain.ApplySetpoint();
            _Instrument.TemperatureZones.Aux1.Zero.ApplySetpoint();
            _Instrument.TemperatureZones.Loop.Gain.ApplySetpoint();
            _Instrument.TemperatureZones.Loop.Zero.ApplySetpoint();
            _Instrument.TemperatureZones.Junction.Gain.ApplySetpoint();
            _Instrument.TemperatureZones.Junction.Zero.ApplySetpoint();
            _Instrument.TemperatureZones.TransferLineToGC.Gain.ApplySetpoint();
            _Instrument.TemperatureZones.TransferLineToGC.Zero.ApplySetpoint();
            _Instrument.TemperatureZones.Aux2.Gain.ApplySetpoint();
            _Instrument.TemperatureZones.Aux2.Zero.ApplySetpoint();
            _Instrument.PressureSensors.Reservoir.Gain.ApplySetpoint();
            _Instrument.PressureSensors.Reservoir.Zero.ApplySetpoint();
            _Instrument.PressureSensors.System.Gain.ApplySetpoint();
            _Instrument.PressureSensors.System.Zero.ApplySetpoint();
        }

        /// <summary>
        /// Raises a change notification named by the event's PropertyName. A bound view refreshes
        /// only if that name matches a property of this class, such as Gripper or Oven.
        /// </summary>
        private void OnCallBack(ThermoCoupleEventArgs obj)
        {
            OnPropertyChanged(obj.PropertyName);
        }
        /// <summary>
        /// Always returns true, so Save can run even while RequireSave is false.
        /// </summary>
        private bool SaveUnicardCalibrationCanExecute(object arg) => true;

        /// <summary>
        /// Saves first and then clears the flag; if SaveCalibrationData throws, RequireSave keeps
        /// its previous value.
        /// </summary>
        private void SaveUnicardCalibrationExecute(object arg)
        {
            _Instrument.SaveCalibrationData();
            RequireSave = false;
        }

        private void SubscribeToEvents()
        {
            // Prism's default Subscribe holds a weak reference and calls OnCallBack on the
            // publisher's thread.
            this.EventAggregator.GetEvent<ThermoCoupleEvent>().Subscribe(OnCallBack);
        }
    }
}
