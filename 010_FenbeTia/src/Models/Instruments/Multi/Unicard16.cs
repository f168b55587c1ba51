
/*
 * Sets up Unicard 16 on the given COM port with Map16. It inverts solenoids and GC-ready, and
 * gives each of its four temperature zones a SafetyConfig. The Oven zone has lower values (75, 20)
 * than the other zones. Both oven-type methods apply the same Oven settings as the constructor, so
 * calling either one leaves that zone configured as before.
 */
namespace FenbeTia.Models.Instruments.Multi
{
    using Belrador.SL2.Controllers;
    using Belrador.SL2.Models;
    using Prism.Events;

    internal sealed class Unicard16 : UnicardController<Map16>
    {
        public Unicard16(EventAggregator eventAggregator, byte comport) : base(eventAggregator, new Map16() , 16, comport)
        {
            IsSolenoidsInversed = true;
            IsGCReadyInversed = true;
            ConfigureTemperatureZone(() => Map.Gripper).SetSafetyConfig(new SafetyConfig(true, -20, 165, 40, 2));
            ConfigureTemperatureZone(() => Map.TransferLine).SetSafetyConfig(new SafetyConfig(true, -20, 165, 40, 2));
            ConfigureTemperatureZone(() => Map.Oven).SetSafetyConfig(new SafetyConfig(true, -20, 75, 20, 2));
            ConfigureTemperatureZone(() => Map.Aux1).SetSafetyConfig(new SafetyConfig(true, -20, 165, 20, 2));
        }

        public void ChangeOvenTypeToMixingOven()
        {
            ConfigureTemperatureZone(() => Map.Oven).SetSafetyConfig(new SafetyConfig(true, -20, 75, 20, 2));
        }

        public void ChangeOvenTypeToOven()
        {
            ConfigureTemperatureZone(() => Map.Oven).SetSafetyConfig(new SafetyConfig(true, -20, 75, 20, 2));
        }

    }
}
