/*
 * Exposes two read-only GC ready flags, suffixed A and B.
 */
namespace FenbeTia.Infrastructure.Interfaces
{
    internal interface IIsGCReady
    {
        bool IsGCReadyA { get; }
        bool IsGCReadyB { get; }
    }
}
