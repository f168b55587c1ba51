/*
 * Gives the Unicard16 logical names for its channels: four solenoid valves, two GC start outputs,
 * two GC-ready inputs, four temperature zones, a mixing-oven DAC output and two pressure sensors.
 * Each getter pairs a channel key such as "Solenoid1" or "TemperatureZone3" with the member's own
 * name and returns MapItem's result for that pair. The map also points CalibrationPath at the
 * calibration directory under C:\.
 */
using Belrador.SL2.Models.Base;

namespace FenbeTia.Models.Instruments.Multi
{
    using Belrador.SL2.Interfaces;
    using FenbeTia.Infrastructure.Interfaces;

    internal class Map16 : MapBase, IValves16, IGCStart, IIsGCReady, ITemperatureZones16, IMixingOven, IPressureSensors
    {
        public Map16()
        {
        }

        #region ITemperatureZones16 members

        /// <summary>
        /// Aux1 is on TemperatureZone4. Gripper uses zone 1, TransferLine uses zone 2 and Oven uses
        /// zone 3, so each of the four zones has one name on this card.
        /// </summary>
        public ITemperatureZone<double> Aux1 { get { return MapItem<ITemperatureZone<double>>("TemperatureZone4", "Aux1"); } }

        #endregion

        #region IValves16 members

        public bool LoopValve
        {
            get { return MapItem<bool>("Solenoid1", "LoopValve"); }
        }

        public bool Pressurize
        {
            get { return MapItem<bool>("Solenoid2", "Pressurize"); }
        }

        public bool Sample
        {
            get { return MapItem<bool>("Solenoid3", "Sample"); }
        }
        public bool IntStd
        {
            get { return MapItem<bool>("Solenoid4", "IntStd"); }
        }


        #endregion

        #region IGCStart implementation

        public bool GCStartA { get { return MapItem<bool>("GCOut1", "GCStartA"); } }

        public bool GCStartB { get { return MapItem<bool>("GCOut2", "GCStartB"); } }

        #endregion

        #region ITemperatureZones16 members

        public ITemperatureZone<double> Gripper { get { return MapItem<ITemperatureZone<double>>("TemperatureZone1", "Gripper"); } }

        #endregion

        #region IIsGCReady

        public bool IsGCReadyA { get { return MapItem<bool>("GCIn1", "IsGCReadyA"); } }

        public bool IsGCReadyB { get { return MapItem<bool>("GCIn2", "IsGCReadyB"); } }

        #endregion

        #region IMixingOven members

        /// <summary>
        /// The DAC value is typed as a byte, so it is limited to 0 to 255.
        /// </summary>
        public IComponentSetValue<byte> MixingOvenDAC { get { return MapItem<IComponentSetValue<byte>>("AnalogOut6", "MixingOvenDAC"); } }

        public ITemperatureZone<double> Oven { get { return MapItem<ITemperatureZone<double>>("TemperatureZone3", "Oven"); } }

        #endregion

         #region IPressureSensors

        /// <summary>
        /// Sensor 1 is System and sensor 2 is Reservoir; this is the reverse of their order in this
        /// file.
        /// </summary>
        public ICalibration<double> Reservoir { get { return MapItem<ICalibration<double>>("PressureSensors2", "Reservoir"); } }

        public ICalibration<double> System { get { return MapItem<ICalibration<double>>("PressureSensors1", "System"); } } 

        #endregion

        #region ITemperatureZones16 members

        public ITemperatureZone<double> TransferLine { get { return MapItem<ITemperatureZone<double>>("TemperatureZone2", "TransferLine"); } }

        /// <summary>
        /// Map17 uses the same expression, so both cards read and write calibration data in one
        /// directory.
        /// </summary>
        public override string CalibrationPath { get { return FenbeTia.Infrastructure.Directories.Paths.GetPaths("C:\\").Calibration; } }

        #endregion

    }
}
