using System.Linq;
using Belrador.IMS.Events;
using Belrador.Instruments.AutoSamplers.E7650.Converters;
using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Models;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using Prism.Events;
using Xunit;

namespace Belrador.Tests.AutoSamplers
{
    public class RobotTests
    {
        [Fact]
        public void TraysBecomeNamedPositions()
        {
            var positions = new Positions(TrayOptions.HS_ST115_050, TrayOptions.HS_LT384_010, false, true);

            Assert.Equal(50 + 10 + 9 + 5 + 6, positions.Count);
            Assert.True(positions.Contains("A50") && positions.Contains("B10") && positions.Contains("D9") && positions.Contains("O6"));
            Assert.False(positions.Contains("C1"));
        }

        [Fact]
        public void ChangingTrayAReplacesOnlyTheAPositions()
        {
            var positions = new Positions(TrayOptions.HS_ST197_024, TrayOptions.HS_ST197_024, true, false);

            positions.SetTrayA(TrayOptions.HS_ST248_015);
            positions.SetIsFixedCEnabled(false);
            positions.SetOvenPositions(false);

            Assert.Equal(15, positions.Count(p => p.Name.StartsWith("A")));
            Assert.Equal(24, positions.Count(p => p.Name.StartsWith("B")));
            Assert.Equal(15 + 24 + 5, positions.Count);
        }

        [Theory]
        [InlineData("F1", 20, -20, true)]
        [InlineData("F1", 21, 0, false)]
        [InlineData("O1", 36010, 9090, true)]
        [InlineData("O1", 36011, 9100, false)]
        [InlineData("A1", 0, 0, false)]
        public void APositionIsReachedWithinItsTolerance(string name, int x, int y, bool expected)
        {
            using (var robot = new TestRobot(new EventAggregator()))
            {
                robot.Reply("_IMSControllerX", "P:" + x + "\r\n");
                robot.Reply("_IMSControllerY", "P:" + y + "\r\n");

                Assert.Equal(expected, robot.Locations.IsPosition(name));
            }
        }

        [Fact]
        public void InchesTurnIntoStepsAndBack()
        {
            Assert.Equal(91180, PositionConverter.InchesToSteps(22.795));
            Assert.Equal(22.795, PositionConverter.StepsToInches(91181));
            Assert.Equal(-2516, PositionConverter.InchesToSteps(-0.629), 6);
        }

        [Fact]
        public void AConfigurationSetsTheRobotsTraysFixedPositionsAndOven()
        {
            var config = new Configuration { TrayA = TrayOptions.HS_LT115_086, TrayB = TrayOptions.HS_ST248_015, IsFixedCEnabled = true, OvenType = OvenTypes.Disabled };
            using (var robot = new TestRobot(new EventAggregator()))
            {
                robot.Apply(config);

                Assert.Same(config, robot.Configuration);
                Assert.Equal(86 + 15 + 9 + 5, robot.Positions.Count);
                Assert.True(robot.Positions.Contains("C9") && !robot.Positions.Contains("O1") && !robot.Positions.Contains("D1"));

                robot.Reply("_IMSControllerX", "P:11760\r\n");
                robot.Reply("_IMSControllerY", "P:34360\r\n");
                Assert.True(robot.Locations.IsPosition("B1"));
            }
        }

        [Theory]
        [InlineData("A3", true)]
        [InlineData("B3", false)]
        [InlineData("C3", false)]
        public void OnlyTraysOfGlassHoldGlass(string position, bool expected)
        {
            using (var robot = new TestRobot(new EventAggregator()))
            {
                robot.Apply(new Configuration { TrayA = TrayOptions.HS_ST119_050, TrayB = TrayOptions.HS_ST115_050, IsFixedCEnabled = true });

                Assert.Equal(expected, robot.RobotCommands.IsPositionGlass(position));
            }
        }

        [Fact]
        public void TheAxesMovingStateReachesItsListeners()
        {
            var eventAggregator = new EventAggregator();
            bool? xMoving = null;
            eventAggregator.GetEvent<IsXMovingEvent>().Subscribe(e => xMoving = e.Value);
            using (var robot = new TestRobot(eventAggregator))
            {
                robot.Reply("_IMSControllerX", "MV:1\r\nST:0\r\n");

                Assert.True(robot.IsXMoving);
                Assert.True(xMoving);
            }
        }
    }
}
