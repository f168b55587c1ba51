/*
 * Optionally pressurizes the sample as step "5", then waits out a flush delay; both phases are
 * timed by Elapsed in minutes. Finish turns Pressurize off on its own, so the valve state does not
 * depend on where Tick stopped.
 */
using System;
using FenbeTia.Models.Core.Base;
using FenbeTia.Modules.LXProcess.Process.Parameters;
using FenbeTia.Modules.LXProcess.Process.Steps.Base;

namespace FenbeTia.Modules.LXProcess.Process.Steps
{
    internal sealed class S05 : LXStepBase
    {
        public S05(CoreBase core, LXParameters parameters)
            : base(core, parameters, "5")
        {
        }

        protected override bool Finish()
        {
            Valves.Pressurize = false;

            return base.Finish();
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped()) return;
            SendLinkActive();

            try
            {
                if (Method.IsSurrogatePressurizationEnabled)
                {
                    if (Elapsed.TotalMinutes < Method.BackFillDuration)
                    {
                        Valves.Pressurize = true;

                        SetStatus($"Sample Pressurization {Elapsed.TotalMinutes.ToString("N2")}(min)");

                        return;
                    }

                    Valves.Pressurize = false;

                    // The delay is counted from the start of the step, not from the end of
                    // pressurization. With BackFillDuration 1 and DelayFlushDuration 0.5,
                    // Pressurize is on until 1 minute, the flush delay status shows until 1.5, and
                    // StopTimer runs at 1.5. With pressurization disabled, the step ends on its
                    // first Tick.
                    if (Elapsed.TotalMinutes < (Method.BackFillDuration + Method.DelayFlushDuration))
                    {
                        SetStatus($"Loop Flush Delay {Elapsed.TotalMinutes.ToString("N2")}(min)");

                        return;
                    }
                }

                StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
    }
}
