/*
 * Checks the rotary valve controllers. It covers reading a position from a feedback voltage, the
 * target voltage of each position, the steps needed to reach a target and the retry limit of
 * SetPosition. A position is found only inside a window around its target voltage. Steps are
 * counted one way round, so going back to an earlier position wraps.
 */
using Belrador.IMS.Enums;
using Belrador.IMS.Valves;
using Belrador.IMS.Valves.Base;
using Belrador.IMS.Valves.EightPortValve;
using Xunit;

namespace Belrador.Tests.IMS
{
    public class RotaryValveTests
    {
        /// <summary>
        /// Builds the valve from the parameters the factory makes for the eight-port type.
        /// StepsToMove exposes the protected step calculation by chaining GetTargetVoltage into
        /// GetStepsToMove.
        /// </summary>
        private sealed class EightPortValve : EightPortValveController
        {
            public EightPortValve()
                : base((EightPortValveParametersModel)ValveParametersFactory.Create(ValveControllerType.EightPort, null)) { }

            public long StepsToMove(CommonValvePosition target, double currentVoltage)
            {
                return GetStepsToMove(GetTargetVoltage(target), currentVoltage);
            }
        }

        [Fact]
        public void ValvePositionComesFromItsVoltageAndStepsFromTheWayToTheTarget()
        {
            var valve = new EightPortValve();

            Assert.Equal("1", valve.GetCurrentPosition(4.625));
            // At 4.625 V the valve is at One, and moving to Two takes 172912 steps.
            Assert.Equal(172912, valve.StepsToMove(CommonValvePosition.Two, 4.625));
        }

        [Fact]
        public void AValveTurnsOnlyOneWaySoGoingBackWrapsAround()
        {
            // From Two (4.0 V) back to One goes the long way round, 1202088 steps; with the 172912
            // steps from One to Two, that makes 1,375,000 steps for the loop.
            Assert.Equal(1202088, new EightPortValve().StepsToMove(CommonValvePosition.One, 4.0));
        }

        [Theory]
        [InlineData(ValveControllerType.EightPort, 4.0, CommonValvePosition.Two)]
        [InlineData(ValveControllerType.EightPort, 4.3125, CommonValvePosition.OneDotFive)]
        [InlineData(ValveControllerType.EightPort, 0.05, CommonValvePosition.Zero)]
        [InlineData(ValveControllerType.EightPort, 3.9, CommonValvePosition.Unknown)]
        [InlineData(ValveControllerType.SixteenPort, 4.216, CommonValvePosition.Three)]
        [InlineData(ValveControllerType.SixteenPort, 0.16, CommonValvePosition.Sixteen)]
        public void EachValveReadsItsPositionsWithinTheirVoltageWindow(ValveControllerType type, double voltage, CommonValvePosition expected)
        {
            ValveControllerBase valve = ValveControllerFactory.Create(ValveParametersFactory.Create(type, null));

            Assert.Equal(expected, valve.GetCommonValvePosition(voltage));
            // Unknown and Zero have no target voltage to compare. Every other test voltage is its
            // position's exact target to three decimals.
            if (expected != CommonValvePosition.Unknown && expected != CommonValvePosition.Zero)
                Assert.Equal(voltage, valve.GetTargetVoltage(expected), 3);
        }

        [Fact]
        public void AValveAtItsTargetSucceedsAndOneThatNeverGetsThereErrorsAfterItsAttempts()
        {
            var valve = new EightPortValve();

            // With the voltage already at Two's target, the call succeeds at once and reports the
            // move finished.
            Assert.True(valve.SetPosition(CommonValvePosition.Two, 4.0));
            Assert.True(valve.IsValveMoveFinished);

            int calls = 0;
            // The cap of 100 turns a valve that never errors into a failed assertion instead of an
            // endless loop.
            while (!valve.IsValveErrored && calls < 100)
            {
                Assert.False(valve.SetPosition(CommonValvePosition.Three, 4.0));
                calls++;
            }

            Assert.True(valve.IsValveErrored);
            Assert.Equal("Max Attempts Exceeded. LV:4", valve.ValveStatusMessage);
            // 42 failed calls pass before the error is set, which pins the controller's attempt
            // limit.
            Assert.Equal(42, calls);
        }
    }
}
