/*
 * Exposes one read-only flag for whether diagnostics is selected.
 */
namespace FenbeTia.Infrastructure.Interfaces
{
    public interface IDiagnosticsToggle
    {
        bool IsDiagnosticsSelected { get; }
    }
}
