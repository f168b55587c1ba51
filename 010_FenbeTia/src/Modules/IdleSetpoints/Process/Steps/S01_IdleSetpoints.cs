/*
 * Switches the instrument to idle in one tick: it stops the GC ready signal, turns off all valves
 * and stops the mixing oven. It then gives each heated zone its idle setpoint from the
 * temperatures model, followed by a heater maximum, and stops the timer to end the step.
 */
using System;
using Belrador.MVVM.Modules.StepStatus.Events;
using FenbeTia.Models.Core.Base;
using FenbeTia.Modules.IdleSetpoints.Process.Parameters;
using FenbeTia.Modules.IdleSetpoints.Process.Steps.Base;
using Belrador.Instruments.AutoSamplers.E7650.Enums;

namespace FenbeTia.Modules.IdleSetpoints.Process.Steps
{
    internal sealed class S01_IdleSetpoints : IdleSetpointsStepBase
    {
        public S01_IdleSetpoints(CoreBase core, IdleParameters parameters)
            : base(core, parameters, "IdleSetpoints")
        {
        }

        /// <summary>
        /// Publishes "0" rather than UniqueId, so the status display highlights the first entry of
        /// the idle list.
        /// </summary>
        protected override bool Start()
        {
            if (EventAggregator != null)
                EventAggregator.GetEvent<StepChangedEvent>().Publish(new StepChangedEventArgs("0"));

            return base.Start();
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped())
                return;

            SendLinkActive();

            try
            {
                // The calls run in sequence inside one try block. If any of them throws, the zones
                // after it keep their previous setpoints and the step is marked errored.
                GCReady.StopGC();
                Valves.TurnOffAllValves();
                MixingOven.Stop();

                TemperatureZones.Gripper.Controller.SetSetpoint((Double)Parameters.Temperatures.IdleGripper);
                TemperatureZones.Gripper.Controller.SetHeaterMax(192);

                TemperatureZones.TransferLine.Controller.SetSetpoint((Double)Parameters.Temperatures.IdleTransferLine);
                TemperatureZones.TransferLine.Controller.SetHeaterMax(192);

                TemperatureZones.Loop.Controller.SetSetpoint((Double)Parameters.Temperatures.IdleLoop);
                TemperatureZones.Loop.Controller.SetHeaterMax(192);

                TemperatureZones.TransferLineToGC.Controller.SetSetpoint((Double)Parameters.Temperatures.IdleTranferLineTo7200);
                TemperatureZones.TransferLineToGC.Controller.SetHeaterMax(192);

                // The oven's heater maximum depends on the configured oven type: 127 for Standard
                // and for Mixing, and 0 for any other value.
                TemperatureZones.Oven.Controller.SetSetpoint((Double)Parameters.Temperatures.IdleOven);

                if (Parameters.Configuration.OvenType == OvenTypes.Standard)
                {                    
                    TemperatureZones.Oven.Controller.SetHeaterMax(127);
                }
                else if (Parameters.Configuration.OvenType == OvenTypes.Mixing)
                {                    
                    TemperatureZones.Oven.Controller.SetHeaterMax(127);
                }
                else
                    TemperatureZones.Oven.Controller.SetHeaterMax(0);


                // Stops the timer only after every call has succeeded, which ends the step.
                StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message);
                return;
            }
        }
    }
}
