/*
 * Drives a Unicard through ProcessUnicard with 32-byte frames and checks both directions: the
 * frame built from component states, and the values parsed from an incoming frame. Output and
 * Input each wrap one Process call, so a test that depends on history, such as the thermocouple
 * average, needs several Input calls in order.
 */
using Belrador.SL2.Lib;
using Belrador.SL2.Models;
using Belrador.SLX.Events;
using Prism.Events;
using Xunit;

namespace Belrador.Tests.SL2
{
    /// <summary>The frames that a board's controller writes and reads, built and parsed as it joins them.</summary>
    public class FrameTests
    {
        /// <summary>
        /// Raw thermocouple words; Tc100 parses to an oven value of 100.
        /// </summary>
        private const int Tc100 = 33112;
        private const int Tc25 = 24920;

        private readonly EventAggregator _Events = new EventAggregator();
        private readonly Unicard _Unicard;
        private readonly ProcessUnicard _Process;

        public FrameTests()
        {
            // Board number 16 is what the events report and what Input writes into byte 0. xUnit
            // builds a new instance for each test, so each test gets its own calibration folder.
            _Unicard = new Unicard(_Events, new TestMap(TestMap.NewFolder()), 16);
            _Process = new ProcessUnicard(_Unicard);
        }

        private byte[] Output()
        {
            // Processes a blank frame with the flag false, then returns the frame the board would
            // send.
            _Process.Process(new byte[32], false);
            return _Process.GetOutput();
        }

        private void Input(int thermocouple = 0, byte relay = 0, byte analogHigh = 0)
        {
            var input = new byte[32];
            input[0] = 16;
            input[1] = relay;
            // The word goes low byte first: 33112 becomes 88 in byte 8 and 129 in byte 9.
            input[8] = (byte)(thermocouple % 256);
            input[9] = (byte)(thermocouple / 256);
            // Fills every odd byte from 11 through 31, leaving the even bytes between them at
            // zero.
            for (int i = 11; i < 32; i += 2) input[i] = analogHigh;
            _Process.Process(input, true);
        }

        [Fact]
        public void OutputFrameCarriesTheComponentsStates()
        {
            SolenoidEventArgs published = null;
            _Events.GetEvent<SolenoidEvent>().Subscribe(e => published = e);
            _Unicard.GetSolenoid("LoopValve").SetValue(true);
            _Unicard.GetAnalogOut("MixingOvenDAC").SetValue(13);
            _Unicard.MultiPositionValve = 3;
            _Unicard.GetGCOut("GCStartA").SetValue(true);
            _Unicard.LinkActive = true;

            Assert.Equal(new byte[] { 16 + 64, 0, 0, 0, 0, 0, 12, 143, 62, 255, 0, 0, 0, 0, 255, 13 }, Output());
            // A second frame carries only the board number, so the added 64 is sent once.
            Assert.Equal(16, Output()[0]);
            // The event names the component by its map name, and gives its board key, Solenoid1,
            // as Sender.
            Assert.Equal("LoopValve", published.PropertyName);
            Assert.Equal(16, published.BoardNumber);
            Assert.Equal("Solenoid1", published.Sender);
        }

        [Theory]
        [InlineData(true, true, 127)]
        [InlineData(true, false, 255)]
        public void InversedSolenoidsAreActiveLow(bool inversed, bool on, byte expected)
        {
            // With inversion, switching Solenoid1 on clears the 128 bit, so 255 becomes 127.
            _Unicard.IsSolenoidsInversed = inversed;
            _Unicard.Solenoid1 = on;
            Assert.Equal(expected, Output()[7]);
        }

        [Theory]
        [InlineData(1, false, false, 127)]
        [InlineData(10, false, false, 247)]
        [InlineData(16, false, false, 151)]
        [InlineData(3, false, true, 61)]
        [InlineData(3, true, true, 60)]
        public void ValvePositionAndGCStartShareOneByte(int position, bool startA, bool startB, byte expected)
        {
            _Unicard.MultiPositionValve = position;
            _Unicard.GCOut1 = startA;
            _Unicard.GCOut2 = startB;
            // With position 3 and GCOut2 set, adding GCOut1 turns 61 into 60, clearing the lowest
            // bit.
            Assert.Equal(expected, Output()[8]);
        }

        [Fact]
        public void HeaterPowerFollowsTheSetpointUpToTheHeaterMax()
        {
            var oven = _Unicard.GetTemperatureZone("Oven");
            oven.Controller.SetSetpoint(100);
            oven.Controller.SetHeaterMax(40);
            // Two frames pass before the output is read; with the setpoint at 100, byte 13 and
            // HeaterPower stop at the heater max of 40.
            Input(Tc25);
            Input(Tc25);
            Assert.Equal(40, _Process.GetOutput()[13]);
            Assert.Equal(40, oven.HeaterPower);
        }

        [Fact]
        public void InputFrameIsParsedIntoTheComponentsValues()
        {
            // Relay bit 0x40 sets GCIn1, and 0x80 in the odd bytes gives 2277. VoltageSensor1
            // reports the same count, while Reservoir applies its calibration.
            Input(Tc100, 0x40, 0x80);

            Assert.True(_Unicard.GetGCIn("IsGCReadyA").Value);
            Assert.Equal(100, _Unicard.GetTemperatureZone("Oven").Value);
            Assert.Equal(2277, _Unicard.AnalogIn1.Value);
            Assert.Equal(2277, _Unicard.VoltageSensor1.Value);
            Assert.Equal(27.7954, _Unicard.GetPressureSensor("Reservoir").Value, 4);
        }

        [Theory]
        [InlineData(1000, 0, 25.0)]
        [InlineData(1000, 48, 24.4141)]
        public void PressureIsScaledByItsGainAndZero(int gain, int zero, double expected)
        {
            var reservoir = _Unicard.GetPressureSensor("Reservoir");
            reservoir.Gain.SetValue(gain);
            reservoir.Zero.SetValue(zero);
            // The same input gives 25.0 with no zero, and a zero of 48 lowers it to 24.4141.
            Input(analogHigh: 0x80);
            Assert.Equal(expected, reservoir.Value, 4);
        }

        [Theory]
        [InlineData(0x40, false)]
        [InlineData(0x00, true)]
        public void InversedGCReadyIsActiveLow(byte relay, bool expected)
        {
            _Unicard.IsGCReadyInversed = true;
            Input(relay: relay);
            Assert.Equal(expected, _Unicard.GCIn1);
        }

        [Theory]
        [InlineData(21098, -10)]
        [InlineData(0, -200)]
        public void ReadingsBelowZeroGoThroughTheCorrectionTable(int thermocouple, double expected)
        {
            // 21098 reads as -10, and 0 reads as -200.
            Input(thermocouple);
            Assert.Equal(expected, _Unicard.GetTemperatureZone("Oven").Value);
        }

        [Fact]
        public void ThermocouplesAreAveragedOverTheLastFiveFrames()
        {
            // After five frames at Tc100, one frame at 0 (-200) gives (4 × 100 − 200) / 5 = 40.
            // Four more frames leave only -200 in the window.
            for (int i = 0; i < 5; i++) Input(Tc100);
            Input(0);
            Assert.Equal(40, _Unicard.GetTemperatureZone("Oven").Value);
            for (int i = 0; i < 4; i++) Input(0);
            Assert.Equal(-200, _Unicard.GetTemperatureZone("Oven").Value);
        }
    }
}
