using System.Collections.Generic;
using Belrador.Common.Collections;
using Belrador.Common.Modules.FlowControl;
using Belrador.Common.Modules.FlowControl.Events;
using Prism.Events;
using Xunit;

namespace Belrador.Tests.Common
{
    public class FlowControllerTests
    {
        // With a 147 mL canister a rise of 1 psi over the five samples is 300 cc/min.
        private static FlowController StartFlowing(double flowRateSetpoint, byte startingDAC, double riseOverFiveSamples, EventAggregator aggregator = null)
        {
            var controller = new FlowController(aggregator, 147);
            controller.StartFlowing(flowRateSetpoint, 500, startingDAC, 0, 10, 14.7);
            foreach (var pressure in new[] { 10, 10, 10, 10, 10 + riseOverFiveSamples })
                controller.TakeReservoirPressureSamples(pressure);
            return controller;
        }

        [Fact]
        public void AFlowRateTrackerReadsZeroBeforeAnySample()
        {
            Assert.Equal(0, new FlowRateTracker(5, 147).FlowRate);
        }

        [Fact]
        public void PressureSamplesGiveFlowRateAndVolumeAndArePublished()
        {
            var aggregator = new EventAggregator();
            var published = new List<FlowData>();
            aggregator.GetEvent<FlowEvent>().Subscribe(e => published.Add(e.Data));

            var controller = StartFlowing(100, 100, 0.5, aggregator);

            Assert.Equal(150, controller.FlowRate, 6);
            Assert.Equal(5, controller.Volume, 6);
            var last = published[published.Count - 1];
            Assert.True(last.IsFlowing);
            Assert.Equal(150, last.FlowRate, 6);
            Assert.Equal(5, last.Volume, 6);
            Assert.Equal(500, last.VolumeSetpoint);

            controller.StopFlowing();
            controller.TakeReservoirPressureSamples(20);

            Assert.False(published[published.Count - 1].IsFlowing);
            Assert.Equal(0, controller.Volume);
            Assert.Equal(5, controller.TotalVolume, 6);
        }

        [Theory]
        [InlineData(300, 250)]
        [InlineData(5, 10)]
        [InlineData(42, 42)]
        public void FlowRateSetpointIsHeldBetween10And250(double requested, double expected)
        {
            Assert.Equal(expected, StartFlowing(requested, 100, 0).FlowRateSetpoint);
        }

        [Theory]
        [InlineData(100, 0.34, 100)] // 2 % fast: the valve holds
        [InlineData(100, 0.36, 99)]  // 8 % fast: the valve closes
        [InlineData(100, 0.2, 101)]  // 40 % slow: the valve opens
        [InlineData(15, 0.054, 100)] // 8 % fast at a low setpoint: the valve holds
        public void ValveOutputFollowsTheFlowRateError(double setpoint, double rise, byte expectedDAC)
        {
            var controller = StartFlowing(setpoint, 100, rise);

            controller.GetProportionalValveDAC();
            controller.GetProportionalValveDAC();

            Assert.Equal(expectedDAC, controller.GetProportionalValveDAC());
        }

        [Fact]
        public void StaticValveOutputStaysAtTheStartingValue()
        {
            var controller = new FlowController(null, 147);
            controller.StartFlowingStaticDAC(77, 10);

            Assert.True(controller.IsFlowing);
            Assert.Equal(77, controller.GetProportionalValveDAC());
        }
    }
}
