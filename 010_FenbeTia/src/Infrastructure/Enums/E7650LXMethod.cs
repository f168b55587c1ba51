/*
 * Names the method kinds; None is 0, the default value.
 */
namespace FenbeTia.Infrastructure.Enums
{
    public enum E7650LXMethod
    {
        None,
        LX,
    }
}
