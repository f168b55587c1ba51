/*
 * Gives the Unicard17 logical names: solenoids 1 to 4 become valves BV1 to BV4, and temperature
 * zones 1 to 4 become Loop, Junction, TransferLineToGC and Aux2. Unlike Map16, each getter calls
 * SetMapItemKey with the channel key and the member's name. Its calibration path is the same as
 * Map16's.
 */
using Belrador.SL2.Models.Base;

namespace FenbeTia.Models.Instruments.Multi
{
    using Belrador.SL2.Interfaces;
    using FenbeTia.Infrastructure.Interfaces;

    internal class Map17 : MapBase, IValves17, ITemperatureZones17
    {
        public Map17()
        {
        }

        #region ITemperatureZones17 members

        public ITemperatureZone<double> Aux2 { get { return SetMapItemKey<ITemperatureZone<double>>("TemperatureZone4", "Aux2"); } }

        #endregion

        #region IValves17 members


        /// <summary>
        /// BV1 on Solenoid1 is the valve that Core opens and closes on its recurring bake-out
        /// schedule.
        /// </summary>
        public bool BV1 { get { return SetMapItemKey<bool>("Solenoid1", "BV1"); } }

        public bool BV2 { get { return SetMapItemKey<bool>("Solenoid2", "BV2"); } }

        public bool BV3 { get { return SetMapItemKey<bool>("Solenoid3", "BV3"); } }

        public bool BV4 { get { return SetMapItemKey<bool>("Solenoid4", "BV4"); } }

        #endregion

        #region ITemperatureZones17 members

        public ITemperatureZone<double> Loop { get { return SetMapItemKey<ITemperatureZone<double>>("TemperatureZone1", "Loop"); } }

        public ITemperatureZone<double> Junction { get { return SetMapItemKey<ITemperatureZone<double>>("TemperatureZone2", "Junction"); } }

        public ITemperatureZone<double> TransferLineToGC { get { return SetMapItemKey<ITemperatureZone<double>>("TemperatureZone3", "TransferLineToGC"); } }

        public override string CalibrationPath { get { return FenbeTia.Infrastructure.Directories.Paths.GetPaths("C:\\").Calibration; } }

        #endregion
    }
}
