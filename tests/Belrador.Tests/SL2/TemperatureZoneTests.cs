/*
 * Checks the oven zone's safety logic by feeding readings straight into the zone, with no frames
 * involved. The bounds -20 and 75 and the readings size come from TestBoard's SafetyConfig. A trip
 * publishes a SafetyEvent, and after it the controller refuses a new heater max until ResetSafety
 * is called.
 */
using System;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using Prism.Events;
using Xunit;

namespace Belrador.Tests.SL2
{
    public class TemperatureZoneTests : IDisposable
    {
        private readonly EventAggregator _Events = new EventAggregator();
        private readonly TestBoard _Board;
        private readonly ITemperatureZone<double> _Oven;

        public TemperatureZoneTests()
        {
            _Board = new TestBoard(_Events, 16, TestMap.NewFolder());
            _Oven = _Board.GetTemperatureZone("Oven");
        }

        /// <summary>
        /// xUnit calls Dispose after each test, releasing that test's board.
        /// </summary>
        public void Dispose() => _Board.Dispose();

        private static void Read(ITemperatureZone<double> zone, double value, int times = 1)
        {
            // Each call counts as one reading; the cast throws InvalidCastException if the zone
            // lacks IComponentSetValue<double>.
            for (int i = 0; i < times; i++) ((IComponentSetValue<double>)zone).SetValue(value);
        }

        [Fact]
        public void ZoneTripsItsSafetyAndShutsItsHeaterDown()
        {
            SafetyEventArgs safety = null;
            _Events.GetEvent<SafetyEvent>().Subscribe(e => safety = e);
            Assert.True(_Oven.Controller.SetSetpoint(60));
            Assert.True(_Oven.Controller.SetHeaterMax(100));
            Read(_Oven, 25);
            Assert.False(_Oven.IsSafetyTripped);

            Read(_Oven, 80, 5);
            Assert.True(_Oven.IsSafetyTripped);
            Assert.Equal("Oven", safety.PropertyName);
            Assert.Equal(16, safety.BoardNumber);

            Assert.False(_Oven.Controller.SetHeaterMax(100));
            Assert.Equal(0, _Oven.HeaterMax);
            // A trip zeroes the heater max and drops the setpoint to -220.
            Assert.Equal(-220, _Oven.Setpoint);
            _Oven.Controller.ResetSafety();
            Assert.False(_Oven.IsSafetyTripped);
        }

        [Theory]
        [InlineData(75, 4, false)]
        [InlineData(75, 5, true)]
        [InlineData(-20, 5, true)]
        [InlineData(74, 5, false)]
        public void SafetyTripsAfterFiveReadingsOutOfRange(double reading, int times, bool tripped)
        {
            // Both bounds trip: five readings at 75 or -20 trip, four at 75 don't, and 74 stays in
            // range.
            Read(_Oven, reading, times);
            Assert.Equal(tripped, _Oven.IsSafetyTripped);
        }

        [Fact]
        public void AReadingBackInRangeRestartsTheFaultCount()
        {
            Read(_Oven, 80, 4);
            // One in-range reading restarts the count, so four plus four never makes five in a
            // row.
            Read(_Oven, 25);
            Read(_Oven, 80, 4);
            Assert.False(_Oven.IsSafetyTripped);
        }

        [Theory]
        [InlineData(20)]
        [InlineData(40)]
        public void AHeaterThatRaisesNoTemperatureTripsOverTheConfiguredReadings(int readingsSize)
        {
            using (var board = new TestBoard(_Events, 16, TestMap.NewFolder(), readingsSize))
            {
                var oven = board.GetTemperatureZone("Oven");
                oven.Controller.SetSetpoint(70);
                // Readings of 25 stay within -20..75, so only the no-rise check can trip. With
                // readingsSize 20, the 38th reading passes and the 39th trips.
                Read(oven, 25, 2 * readingsSize - 2);
                Assert.False(oven.IsSafetyTripped);
                Read(oven, 25);
                Assert.True(oven.IsSafetyTripped);
            }
        }
    }
}
