/*
 * Step with UniqueId "0" that finishes on its first tick: unless it is errored or skipped, it
 * sends one link-active signal and stops its timer, and any exception there is recorded as the
 * step's error.
 */
using System;
using FenbeTia.Modules.LXProcess.Process.Parameters;
using FenbeTia.Modules.LXProcess.Process.Steps.Base;
using FenbeTia.Models.Core.Base;

namespace FenbeTia.Modules.LXProcess.Process.Steps
{
    internal class S0 : LXStepBase
    {
        #region Constructors

        internal S0( CoreBase core, LXParameters parameters )
            : base(core, parameters )
        {
            UniqueId = "0";
        }

        #endregion

        #region Methods
        protected override void Tick()
        {
            if (IsErroredOrSkipped())
                return;

            SendLinkActive();

            try
            {
                StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message); 
                return;
            }
        }

        #endregion
    }
}
