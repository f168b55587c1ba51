/*
 * Holds step "3" until the GC is ready. Each Tick returns with a waiting status while
 * GCReady.IsGCReadyA is false, and calls StopTimer once it reports ready.
 */
using System;
using FenbeTia.Models.Core.Base;
using FenbeTia.Modules.LXProcess.Process.Parameters;
using FenbeTia.Modules.LXProcess.Process.Steps.Base;

namespace FenbeTia.Modules.LXProcess.Process.Steps
{
    internal sealed class S03 : LXStepBase
    {
        public S03(CoreBase core, LXParameters parameters)
            : base(core, parameters, "3")
        {
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped()) return;
            SendLinkActive();

            try
            {
                if (!GCReady.IsGCReadyA)
                {
                    SetStatus("Waiting for GC Ready");
                    return;
                }

                StopTimer();
            }
            catch (Exception ex)
            {
                // An exception from the readiness check puts the step into an error state instead
                // of leaving it waiting.
                SetError(ex.Message, true);
            }
        }
    }
}
