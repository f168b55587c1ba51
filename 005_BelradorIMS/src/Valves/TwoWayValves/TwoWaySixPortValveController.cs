/*
 * Two-way six-port valve controller that adds nothing to TwoWayValveControllerBase, so all its
 * behaviour comes from the base and the parameters passed in.
 */
using Belrador.IMS.Valves.Base;

namespace Belrador.IMS.Valves.TwoWayValves {
    public class TwoWaySixPortValveController : TwoWayValveControllerBase, IValveControllerBase {
        public TwoWaySixPortValveController(TwoWayValveParametersModel valveParametersModel)
            : base(valveParametersModel) {
        }
    }
}
