/*
 * Adds nothing to the shared valve parameters except a cycle limit of 10, which is written after
 * the base constructor stores the name and controller.
 */
using Belrador.IMS.Controllers;
using Belrador.IMS.Valves.ValveParametersBase;

namespace Belrador.IMS.Valves.SixteenPortValve
{
    public class SixteenPortValveParametersModel : ValveParametersModelBase
    {
        public SixteenPortValveParametersModel(string name, IMSController controller) : base(name, controller)
        {
            Initialize();
        }

        private void Initialize()
        {
            MaxCyclesCount = 10;
        }
    }
}
