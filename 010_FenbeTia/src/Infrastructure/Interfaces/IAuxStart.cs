/*
 * Exposes two read-only aux start flags, suffixed A and B.
 */
namespace FenbeTia.Infrastructure.Interfaces
{
    internal interface IAuxStart
    {
        bool AuxStartA { get; }
        bool AuxStartB { get; }
    }
}
