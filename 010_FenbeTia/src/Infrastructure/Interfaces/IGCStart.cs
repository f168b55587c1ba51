/*
 * Exposes two read-only GC start flags, suffixed A and B.
 */
namespace FenbeTia.Infrastructure.Interfaces
{
    internal interface IGCStart
    {
        bool GCStartA { get; }
        bool GCStartB { get; }
    }
}
