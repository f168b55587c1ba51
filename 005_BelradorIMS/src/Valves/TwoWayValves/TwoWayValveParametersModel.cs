/*
 * Parameter model for two-way valves that adds display names for the lower-voltage and
 * upper-voltage states to the shared base parameters.
 */
using Belrador.IMS.Controllers;
using Belrador.IMS.Valves.ValveParametersBase;

namespace Belrador.IMS.Valves.TwoWayValves {
    public class TwoWayValveParametersModel : ValveParametersModelBase {
        string lowerVoltageName;
        string upperVoltageName;

        public TwoWayValveParametersModel(string name, IMSController controller)
            : base(name, controller) {
            Initialize();
        }

        public string LowerVoltageName {
            get { return lowerVoltageName; }
            set {
                lowerVoltageName = value;
            }
        }

        public string UpperVoltageName {
            get { return upperVoltageName; }
            set {
                upperVoltageName = value;
            }
        }

        /// <summary>
        /// Runs after the base constructor, so the cycle cap of 10 replaces whatever the base set.
        /// An object initializer on the new model can still overwrite it.
        /// </summary>
        void Initialize() {
            MaxCyclesCount = 10;
        }
    }
}
