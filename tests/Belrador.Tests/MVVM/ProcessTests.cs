/*
 * Checks a timed process step built on TimerBase. Its ticks publish status text and elapsed time
 * through a process status publisher until the step stops itself. Stop, skip and time-out can end
 * it early. DoWork returns true after finishing or skipping, and false when the step was stopped
 * or timed out.
 */
using System.Collections.Generic;
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.Modules.ApplicationStatus.Publishers;
using Belrador.MVVM.Timers;
using Prism.Events;
using Xunit;

namespace Belrador.Tests.MVVM
{
    public class ProcessTests
    {
        /// <summary>
        /// Counts its ticks and publishes each one as status text with the elapsed time. It stops
        /// the timer once the count reaches the number asked for, and Skip records that it ran.
        /// </summary>
        private class Step : TimerBase
        {
            private readonly int _Ticks;
            private int _Ticked;

            public Step(ProcessStatusPublisher publisher, int ticks) : base(publisher, 10) { _Ticks = ticks; }

            public bool WasSkipped { get; private set; }

            protected override void Tick()
            {
                _Ticked++;
                SetStatus(string.Format("Tick {0}", _Ticked));
                SetElapsed(Elapsed);
                // With ticks set to 0 the count, already 1 after the first tick, never equals it,
                // so such a step ends only by stop, skip or time-out.
                if (_Ticked == _Ticks) StopTimer();
            }

            protected override bool Skip()
            {
                WasSkipped = true;
                return true;
            }
        }

        [Fact]
        public void AStepPublishesItsStatusAndElapsedTimeUntilItFinishes()
        {
            var eventAggregator = new EventAggregator();
            var statuses = new List<string>();
            eventAggregator.GetEvent<StatusChangedEvent>().Subscribe(e => statuses.Add(e.Value));
            var publisher = new ProcessStatusPublisher(eventAggregator, "BakeOut", "Run");

            Assert.True(new Step(publisher, 3).DoWork());
            // GetRange takes just the first three statuses, so anything published after the third
            // tick is not checked.
            Assert.Equal(new[] { "Tick 1", "Tick 2", "Tick 3" }, statuses.GetRange(0, 3));
            Assert.True(publisher.Elapsed.Ticks > 0);
        }

        [Theory]
        [InlineData("stop", false)]
        [InlineData("skip", true)]
        [InlineData("time out", false)]
        public void AStoppedSkippedOrTimedOutStepEndsAsItsNameSays(string ending, bool result)
        {
            var publisher = new ProcessStatusPublisher(new EventAggregator(), "BakeOut", "Run");
            // Zero ticks keeps the step from finishing on its own, so only the ending set below
            // can end it.
            var step = new Step(publisher, 0);
            step.IsStopped = ending == "stop";
            step.IsSkipped = ending == "skip";
            // With the time-out at zero the step must end with the publisher error ") Timed Out.";
            // the other two cases must not produce that error.
            if (ending == "time out") step.TimeOutMinutes = 0;

            Assert.Equal(result, step.DoWork());
            Assert.Equal(ending == "skip", step.WasSkipped);
            Assert.Equal(ending == "time out", publisher.Error == ") Timed Out.");
        }
    }
}
