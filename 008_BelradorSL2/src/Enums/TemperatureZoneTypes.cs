/*
 * Lists the four kinds a temperature zone can be configured as.
 */
namespace Belrador.SL2.Enums
{
    public enum TemperatureZoneTypes
    {
        Heater, Cryo, Valve, Pid
    }
}
