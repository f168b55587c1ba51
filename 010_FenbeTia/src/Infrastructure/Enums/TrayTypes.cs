/*
 * Values are explicit and have gaps; None is 15, so default(TrayTypes) is S.
 */
namespace FenbeTia.Infrastructure.Enums
{
    public enum TrayTypes
    {
        S = 0,
        T = 1,
        A = 8,
        B = 9,
        C = 10,
        D = 11,
        F = 12,
        O = 14,
        None = 15
        
    }
}
