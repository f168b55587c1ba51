/*
 * Lists backfill pressurize choices; Error is 0, so it is the default.
 */
namespace FenbeTia.Infrastructure.Enums
{
    public enum BackFillPressurize
    {
        Error,
        None,
        N2,
        InternalStandards
    }
}
