/*
 * Exposes the System and Reservoir pressure sensors of the unicard controller through their
 * calibration interface, looking each up by name on every access. Refresh rereads every pressure
 * sensor the controller lists, not only these two.
 */
using FenbeTia.Infrastructure.Interfaces;
using Belrador.MVVM.Models;
using Belrador.SL2.Models.Base;

namespace FenbeTia.Infrastructure.Models
{
    // Implementation
    internal class PressureSensors :
        IPressureSensors,
        IRefreshable
    {
        // Variables
        private Belrador.SL2.Interfaces.IUnicardController _Controller;

        // Constructors
        internal PressureSensors(Belrador.SL2.Interfaces.IUnicardController controller)
        {
            this._Controller = controller;
        }

        // Properties
        public ICalibration<double> System => this._Controller.GetPressureSensor("System");
        public ICalibration<double> Reservoir => this._Controller.GetPressureSensor("Reservoir");

        /// <summary>
        /// Walks the controller's whole sensor list, so a sensor added there is refreshed without
        /// any change here.
        /// </summary>
        public void Refresh()
        {
            foreach (var item in this._Controller.GetPressureSensors())
            {
                item.Refresh();
            }
        }
    }
}
