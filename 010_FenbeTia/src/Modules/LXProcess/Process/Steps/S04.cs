/*
 * Positions the gripper for pickup as step "4". Start chooses between the oven path and the normal
 * sample position, and Tick calls StopTimer on its first pass.
 */
using System;
using FenbeTia.Models.Core.Base;
using FenbeTia.Modules.LXProcess.Process.Parameters;
using FenbeTia.Modules.LXProcess.Process.Steps.Base;

namespace FenbeTia.Modules.LXProcess.Process.Steps
{
    internal sealed class S04 : LXStepBase
    {
        public S04(CoreBase core, LXParameters parameters)
            : base(core, parameters, "4")
        {
        }

        protected override bool Start()
        {
			try
			{
                // Because && binds tighter than ||, this reads as (heated and sample in oven) or
                // position "O2". An "O2" sample therefore takes the oven path even in an unheated
                // method. The mixing oven is stopped before the oven is opened, and the gripper is
                // always lowered at "O2", whatever the sample's own position.
                if (Method.IsHeatedAnalysis && Parameters.IsSampleInOven ||Parameters.SequenceItem.PositionName =="O2")
                {
                    MixingOven.Stop();

                    SetStatus($"Moving to Oven Position.");

                    if (Robot.OpenOven())
                    {
                       
                        Robot.LowerGripper("O2");
                    }
                    else
                    {
                        SetError("Unable to open the oven.", true);
                        return false;
                    }
                    
                    return base.Start();
                }

                SetStatus($"Moving to Sample Position.");

                Robot.MoveToSamplePosition(Parameters.SequenceItem.PositionName);

				return base.Start();
			}
			catch (Exception ex)
			{
			    SetError(ex.Message, true);
                return false;
			}
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped()) return;
            SendLinkActive();

            try
            {
                StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
    }
}
