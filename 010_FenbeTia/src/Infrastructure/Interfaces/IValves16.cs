/*
 * Exposes four read-only valve states grouped under the 16 suffix.
 */
namespace FenbeTia.Infrastructure.Interfaces
{
    internal interface IValves16
    {
        bool LoopValve { get; }
        bool Pressurize { get; }
        bool Sample { get; }
        bool IntStd { get; }
    }
}
