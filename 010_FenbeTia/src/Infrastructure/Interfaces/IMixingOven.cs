/*
 * Exposes the mixing oven DAC as a byte-typed settable component value.
 */
using Belrador.SL2.Models.Base;
namespace FenbeTia.Infrastructure.Interfaces
{
    internal interface IMixingOven
    {
        IComponentSetValue<byte> MixingOvenDAC { get; }
    }
}
