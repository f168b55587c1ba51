/*
 * Builds a valve parameters model for a controller type and copies the attempt, cycle, step and
 * voltage-cap limits onto it. Limits that are omitted take their defaults from IMSConstants, and
 * the voltage cap defaults to 4.97. The result is meant for ValveControllerFactory.Create, which
 * picks the controller from the model's concrete type.
 */
using Belrador.IMS.Constants;
using Belrador.IMS.Controllers;
using Belrador.IMS.Valves.EightPortValve;
using Belrador.IMS.Valves.SixteenPortValve;
using Belrador.IMS.Valves.ValveParametersBase;
using System.Diagnostics;

namespace Belrador.IMS.Valves {
    public static class ValveParametersFactory {
        public static ValveParametersModelBase Create(ValveControllerType valveControllerType, IMSController controller, byte maxAttempts = IMSConstants.ROTARY_VALVE_DEFAULT_MAX_ATTEMPTS
            , byte maxCycles = IMSConstants.ROTARY_VALVE_DEFAULT_MAX_CYCLES, int stepsPerFullRotation = IMSConstants.ROTARY_VALVE_DEFAULT_STEPS_PER_FULL_ROTATION
            , double voltageCap = 4.97) {
            // The assert only fires in debug builds. In release, Unknown falls to the default
            // branch and returns null, as does any value outside the enum.
            Debug.Assert(!valveControllerType.Equals(ValveControllerType.Unknown), "Invalid valve controller type provided");

            switch (valveControllerType) {
                case ValveControllerType.EightPort:
                    return CreateEightPortValveParameters(controller, maxAttempts, maxCycles, stepsPerFullRotation, voltageCap);
                case ValveControllerType.SixteenPort:
                    return CreateSixteenPortValveParameters(controller, maxAttempts, maxCycles, stepsPerFullRotation, voltageCap);
                // Both two-way types receive eight-port parameters named "EightPort", so Create
                // turns them into an EightPortValveController.
                case ValveControllerType.TwoWayEightPort:
                case ValveControllerType.TwoWaySixteenPort:
                    return CreateEightPortValveParameters(controller, maxAttempts, maxCycles, stepsPerFullRotation, voltageCap);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Initializer values are assigned after the model's constructor runs, so they replace
        /// anything the constructor set for these four limits.
        /// </summary>
        static ValveParametersModelBase CreateEightPortValveParameters(IMSController controller, byte maxAttempts = IMSConstants.ROTARY_VALVE_DEFAULT_MAX_ATTEMPTS
            , byte maxCycles = IMSConstants.ROTARY_VALVE_DEFAULT_MAX_CYCLES, int stepsPerFullRotation = IMSConstants.ROTARY_VALVE_DEFAULT_STEPS_PER_FULL_ROTATION
            , double voltageCap = 4.97) {
            return new EightPortValveParametersModel("EightPort", controller) {
                MaxAttemptsCount = maxAttempts,
                MaxCyclesCount = maxCycles,
                StepsPerFullRotation = stepsPerFullRotation,
                VoltageCap = voltageCap
            };
        }

        /// <summary>
        /// Same as the eight-port helper, but it yields a SixteenPortValveParametersModel named
        /// "SixteenPort".
        /// </summary>
        static ValveParametersModelBase CreateSixteenPortValveParameters(IMSController controller, byte maxAttempts = IMSConstants.ROTARY_VALVE_DEFAULT_MAX_ATTEMPTS
            , byte maxCycles = IMSConstants.ROTARY_VALVE_DEFAULT_MAX_CYCLES, int stepsPerFullRotation = IMSConstants.ROTARY_VALVE_DEFAULT_STEPS_PER_FULL_ROTATION
            , double voltageCap = 4.97) {
            return new SixteenPortValveParametersModel("SixteenPort", controller) {
                MaxAttemptsCount = maxAttempts,
                MaxCyclesCount = maxCycles,
                StepsPerFullRotation = stepsPerFullRotation,
                VoltageCap = voltageCap
            };
        }
    }
}
