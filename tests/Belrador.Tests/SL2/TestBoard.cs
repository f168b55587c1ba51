/*
 * Supplies the board fixtures that the SL2 tests build on. TestMap ties map names to board keys,
 * TestBoard wraps one UnicardController with the oven's safety set up, and TestBoards joins two of
 * them. Each map's calibration path points at the folder passed in, which NewFolder makes unique.
 */
using System;
using System.IO;
using Belrador.SL2.Controllers;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Base;
using Prism.Events;

namespace Belrador.Tests.SL2
{
    internal interface ITestMap
    {
        bool LoopValve { get; }
        bool IsGCReadyA { get; }
        bool GCStartA { get; }
        IComponentSetValue<byte> MixingOvenDAC { get; }
        ITemperatureZone<double> Oven { get; }
        ICalibration<double> Reservoir { get; }
    }

    /// <summary>A board map as the program writes one, with its calibration in a folder of its own.</summary>
    internal class TestMap : MapBase, ITestMap
    {
        private readonly string _Path;

        public TestMap(string path) { _Path = path; }

        /// <summary>
        /// Each property links a map name to a board key, so the LoopValve solenoid reports itself
        /// as Solenoid1.
        /// </summary>
        public bool LoopValve => SetMapItemKey<bool>("Solenoid1");
        public bool IsGCReadyA => SetMapItemKey<bool>("GCIn1");
        public bool GCStartA => SetMapItemKey<bool>("GCOut1");
        public IComponentSetValue<byte> MixingOvenDAC => SetMapItemKey<IComponentSetValue<byte>>("AnalogOut6");
        public ITemperatureZone<double> Oven => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone1");
        public ICalibration<double> Reservoir => SetMapItemKey<ICalibration<double>>("PressureSensors2");

        public override string CalibrationPath => _Path + Path.DirectorySeparatorChar;

        /// <summary>
        /// Only builds a name under the temp path, using 32 hex digits from a new GUID; no folder
        /// is created here.
        /// </summary>
        public static string NewFolder() => Path.Combine(Path.GetTempPath(), "sl2-" + Guid.NewGuid().ToString("N"));
    }

    /// <summary>A board on no serial port (comport 0), configured as the program configures its boards.</summary>
    internal sealed class TestBoard : UnicardController<TestMap>
    {
        public TestBoard(EventAggregator eventAggregator, byte boardNumber, string path, int readingsSize = 20)
            : base(eventAggregator, new TestMap(path), boardNumber, 0)
        {
            // Bounds -20 and 75 with the given readings size; TemperatureZoneTests expects these
            // values.
            ConfigureTemperatureZone(() => Map.Oven).SetSafetyConfig(new SafetyConfig(true, -20, 75, readingsSize, 2));
        }
    }

    internal sealed class TestBoards : MultiUnicardController
    {
        public TestBoards(EventAggregator eventAggregator, string path) : base(eventAggregator)
        {
            // Both boards share one calibration folder.
            AddUnicard(new TestBoard(eventAggregator, 16, path));
            AddUnicard(new TestBoard(eventAggregator, 17, path));
        }

        /// <summary>
        /// Exposes the protected Communicate so a test can trigger it directly.
        /// </summary>
        public void Cycle() => Communicate();
    }
}
