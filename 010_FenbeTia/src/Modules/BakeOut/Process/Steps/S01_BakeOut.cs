/*
 * Heats the sampler for the bake-out period and then returns it to idle. Start fixes the duration
 * and moves the robot to F2. Each Tick reapplies the bake-out setpoints to all four zones and
 * updates the status until the duration has passed, then stops the timer. Finish restores the idle
 * setpoints and moves the robot to F1, and any exception from a move or controller call becomes an
 * error on the step.
 */
using System;
using FenbeTia.Modules.BakeOut.Process.Parameters;
using FenbeTia.Modules.BakeOut.Process.Steps.Base;

namespace FenbeTia.Modules.BakeOut.Process.Steps
{
    internal sealed class S01_BakeOut : BakeOutStepBase
    {
        #region Fields

        /// <summary>
        /// Bake duration in minutes, read from BakeOutTimeOut in Start and raised to at least 1.
        /// </summary>
        private double _Duration;

        #endregion

        #region Constructors
        public S01_BakeOut(FenbeTia.Models.Core.Base.CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "BakeOut")
        {
            // The step timeout is five minutes over the configured bake time and is taken before
            // Start clamps it: BakeOutTimeOut 30 gives 35, and 0 gives 5 while the bake runs 1
            // minute.
            TimeOutMinutes = this.TemperaturesModel.BakeOutTimeOut + 5;
        }
        #endregion

        #region Methods

        protected override bool Finish()
        {
            // Idle setpoints are applied before the move, so the heaters are back at idle even if
            // the move to F1 throws.
            bool idleFailed = false;
            try
            {
                SetIdleTemperatures();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
                idleFailed = true;
            }

            SetStatus("Moving to F1 position.");
            
            try
            {
                this.Robot.MoveToSamplePosition("F1");
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
                return false;
            }

            return !idleFailed;
        }

        protected override bool Start()
        {
            // Values below 1, such as 0 or 0.5, become 1, so the bake always lasts at least one
            // minute.
            _Duration = this.Parameters.TemperaturesModel.BakeOutTimeOut;
            if (_Duration < 1)
                _Duration = 1;

            try
            {
                SetStatus("Moving to the F2 position.");
                this.Robot.MoveToSamplePosition("F2");
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every zone gets its bake-out setpoint and the same heater maximum of 255 that
        /// SetIdleTemperatures uses.
        /// </summary>
        private void SetBakeOutTemperatures()
        {
            this.TemperatureZones.Gripper.Controller.SetSetpoint(
                this.Parameters.TemperaturesModel.BakeOutGripper);
            this.TemperatureZones.Gripper.Controller.SetHeaterMax(255);

            this.TemperatureZones.TransferLine.Controller.SetSetpoint(
                this.Parameters.TemperaturesModel.BakeOutTransferLine);
            this.TemperatureZones.TransferLine.Controller.SetHeaterMax(255);

            this.TemperatureZones.Loop.Controller.SetSetpoint(
                this.Parameters.TemperaturesModel.BakeOutLoop);
            this.TemperatureZones.Loop.Controller.SetHeaterMax(255);

            this.TemperatureZones.TransferLineToGC.Controller.SetSetpoint(
                this.Parameters.TemperaturesModel.BakeOutTranferLineTo7200);
            this.TemperatureZones.TransferLineToGC.Controller.SetHeaterMax(255);
        }
        private void SetIdleTemperatures()
        {
            this.TemperatureZones.Gripper.Controller.SetSetpoint(
                this.Parameters.TemperaturesModel.IdleGripper);
            this.TemperatureZones.Gripper.Controller.SetHeaterMax(255);

            this.TemperatureZones.TransferLine.Controller.SetSetpoint(
                this.Parameters.TemperaturesModel.IdleTransferLine);
            this.TemperatureZones.TransferLine.Controller.SetHeaterMax(255);

            this.TemperatureZones.Loop.Controller.SetSetpoint(
                this.Parameters.TemperaturesModel.IdleLoop);
            this.TemperatureZones.Loop.Controller.SetHeaterMax(255);

            this.TemperatureZones.TransferLineToGC.Controller.SetSetpoint(
                this.Parameters.TemperaturesModel.IdleTranferLineTo7200);
            this.TemperatureZones.TransferLineToGC.Controller.SetHeaterMax(255);
        }
        /// <summary>
        /// Sends the bake-out setpoints again on every tick rather than once at the start.
        /// </summary>
        protected override void Tick()
        {
            if (IsErroredOrSkipped())
                return;

            SendLinkActive();
            
            try
            {
                // Set bake out temperatures
                SetBakeOutTemperatures();

                // While the bake time has not passed the tick ends here; once it has, StopTimer is
                // called, which is the only way out of the heating phase apart from an error.
                if (IsPulseEvacBake())
                    return;
               
                StopTimer();
            }
            catch (Exception ex)
            {

                SetError(ex.Message, true);
            }
        }

        /// <summary>
        /// Returns true while elapsed time is under _Duration, after writing progress as elapsed
        /// minutes and the total. In the first three minutes the suffix is "&lt; 3"; after that it
        /// is "Off" for seconds 0 to 15 of each minute and "On" for the rest. Example: duration 30
        /// and 246 seconds elapsed give 4.10 minutes and 246 % 60 = 6, so the status reads "System
        /// Bake Out 4.10 (30) - Off". Only the text changes; setpoints are not touched here.
        /// </summary>
        private bool IsPulseEvacBake()
        {
            if (DateTime.Now.Subtract(TimerStartTime).TotalMinutes < _Duration)
            {
                if (DateTime.Now.Subtract(TimerStartTime).TotalMinutes > 3)
                {
                    if (DateTime.Now.Subtract(TimerStartTime).TotalSeconds % 60 <= 15)
                    {
                        SetStatus(string.Format("System Bake Out {0} ({1}) - Off",
                            DateTime.Now.Subtract(TimerStartTime).TotalMinutes.ToString("N2"),
                            _Duration));
                    }
                    else
                    {
                        SetStatus(string.Format("System Bake Out {0} ({1}) - On",
                            DateTime.Now.Subtract(TimerStartTime).TotalMinutes.ToString("N2"),
                            _Duration));
                    }
                }
                else
                {
                    SetStatus(string.Format("System Bake Out {0} ({1}) - < 3",
                        DateTime.Now.Subtract(TimerStartTime).TotalMinutes.ToString("N2"),
                        _Duration));
                }

                return true;
            }

            return false;
        }                
        #endregion
    }
}
