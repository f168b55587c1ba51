/*
 * Names the file extension kinds; NONE is 0 and the default.
 */
namespace FenbeTia.Infrastructure.Enums
{
    public enum ExtensionTypes
    {
        NONE,
        LX,
    }
}
