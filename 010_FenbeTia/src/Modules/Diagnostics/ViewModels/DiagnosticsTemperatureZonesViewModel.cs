/*
 * Lets a technician switch five heated zones (gripper, transfer line, oven, transfer line to GC
 * and loop) on or off. Each command reads its parameter as a bool: true sets the zone's heater
 * maximum and sends the current Setpoint, and false turns the heater off with 0.0. Setpoint is
 * clamped to 0–150 when assigned, so every zone that is switched on receives a value in that
 * range. Commands are re-queried on each communication event, but CanExecute always returns true.
 * Exceptions from the zone controllers are not caught here.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SLX.Events;
using Belrador.SL2.Interfaces;
using FenbeTia.Models.Instruments;
using Prism.Events;

namespace FenbeTia.Modules.Diagnostics.ViewModels
{
    /// <summary>
    /// Unlike the other diagnostics view models, this one has no error publisher and does not
    /// implement IDisposable.
    /// </summary>
    public class DiagnosticsTemperatureZonesViewModel : BelradorViewModelBase
    {
        //-------------------------------------------------------------
        #region Constant(s)
        //-------------------------------------------------------------
        const byte HEATER_MAX = (byte)255;
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region Field(s)
        //-------------------------------------------------------------
        Instrument _Instrument;
        /// <summary>
        /// Shared by all five zones; it holds the clamped value, not the value that was typed.
        /// </summary>
        double _Setpoint;
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region Constructor(s)
        //-------------------------------------------------------------
        internal DiagnosticsTemperatureZonesViewModel(EventAggregator eventAggregator, Instrument instrument)
            : base(eventAggregator)
        {
            // In the designer no instrument is stored, nothing is subscribed and the commands
            // remain null.
            if (IsDesignTime) { return; }
            _Instrument = instrument;
            EventAggregator.GetEvent<MultiUnicardCommunicationEvent>().Subscribe(CommunicationEventCallBack);
            GripperCommand = new BelradorCommand(GripperExecute, CanExecute);
            TransferLineCommand = new BelradorCommand(TransferLineExecute, CanExecute);
            OvenCommand = new BelradorCommand(OvenExecute, CanExecute);
            TransferLineToGCCommand = new BelradorCommand(TransferLineToGCExecute, CanExecute);
            LoopCommand = new BelradorCommand(LoopExecute, CanExecute);
        }
        void LoopExecute(object obj)
        {
            // A null or unparsable parameter reads as false, so it turns the loop heater off
            // rather than on.
            bool OnOff = GetBoolParameter(obj);
            if (OnOff == true)
            {//Turn heater on
                TurnOnHeaterZone(_Instrument.TemperatureZones.Loop);
            }
            else
            {
                _Instrument.TemperatureZones.Loop.Controller.TurnOffHeater(0.0);
            }
        }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region Properties
        //-------------------------------------------------------------
        public double Setpoint
        {
            get { return _Setpoint; }
            set
            {
                double temp = value;
                // Clamps to the range 0 to 150: 200 stores 150, -5 stores 0 and 80 is kept.
                if (value < 0.0) { temp = 0.0; }
                if (value > 150.0) { temp = 150.0; }
                SetProperty(ref _Setpoint, temp); 
            }
        }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region Commands
        //-------------------------------------------------------------
        public BelradorCommand LoopCommand { get; private set; }
        public BelradorCommand GripperCommand { get; private set; }
        public BelradorCommand OvenCommand { get; private set; }
        public BelradorCommand TransferLineCommand { get; private set; }
        public BelradorCommand TransferLineToGCCommand { get; private set; }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region Method(s)
        //-------------------------------------------------------------
        void CommunicationEventCallBack(MultiUnicardCommunicationEventArgs obj)
        {
            // This only asks bound controls to re-query; because CanExecute ignores the
            // communication state, enablement never changes.
            GripperCommand.RaiseCanExecuteChanged();
            TransferLineCommand.RaiseCanExecuteChanged();
            OvenCommand.RaiseCanExecuteChanged();
            TransferLineToGCCommand.RaiseCanExecuteChanged();
            LoopCommand.RaiseCanExecuteChanged();
        }
        //-------------------------------------------------------------
        bool CanExecute(object obj)
        {
            // Always true, so the heater commands stay enabled whether or not the instrument is
            // communicating.
            return true;
        }
        //-------------------------------------------------------------
        bool GetBoolParameter(object obj)
        {
            // bool.TryParse accepts only true or false, ignoring case: "True" gives true, while
            // "1", "yes" or a null parameter give false.
            if (obj == null) { return false; }
            bool temp = false;
            if (bool.TryParse(obj.ToString(), out temp) == false)
            {
                return false;
            }
            return temp;
        }
        //-------------------------------------------------------------
        void TurnOnHeaterZone(ITemperatureZone<double> heater)
        {
            // The heater maximum is sent before the setpoint, and Setpoint is read at execution
            // time, so a zone receives whatever Setpoint holds when its command runs.
            heater.Controller.SetHeaterMax(HEATER_MAX);
            heater.Controller.SetSetpoint(Setpoint);
        }
        //-------------------------------------------------------------
        void GripperExecute(object obj)
        {
            // Same on/off pattern as LoopExecute, applied to the gripper zone.
            bool OnOff = GetBoolParameter(obj);
            if (OnOff == true)
            {//Turn heater on
                TurnOnHeaterZone(_Instrument.TemperatureZones.Gripper);
            }
            else
            {
                _Instrument.TemperatureZones.Gripper.Controller.TurnOffHeater(0.0);
            }

        }
        //-------------------------------------------------------------
        void OvenExecute(object obj)
        {
            // Same on/off pattern, applied to the oven zone.
            bool OnOff = GetBoolParameter(obj);
            if (OnOff == true)
            {//Turn heater on
                TurnOnHeaterZone(_Instrument.TemperatureZones.Oven);
            }
            else
            {
                _Instrument.TemperatureZones.Oven.Controller.TurnOffHeater(0.0);
            }
        }
        //-------------------------------------------------------------
        void TransferLineExecute(object obj)
        {
            // Same on/off pattern, applied to the transfer line zone.
            bool OnOff = GetBoolParameter(obj);
            if (OnOff == true)
            {//Turn heater on
                TurnOnHeaterZone(_Instrument.TemperatureZones.TransferLine);
            }
            else
            {
                _Instrument.TemperatureZones.TransferLine.Controller.TurnOffHeater(0.0);
            }
        }
        //-------------------------------------------------------------
        void TransferLineToGCExecute(object obj)
        {
            // Same on/off pattern, applied to the transfer line to GC zone.
            bool OnOff = GetBoolParameter(obj);
            if (OnOff == true)
            {//Turn heater on
                TurnOnHeaterZone(_Instrument.TemperatureZones.TransferLineToGC);
            }
            else
            {
                _Instrument.TemperatureZones.TransferLineToGC.Controller.TurnOffHeater(0.0);
            }
        }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------
    }
}
