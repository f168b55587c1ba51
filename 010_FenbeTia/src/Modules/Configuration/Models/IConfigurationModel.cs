/*
 * Extends the E7650 IConfiguration with an instrument ID, a GC wait timeout and a default method
 * extension.
 */
using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
using FenbeTia.Infrastructure.Enums;

namespace FenbeTia.Modules.Configuration.Models
{
    internal interface IConfigurationModel : IConfiguration
    {
 
        string InstrumentID { get; }
        double GCWaitTimeOut { get; }
        ExtensionTypes DefaultMethodExtension { get; }
    }
}
