/*
 * Wraps an InstrumentE7650 controller and exposes its sub-controllers (robot, valves, temperature
 * zones, pressure sensors, LEDs, GC-ready, mixing oven) to the rest of the application. The
 * constructor picks the four serial ports for that controller. It uses the override settings file
 * if it enables overrides, and otherwise looks up the ports by FTDI channel. Every property and
 * method forwards to the wrapped controller, which is created in the constructor.
 */
namespace FenbeTia.Models.Instruments
{
    using Multi;
    using Belrador.MVVM.Models;
    using Belrador.MVVM.Models.Base;
    using Belrador.Instruments.AutoSamplers.E7650.Controllers;
    using Infrastructure.Models;
    using Modules.Override.ViewModels;
    using Belrador.Ftdi;
    using Prism.Events;

    internal sealed class Instrument : EventAggregatorBindableBase, IRefreshable
    {
        private InstrumentE7650 _InstrumentE7650;
        #region Constructors

        internal Instrument(EventAggregator eventAggregator) : base(eventAggregator)
        {
            Initialize( eventAggregator );
        }

        #endregion

        #region public properties

        /// <summary>
        /// Each property below returns the wrapped controller's current object on every read, so
        /// callers see whatever that controller holds and get no separate copy.
        /// </summary>
        public RobotCommands Robot
        {
            get { return _InstrumentE7650.RobotCommands; }
        }
        #endregion

        #region Internal Properties

        internal GCReady GCReady
        {
            get { return _InstrumentE7650.GCReady; }
        }

        internal bool IsCommunicating
        {
            get { return _InstrumentE7650.IsCommunicating; }
        }

        internal LEDs LEDs
        {
            get { return _InstrumentE7650.LEDs; }
        }

        internal MixingOvenController MixingOven
        {
            get { return _InstrumentE7650.MixingOven; }
        }

        internal PressureSensors PressureSensors
        {
            get { return _InstrumentE7650.PressureSensors; }
        }

        internal TemperatureZones TemperatureZones
        {
            get { return _InstrumentE7650.TemperatureZones; }
        }

        internal Valves Valves
        {
            get { return _InstrumentE7650.Valves; }
        }

        #endregion

        #region Internal Methods

        internal void SaveCalibrationData()
        {
            _InstrumentE7650.SaveCalibrationData();
        }

        internal void SendLinkActive()
        {
            _InstrumentE7650.SendLinkActive();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Port order matters: the first two ports go to the two Unicards (16 and 17) and the last
        /// two to the X and Y connections, as the InstrumentE7650 constructor expects.
        /// </summary>
        private void Initialize( EventAggregator eventAggregator)
        {
            OverrideViewModel overrideViewModel = new OverrideViewModel();
            overrideViewModel.LoadDefaultFile();
            // The override file is read fresh on every construction; when overrides are enabled,
            // its four COM values replace the FTDI lookup entirely.
            if (overrideViewModel.IsOverrideEnabled)
            {
                _InstrumentE7650 = new InstrumentE7650(eventAggregator, overrideViewModel.ComUnicard16, overrideViewModel.ComUnicard17,
                           overrideViewModel.ComIMSX, overrideViewModel.ComIMSY); ;
            }
            else
            {
                // Channels 1 to 4 of the device named "E7650" map in order to Unicard16,
                // Unicard17, X and Y.
                _InstrumentE7650 = new InstrumentE7650(eventAggregator, BelradorFtdi.GetPortFor("E7650", FtdiChannel.Channel1),
                          BelradorFtdi.GetPortFor("E7650", FtdiChannel.Channel2),
                          BelradorFtdi.GetPortFor("E7650", FtdiChannel.Channel3),
                          BelradorFtdi.GetPortFor("E7650", FtdiChannel.Channel4));
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Refresh is forwarded as-is; InstrumentE7650.Refresh refreshes the base controller first,
        /// then valves, zones, GC-ready and pressure sensors.
        /// </summary>
        public void Refresh()
        {
            _InstrumentE7650.Refresh();
        }

        #endregion
    }

    static class InstrumentFactory
    {
        internal static Instrument Create(EventAggregator eventAggregator)
        {
            return new Instrument(eventAggregator);
        }
    }
}
