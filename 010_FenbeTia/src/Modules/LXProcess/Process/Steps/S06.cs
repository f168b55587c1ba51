using System;
using FenbeTia.Models.Core.Base;
using FenbeTia.Modules.LXProcess.Process.Parameters;
using FenbeTia.Modules.LXProcess.Process.Steps.Base;

namespace FenbeTia.Modules.LXProcess.Process.Steps
{
    internal sealed class S06 : LXStepBase
    {
        private DateTime _dt1;      // Used to delay after closing the sample valve before raising the gripper
        private DateTime _dt2;      // Used to delay after the Z height is reached before opening the loop valve

        public S06(CoreBase core, LXParameters parameters)
            : base(core, parameters, "6")
        {
        }

        protected override bool Finish()
        {
            if (Method.IsIntStdEnabled) Valves.IntStd = false;

            return base.Finish();
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped()) return;
            SendLinkActive();

            try
            {
                if (Elapsed.TotalMinutes < Method.FlushDuration)
                {
                    if (Method.IsIntStdEnabled) Valves.IntStd = true;
                    Valves.Sample = true;

                    SetStatus($"Flushing Loop {Elapsed.TotalMinutes.ToString("N2")} ({Method.FlushDuration.ToString("N2")}) (min)");

                    return;
                }

                if (Method.IsIntStdEnabled) Valves.IntStd = false;
                Valves.Sample = false;

                // Track when we started pausing
                if (_dt1 == default(DateTime))
                {
                    _dt1 = DateTime.Now;
                }

                // Wait 3 sec before checking Z height
                if ((DateTime.Now).Subtract(_dt1).Seconds <= 3)
                {
                    SetStatus($"Equilibrating to Atmosphere {(DateTime.Now).Subtract(_dt1).Seconds.ToString("N0")} ({3}) sec");
                    
                    return;
                }

                // Raise the gripper until the Z height is reached
                if (Robot.ZPosition <= 800)
                {
                    Robot.RaiseGripper();

                    return;
                }

                // Track when we reached Z height
                if (_dt2 == default(DateTime))
                {
                    _dt2 = DateTime.Now;
                }

                // Wait 3 sec after Z height reached then open loop valve
                if ((DateTime.Now).Subtract(_dt2).Seconds <= 3)
                {
                    SetStatus($"Equilibrating to Atmosphere {(DateTime.Now).Subtract(_dt2).Seconds.ToString("N0")} ({3}) sec");
                    return;
                }

                Valves.LoopValve = true;

                if (!Parameters.SequenceItem.InjectTime.HasValue)
                {
                    Parameters.SequenceItem.InjectTime = DateTime.Now;
                    GCReady.StartGC();
                }

                if ((DateTime.Now).Subtract(_dt2).Seconds <= 5)
                {
                    SetStatus($"Equilibrating to Atmosphere {(DateTime.Now).Subtract(_dt2).Seconds.ToString("N0")} ({5}) sec");
                    return;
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
