/*
 * Holds a heated-analysis sample at temperature as step "2". Each Tick returns with a progress
 * status until Elapsed reaches PreheatSampleDuration minutes. For an unheated method, the first
 * Tick calls StopTimer.
 */
using System;
using Belrador.Common.Formats;
using FenbeTia.Models.Core.Base;
using FenbeTia.Modules.LXProcess.Process.Parameters;
using FenbeTia.Modules.LXProcess.Process.Steps.Base;

namespace FenbeTia.Modules.LXProcess.Process.Steps
{
    internal sealed class S02 : LXStepBase
    {
        public S02(CoreBase core, LXParameters parameters)
            : base(core, parameters, "2")
        {
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped()) return;
            SendLinkActive();

            try
            {
                if (Method.IsHeatedAnalysis)
                {
                    // With PreheatSampleDuration 10 and 3.5 minutes elapsed, the status is updated
                    // and the method returns. From 10 minutes on it falls through to StopTimer.
                    if (Elapsed.TotalMinutes < Method.PreheatSampleDuration)
                    {
                        SetStatus(FormatDateTime.FormatMinutes("Preheating Sample ", Elapsed.TotalMinutes, Method.PreheatSampleDuration));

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
