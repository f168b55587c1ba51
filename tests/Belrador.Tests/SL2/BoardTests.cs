/*
 * Checks a board's calibration file and the communication watch over a pair of boards, using the
 * TestBoard, TestBoards and TestMap helpers with a new folder per test. Calibration changed and
 * saved in one board instance must come back in the next instance built on the same folder. A
 * calibration file that cannot be read leaves the defaults. The pair stays communicating after one
 * missed cycle and reports the loss after the second.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belrador.SLX.Events;
using Prism.Events;
using Xunit;

namespace Belrador.Tests.SL2
{
    public class BoardTests
    {
        private readonly EventAggregator _Events = new EventAggregator();

        [Fact]
        public void CalibrationIsSavedToItsFileAndLoadedBack()
        {
            var folder = TestMap.NewFolder();
            // The second board is a new object on the same folder, so its values can only come
            // from the saved file.
            using (var board = new TestBoard(_Events, 16, folder))
            {
                var gain = board.GetTemperatureZone("Oven").Gain;
                gain.Setpoint = 1100;
                // The gain setpoint is applied before saving, and it reloads as a Value of 1100.
                gain.ApplySetpoint();
                board.GetPressureSensor("Reservoir").Zero.SetValue(7);
                board.SaveCalibrationData();
            }
            Assert.True(File.Exists(Path.Combine(folder, "Unicard16.xml")));

            using (var board = new TestBoard(_Events, 16, folder))
            {
                Assert.Equal(1100, board.GetTemperatureZone("Oven").Gain.Value);
                // The Oven zero is not changed here, so it reloads at 180.
                Assert.Equal(180, board.GetTemperatureZone("Oven").Zero.Value);
                Assert.Equal(7, board.GetPressureSensor("Reservoir").Zero.Value);
            }
        }

        [Fact]
        public void AnUnreadableCalibrationFileLeavesTheDefaults()
        {
            var folder = TestMap.NewFolder();
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Unicard16.xml"), "not a calibration");
            using (var board = new TestBoard(_Events, 16, folder))
                Assert.Equal(1200, board.GetTemperatureZone("Oven").Gain.Value);
        }

        [Fact]
        public void BoardsStopCommunicatingOnceTwoFramesInARowAreMissed()
        {
            var published = new List<MultiUnicardCommunicationEventArgs>();
            _Events.GetEvent<MultiUnicardCommunicationEvent>().Subscribe(published.Add);
            using (var boards = new TestBoards(_Events, TestMap.NewFolder()))
            {
                // One missed cycle is tolerated: the pair still reports communicating and
                // publishes true.
                boards.Cycle();
                Assert.True(boards.IsCommunicating);
                Assert.True(published.Last().Value);

                boards.Cycle();
                Assert.False(boards.IsCommunicating);
                Assert.False(published.Last().Value);
                // The event lists both boards in order, each marked false.
                Assert.Equal(new byte[] { 16, 17 }, published.Last().Items.Select(i => i.BoardNumber));
                Assert.All(published.Last().Items, i => Assert.False(i.Value));
            }
        }
    }
}
