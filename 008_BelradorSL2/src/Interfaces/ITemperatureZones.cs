/*
 * Exposes four temperature zones as read-only properties. Each property returns a double-valued
 * component object rather than a bare reading.
 */
using Belrador.SL2.Models.Base;
namespace Belrador.SL2.Interfaces
{
    internal interface ITemperatureZones
    {
        IComponentSetValue<double> TemperatureZone1
        {
            get;
        }
        IComponentSetValue<double> TemperatureZone2
        {
            get;
        }
        IComponentSetValue<double> TemperatureZone3
        {
            get;
        }
        IComponentSetValue<double> TemperatureZone4
        {
            get;
        }
    }
}
