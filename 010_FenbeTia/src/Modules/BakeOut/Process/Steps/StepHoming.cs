/*
 * Homes the robot at the start of the bake-out by raising the gripper, homing, then lowering the
 * gripper at F1, and ends the step on its first tick.
 */
using System;

using FenbeTia.Modules.BakeOut.Process.Parameters;
using FenbeTia.Modules.BakeOut.Process.Steps.Base;

namespace FenbeTia.Modules.BakeOut.Process.Steps
{
    internal class StepHoming : BakeOutStepBase
    {
        internal StepHoming(FenbeTia.Models.Core.Base.CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "Homing") { this.UniqueId = "0"; }

        protected override bool Start()
        {
            try 
            {
                SetStatus("Homing");
                // Each move runs only if the previous one returned true; a false result ends the
                // chain with no error, while an exception fails the step.
                if (this.Robot.RaiseGripper())
                    if (this.Robot.Home())
                        this.Robot.LowerGripper("F1");
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
                return false;
            }
            return true;
        }

        protected override void Tick()
        {
            if (this.IsErroredOrSkipped())
                return;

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
