/*
 * Prepares an analysis run as step "1". Start may carry the sample into the oven, and Tick brings
 * the heated zones up to temperature. Start sets Parameters.IsSampleInOven, which steps 4 and 7
 * read later. Each Tick applies setpoints and heater limits, then calls StopTimer only when none
 * of the checked zones still reports heating.
 */
using System;
using FenbeTia.Models.Core.Base;
using FenbeTia.Modules.LXProcess.Process.Parameters;
using FenbeTia.Modules.LXProcess.Process.Steps.Base;

namespace FenbeTia.Modules.LXProcess.Process.Steps
{
    internal sealed class S01 : LXStepBase
    {
        public S01(CoreBase core, LXParameters parameters)
            : base(core, parameters, "1")
        {
        }

        /// <summary>
        /// The move is skipped when the sample is already in the oven or sits at position "O2". If
        /// MoveToOven returns false, no flag is set, no error is raised, and base.Start still runs.
        /// An exception sets an error and returns false without calling base.Start.
        /// </summary>
        protected override bool Start()
        {
            if (Method.IsHeatedAnalysis &&
                ! Parameters.IsSampleInOven &&
                Parameters.SequenceItem.PositionName !="O2")
                {
                    SetStatus($"Moving {Parameters.SequenceItem.PositionName} Sample To Oven");

                    try
                    {
                        if (Robot.MoveToOven(Parameters.SequenceItem.PositionName))
                        {
                            // Recording the move tells later steps that the sample has to be taken
                            // back out of the oven.
                            Parameters.IsSampleInOven = true;
                            MixingOven.Start(Method.MixingOvenPercentage);
                        }
                    }
                    catch (Exception ex)
                    {
                        SetError(ex.Message, true);
                        return false;
                    }
                }

            return base.Start();
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped()) return;
            SendLinkActive();

            try
            {
				// A setpoint is sent only for a positive method temperature, so zero or a negative
				// value sends no setpoint. The heater limit is written for every zone either way.
				if (Method.GripperTemperature > 0) TemperatureZones.Gripper.Controller.SetSetpoint(Method.GripperTemperature);
                TemperatureZones.Gripper.Controller.SetHeaterMax(255);

                if (Method.TransferLineTemperature > 0) TemperatureZones.TransferLine.Controller.SetSetpoint(Method.TransferLineTemperature);
                TemperatureZones.TransferLine.Controller.SetHeaterMax(255);

                if (Method.LoopValveBlockTemperature > 0) TemperatureZones.Loop.Controller.SetSetpoint(Method.LoopValveBlockTemperature);
                TemperatureZones.Loop.Controller.SetHeaterMax(255);

                if (Method.TransferLineToGCTemperature > 0) TemperatureZones.TransferLineToGC.Controller.SetSetpoint(Method.TransferLineToGCTemperature);
                TemperatureZones.TransferLineToGC.Controller.SetHeaterMax(255);

                if (Method.IsHeatedAnalysis)
                {
                    if (Method.OvenTemperature > 0) TemperatureZones.Oven.Controller.SetSetpoint(Method.OvenTemperature);
                    // Standard and Mixing oven types both get a heater limit of 127, and any other
                    // type gets 0. The oven is only configured here; the checks below never wait
                    // on it.
                    if (Parameters.Configuration.OvenType == Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes.Standard) TemperatureZones.Oven.Controller.SetHeaterMax(127);
                    else if (Parameters.Configuration.OvenType == Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes.Mixing) TemperatureZones.Oven.Controller.SetHeaterMax(127);
                    else TemperatureZones.Oven.Controller.SetHeaterMax(0);
                }

                // Zones are checked in a fixed order: gripper, transfer line, transfer line to GC,
                // then loop block. Only the first zone still heating is shown, and zones without a
                // positive method temperature are not waited for.
                if (Method.GripperTemperature > 0 && TemperatureZones.Gripper.Controller.IsHeating(-10))
                {
                    SetStatus(TemperatureZones.Gripper.Controller.GetStatus("Gripper"));
                    return;
                }

                if (Method.TransferLineTemperature > 0 && TemperatureZones.TransferLine.Controller.IsHeating(-10))
                {
                    SetStatus(TemperatureZones.TransferLine.Controller.GetStatus("TransferLine"));
                    return;
                }

                if (Method.TransferLineToGCTemperature > 0 && TemperatureZones.TransferLineToGC.Controller.IsHeating(-10))
                {
                    SetStatus(TemperatureZones.TransferLineToGC.Controller.GetStatus("TransferLine To GC"));
                    return;
                }

                if (Method.LoopValveBlockTemperature > 0 && TemperatureZones.Loop.Controller.IsHeating(-10))
                {
                    SetStatus(TemperatureZones.Loop.Controller.GetStatus("Loop Block"));
                    return;
                }

                // This is reached only when none of the four checked zones reports IsHeating(-10).
                StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
    }
}
