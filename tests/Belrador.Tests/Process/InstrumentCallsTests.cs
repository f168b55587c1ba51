/*
 * Checks the calls processes make on the instrument models by reading back the output frame each
 * board would send. Valves, temperature zones and the mixing oven are built over a pair of boards,
 * 16 and 17. Frame runs a board's private processing object on a made-up input so that the bytes
 * it would write can be inspected.
 */
using System;
using System.Reflection;
using Belrador.SL2.Controllers;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Lib;
using FenbeTia.Infrastructure.Models;
using FenbeTia.Models.Instruments.Multi;
using Prism.Events;
using Xunit;

namespace Belrador.Tests.Process
{
    /// <summary>The calls the processes and diagnostics make on the instrument's models, read back from the boards' output frames.</summary>
    public class InstrumentCallsTests : IDisposable
    {
        /// <summary>
        /// Frame writes this value low byte first: 24920 % 256 = 88 and 24920 / 256 = 97.
        /// </summary>
        private const int Tc25 = 24920;

        private sealed class Boards : MultiUnicardController
        {
            internal readonly UnicardController Board16, Board17;

            public Boards(EventAggregator eventAggregator) : base(eventAggregator)
            {
                AddUnicard(Board16 = new Unicard16(eventAggregator, 0));
                AddUnicard(Board17 = new Unicard17(eventAggregator, 0));
            }
        }

        /// <summary>
        /// xUnit creates one instance per test, so each test starts with fresh boards, which are
        /// disposed after it.
        /// </summary>
        private readonly Boards _Boards = new Boards(new EventAggregator());

        public void Dispose() => _Boards.Dispose();

        // The frame a board writes after two readings of 25 C on every thermocouple.
        private static byte[] Frame(UnicardController board)
        {
            // The processing object is private to the controller, so it is read by reflection;
            // renaming the _ProcessUnicard field breaks every test here.
            var process = (ProcessUnicard)typeof(UnicardController).GetField("_ProcessUnicard", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(board);
            var input = new byte[32];
            input[0] = board.BoardNumber;
            // Bytes 2 to 9 hold four thermocouple readings of two bytes each.
            for (int i = 2; i < 10; i += 2) { input[i] = Tc25 % 256; input[i + 1] = Tc25 / 256; }
            process.Process(input, true);
            process.Process(input, true);
            return process.GetOutput();
        }

        [Fact]
        public void AllValvesOffClearsTheSolenoidsOfBothBoards()
        {
            var valves = new Valves(_Boards);
            valves.LoopValve = true;
            valves.BV4 = true;
            // A set solenoid clears its bit in byte 7. LoopValve, Solenoid1 on board 16, gives 255
            // − 128 = 127, and BV4, Solenoid4 on board 17, gives 255 − 16 = 239.
            Assert.Equal(127, Frame(_Boards.Board16)[7]);
            Assert.Equal(239, Frame(_Boards.Board17)[7]);

            valves.TurnOffAllValves();
            // With every valve off, byte 7 is back to 255 on both boards.
            Assert.Equal(255, Frame(_Boards.Board16)[7]);
            Assert.Equal(255, Frame(_Boards.Board17)[7]);
        }

        [Theory]
        [InlineData("Gripper", true, 13, 192)]
        [InlineData("TransferLineToGC", false, 11, 255)]
        public void ZoneSetpointAndHeaterMaxDriveItsBoardsHeater(string name, bool isBoard16, int heater, byte heaterMax)
        {
            // The zone is found by property name through reflection, so the names in the data rows
            // must match TemperatureZones properties.
            var zone = (ITemperatureZone<double>)typeof(TemperatureZones).GetProperty(name).GetValue(new TemperatureZones(_Boards));
            zone.Controller.SetSetpoint(100);
            zone.Controller.SetHeaterMax(heaterMax);

            var frame = Frame(isBoard16 ? _Boards.Board16 : _Boards.Board17);
            // With readings of 25 and a setpoint of 100, the heater byte must equal heaterMax.
            // Gripper's heater is byte 13 on board 16, and TransferLineToGC's is byte 11 on board
            // 17.
            Assert.Equal(heaterMax, frame[heater]);
            Assert.Equal(0, frame[10]);
        }

        [Fact]
        public void MixingOvenWritesItsDACOnlyWhileMixing()
        {
            var oven = new MixingOvenController(new MixingOven(_Boards));
            // Agitate before Start writes no level, so byte 6 stays 0.
            oven.Agitate();
            Assert.Equal(0, Frame(_Boards.Board16)[6]);

            oven.Start(50);
            oven.Agitate();
            // After Start(50), Agitate puts 128 in byte 6; after Stop it goes back to 0.
            Assert.Equal(128, Frame(_Boards.Board16)[6]);

            oven.Stop();
            oven.Agitate();
            Assert.Equal(0, Frame(_Boards.Board16)[6]);
        }
    }
}
