/*
 * Injects the sample as step "7" and then returns the hardware to rest. Tick opens the sample
 * valve, plus the internal-standard valve when enabled, for a short pulse, then keeps them closed
 * for the rest of InjectDuration. Finish closes the valves, closes the oven for an "O2" sample,
 * and takes a heated sample out of the oven, clearing IsSampleInOven.
 */
using System;
using FenbeTia.Models.Core.Base;
using FenbeTia.Modules.LXProcess.Process.Parameters;
using FenbeTia.Modules.LXProcess.Process.Steps.Base;

namespace FenbeTia.Modules.LXProcess.Process.Steps
{
    internal sealed class S07 : LXStepBase
    {
        public S07(CoreBase core, LXParameters parameters)
            : base(core, parameters, "7")
        {
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped()) return;
            SendLinkActive();

            try
            {
                if (Method.InjectDuration > 0.0)
                {
                    if (Elapsed.TotalMinutes < Method.InjectDuration)
                    {
                        // The pulse covers the first 0.1 minute. With InjectDuration 1.0, the
                        // valves are open from 0 to 0.1, closed from 0.1 to 1.0, and StopTimer
                        // runs at 1.0. A zero or negative InjectDuration ends the step on its
                        // first Tick.
                        if (Elapsed.TotalMinutes < 0.1)
                        {
                            if (Method.IsIntStdEnabled) Valves.IntStd = true;
                            Valves.Sample = true;
                        }
                        else
                        {
                            // IntStd is cleared here even when the internal standard is disabled.
                            Valves.IntStd = false;
                            Valves.Sample = false;
                        }

                        SetStatus($"{Elapsed.TotalMinutes.ToString("N2")}({Method.InjectDuration}) Injecting");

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

        protected override bool Finish()
        {
            Valves.IntStd = false;
            Valves.Sample = false;

            try
            {
                // A failed oven close or sample removal returns false without calling SetError or
                // base.Finish. A failed removal also leaves IsSampleInOven true.
                if (Parameters.SequenceItem.PositionName =="O2")
                {
					bool result = Robot.CloseOven();

					if (! result) return result;
                }

                if (Method.IsHeatedAnalysis && Parameters.IsSampleInOven)
                {
                    SetStatus($"Removing Sample from Oven");

                    var result = Robot.RemoveFromOven(Parameters.SequenceItem.PositionName);

                    if (result)
                    {
                        Parameters.IsSampleInOven = false;
                    }
                    else
                    {
                        return false;
                    }
                }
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
