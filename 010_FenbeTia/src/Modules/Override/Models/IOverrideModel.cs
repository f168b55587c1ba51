/*
 * Exposes the byte values ComIMSX, ComIMSY, ComUnicard16 and ComUnicard17, plus an
 * override-enabled flag.
 */
namespace FenbeTia.Modules.Override.Models
{
    internal interface IOverrideModel
    {
        byte ComIMSX { get; }
        byte ComIMSY { get; }
        byte ComUnicard16 { get; }
        byte ComUnicard17 { get; }
        bool IsOverrideEnabled { get; }
    }
}
