/*
 * Bakes out the loop as step "8" with the gripper at "F2", then parks it at "F1" and stops the GC.
 * Start fixes the pressurize window. Tick holds the sample valve open for BakeOutDuration minutes,
 * with Pressurize on only at the beginning. Finish closes all three valves before moving the
 * robot.
 */
using System;
using FenbeTia.Models.Core.Base;
using FenbeTia.Modules.LXProcess.Process.Parameters;
using FenbeTia.Modules.LXProcess.Process.Steps.Base;

namespace FenbeTia.Modules.LXProcess.Process.Steps
{
    internal sealed class S08 : LXStepBase
    {
        /// <summary>
        /// This value serves both as the fraction of the bake-out spent pressurizing and as the
        /// minimum pressurize time in minutes.
        /// </summary>
        private const double MIN_PRESSURE_VALVE_DURATION = 0.2;

        private double _BakeoutDuration;
        private double _PressurizeDuration;

        public S08(CoreBase core, LXParameters parameters)
            : base(core, parameters, "8")
        {
        }

        protected override bool Start()
        {
            _BakeoutDuration = Method.BakeOutDuration;
            // With BakeOutDuration 5 the window is 1.0 minute. With 0.5 it would be 0.1, so it is
            // raised to 0.2. If BakeOutDuration is under 0.2, Pressurize stays on for the whole
            // bake-out.
            _PressurizeDuration = _BakeoutDuration * MIN_PRESSURE_VALVE_DURATION;
            if (_PressurizeDuration < MIN_PRESSURE_VALVE_DURATION)
            {
                _PressurizeDuration = MIN_PRESSURE_VALVE_DURATION;
            }
            Valves.LoopValve = false;
            
            try
            {
                Robot.MoveToSamplePosition("F2");

                // The timer is reset only after the move to "F2" has returned, so the travel time
                // is not taken from the bake-out.
                ResetTimerStartTime();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
                return false;
            }

            return base.Start();
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped()) return;
            SendLinkActive();

            try
            {
                if (Elapsed.TotalMinutes < Method.BakeOutDuration)
                {
                    // The sample valve stays open for the whole bake-out, while Pressurize
                    // switches off once the window passes. For example, with BakeOutDuration 5 it
                    // is on from 0 to 1.0 minute.
                    if (Elapsed.TotalMinutes < _PressurizeDuration)
                    {
                        Valves.Pressurize = true;
                    }
                    else
                    {
                        Valves.Pressurize = false;
                    }
                    Valves.Sample = true;

                    SetStatus(Belrador.Common.Formats.FormatDateTime.FormatMinutes("Bake Out Loop ", Elapsed.TotalMinutes, Method.BakeOutDuration));
                    
                    return;
                }

                Valves.Sample = false;
                Valves.Pressurize = false;


                StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }

        protected override bool Finish()
        {
            Valves.Sample = false;
            Valves.Pressurize = false;
            Valves.LoopValve = false;

            // The GC is stopped before the move, so this still happens when the move throws and
            // Finish returns false.
            GCReady.StopGC();

            try
            {
                Robot.MoveToSamplePosition("F1");
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
                return false;
            }

            return base.Finish();
        }
    }
}
