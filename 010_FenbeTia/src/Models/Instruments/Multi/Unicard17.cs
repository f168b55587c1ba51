
/*
 * Sets up Unicard 17 on the given COM port with Map17, with solenoids and GC-ready inverted. It
 * gives Loop, Junction and Aux2 one SafetyConfig, and TransferLineToGC one that differs only in
 * its fourth value (40 instead of 20).
 */
namespace FenbeTia.Models.Instruments.Multi
{
    using Belrador.SL2.Controllers;
    using Belrador.SL2.Models;
    using Prism.Events;

    internal sealed class Unicard17 : UnicardController<Map17>
    {
        public Unicard17(EventAggregator eventAggregator, byte comport) : base(eventAggregator, new Map17(), 17, comport)
        {
            IsSolenoidsInversed = true;
            IsGCReadyInversed = true;
            ConfigureTemperatureZone(() => Map.Loop).SetSafetyConfig(new SafetyConfig(true, -20, 165, 20, 2));
            ConfigureTemperatureZone(() => Map.Junction).SetSafetyConfig(new SafetyConfig(true, -20, 165, 20, 2));
            ConfigureTemperatureZone(() => Map.TransferLineToGC).SetSafetyConfig(new SafetyConfig(true, -20, 165, 40, 2));
            ConfigureTemperatureZone(() => Map.Aux2).SetSafetyConfig(new SafetyConfig(true, -20, 165, 20, 2));
        }

    }
}
