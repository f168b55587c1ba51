/*
 * Gives named access to eight temperature zones of the unicard controller and bulk actions over
 * all zones. Each property looks its zone up by name on every call. The bulk methods loop over
 * every zone the controller returns, not only the eight named ones. TurnOffAllZones and Refresh
 * act on every zone. ResetSafety and Safety act only on zones whose safety flag is tripped.
 */
using FenbeTia.Infrastructure.Interfaces;
using Belrador.MVVM.Models;
using Belrador.SL2.Interfaces;

namespace FenbeTia.Infrastructure.Models
{
    // Implementation
    internal class TemperatureZones :
        ITemperatureZones, 
        ITemperatureZones16,
        ITemperatureZones17,
        IRefreshable
    {
        // Variables
        private IUnicardController _Controller;

        // Constructors
        internal TemperatureZones(IUnicardController controller)
        {
            this._Controller = controller;
        }

        // Properties
        public ITemperatureZone<double> Gripper => this._Controller.GetTemperatureZone("Gripper");
        
        /// <summary>
        /// Like the other zone properties, this returns whatever the controller holds under the
        /// name, so renaming the string breaks the link to the hardware zone.
        /// </summary>
        public ITemperatureZone<double> TransferLine => this._Controller.GetTemperatureZone("TransferLine");
        
        public ITemperatureZone<double> Oven => this._Controller.GetTemperatureZone("Oven");
        
        public ITemperatureZone<double> Aux1 => this._Controller.GetTemperatureZone("Aux1");
        
        public ITemperatureZone<double> Loop => this._Controller.GetTemperatureZone("Loop");
        
        public ITemperatureZone<double> Junction => this._Controller.GetTemperatureZone("Junction");

        public ITemperatureZone<double> TransferLineToGC => this._Controller.GetTemperatureZone("TransferLineToGC");

        public ITemperatureZone<double> Aux2 => this._Controller.GetTemperatureZone("Aux2");


        /// <summary>
        /// CoreBase.Dispose uses this so that no heater is left on at shutdown.
        /// </summary>
        internal void TurnOffAllZones()
        {
            foreach (ITemperatureZone<double> zone in this._Controller.GetTemperatureZones())
            {
                // Each zone's heater is turned off with argument 0.
                zone.Controller.TurnOffHeater(0);
            }
        }

        public void Refresh()
        {
            foreach (var item in this._Controller.GetTemperatureZones())
            {
                item.Controller.Refresh();
            }
        }

        /// <summary>
        /// Zones that are not tripped are skipped, so a reset never touches a zone that is working
        /// normally.
        /// </summary>
        public void ResetSafety()
        {
            foreach (var item in this._Controller.GetTemperatureZones())
            {
                if (item.IsSafetyTripped == true)
                {
                    item.Controller.ResetSafety();
                }
            }
        }

        /// <summary>
        /// Shuts down the heater only in zones whose safety has tripped; other zones keep heating.
        /// </summary>
        public void Safety()
        {
            foreach (var item in this._Controller.GetTemperatureZones())
            {
                if (item.IsSafetyTripped == true)
                {
                    item.Controller.ShutDownHeater();
                }
            }
        }

    }
}
