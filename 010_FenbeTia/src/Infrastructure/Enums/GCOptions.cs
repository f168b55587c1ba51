/*
 * Lists the GC option choices; None is 0, the default.
 */
namespace FenbeTia.Infrastructure.Enums
{
    public enum GCOptions
    {
        None,
        Step2,
        Step12,
    }
}
