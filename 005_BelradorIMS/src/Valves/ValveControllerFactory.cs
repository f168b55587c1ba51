/*
 * Builds the valve controller that matches a parameter model's concrete type.
 */
using Belrador.IMS.Valves.Base;
using Belrador.IMS.Valves.EightPortValve;
using Belrador.IMS.Valves.SixteenPortValve;
using Belrador.IMS.Valves.ValveParametersBase;

namespace Belrador.IMS.Valves {
    public static class ValveControllerFactory {
        /// <summary>
        /// Returns null for a null model or any other parameter type. The eight-port check runs
        /// first.
        /// </summary>
        public static ValveControllerBase Create(ValveParametersModelBase parameters) {
            if (parameters is EightPortValveParametersModel) {
                return new EightPortValveController(parameters as EightPortValveParametersModel);
            } else if (parameters is SixteenPortValveParametersModel) {
                return new SixteenPortValveController(parameters as SixteenPortValveParametersModel);
            } else {
                return null;
            }
        }

        /// <summary>
        /// Builds parameters for the given type with a new IMSController and fixed limits: 4
        /// attempts, 10 cycles, 1375000 steps and a cap of 4.97. An Unknown type gives null
        /// parameters and therefore a null controller.
        /// </summary>
        public static ValveControllerBase CreateDisabledValveController(ValveControllerType controllerType) {
            return Create(ValveParametersFactory.Create(
                controllerType,
                new Controllers.IMSController(),
                4,
                10,
                1375000,
                4.97)
            );
        }
    }
}
