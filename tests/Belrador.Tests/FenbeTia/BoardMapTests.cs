/*
 * Checks that each named valve and temperature zone on the two-board controller is routed to the
 * right board and channel. Setting a value publishes an event whose property name, board number
 * and sender show the mapping. The subscription keeps only the last event it saw.
 */
using Belrador.SL2.Controllers;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using FenbeTia.Models.Instruments.Multi;
using Prism.Events;
using Xunit;

namespace Belrador.Tests.FenbeTia
{
    /// <summary>The program's two boards, on no serial port, joined as the instrument joins them.</summary>
    public class BoardMapTests
    {
        /// <summary>
        /// Mirrors the instrument's board set: boards 16 and 17 are added to one multi-board
        /// controller that shares the test's event aggregator.
        /// </summary>
        private sealed class Boards : MultiUnicardController
        {
            public Boards(EventAggregator eventAggregator) : base(eventAggregator)
            {
                AddUnicard(new Unicard16(eventAggregator, 0));
                AddUnicard(new Unicard17(eventAggregator, 0));
            }
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own aggregator and
        /// subscriptions do not carry over.
        /// </summary>
        private readonly EventAggregator _Events = new EventAggregator();

        [Theory]
        [InlineData("LoopValve", 16, "Solenoid1")]
        [InlineData("BV4", 17, "Solenoid4")]
        public void ValvesDriveTheirBoardsSolenoid(string valve, byte board, string solenoid)
        {
            SolenoidEventArgs published = null;
            _Events.GetEvent<SolenoidEvent>().Subscribe(e => published = e);
            using (var boards = new Boards(_Events))
                boards.GetSolenoid(valve).SetValue(true);

            Assert.Equal(valve, published.PropertyName);
            Assert.Equal(board, published.BoardNumber);
            Assert.Equal(solenoid, published.Sender);
        }

        [Theory]
        [InlineData("Gripper", 16, "TemperatureZone1")]
        [InlineData("TransferLineToGC", 17, "TemperatureZone3")]
        public void ZonesReadTheirBoardsThermocouple(string zone, byte board, string thermocouple)
        {
            ThermoCoupleEventArgs published = null;
            _Events.GetEvent<ThermoCoupleEvent>().Subscribe(e => published = e);
            using (var boards = new Boards(_Events))
                ((IComponentSetValue<double>)boards.GetTemperatureZone(zone)).SetValue(25);

            Assert.Equal(zone, published.PropertyName);
            Assert.Equal(board, published.BoardNumber);
            Assert.Equal(thermocouple, published.Sender);
        }
    }
}
