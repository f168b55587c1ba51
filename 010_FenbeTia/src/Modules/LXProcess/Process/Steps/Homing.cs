/*
 * Step "0" that parks the robot: it raises the gripper, homes, then lowers the gripper at "F1",
 * and afterwards lets about one second pass before it ends.
 */
using System;
using FenbeTia.Infrastructure.Models.Base;
using FenbeTia.Models.Core.Base;
using Belrador.MVVM.Process;

namespace FenbeTia.Modules.LXProcess.Process.Steps
{
    class Homing : StepBase
    {
        #region Constructors
        internal Homing(CoreBase core, IProcessStatusPublisher processStatusPublisher)
            : base(core, processStatusPublisher)
        {
            UniqueId = "0";
            GroupId = "0";
            Description = "Homing";
        }
        #endregion

        #region Methods

        /// <summary>
        /// Each motion runs only if the one before returned true. An exception records the error
        /// and returns false without calling the base start.
        /// </summary>
        protected override bool Start()
        {
            try
            {
                SetStatus("Homing");

                if (Robot.RaiseGripper())
                {
                    if (Robot.Home())
                    {
                        Robot.LowerGripper("F1");
                    }
                }
            }
            catch (Exception ex)
            {
                SetError(ex.Message);

                return false;
            }

            return base.Start();
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped())
                return;

            SendLinkActive();

            try
            {
                // Ticks within the first second return early, so the step lasts at least one
                // second before StopTimer ends it.
                if (Elapsed.TotalSeconds < 1.0)
                    return;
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
