/*
 * Two-way eight-port valve controller that adds nothing to TwoWayValveControllerBase, so all its
 * behaviour comes from the base and the parameters passed in.
 */
using Belrador.IMS.Valves.Base;

namespace Belrador.IMS.Valves.TwoWayValves {
    public class TwoWayEightPortValveController : TwoWayValveControllerBase, IValveControllerBase {
        public TwoWayEightPortValveController(TwoWayValveParametersModel valveParametersModel)
            : base(valveParametersModel) {
        }
    }
}
