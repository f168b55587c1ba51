/*
 * Reads a method file name as an E7650LXMethod: only "7650LX.LX", in any letter case, gives LX;
 * null, blank or other text gives None.
 */
namespace FenbeTia.Infrastructure.Enums
{
    public static class E7650LXMethodExtensions
    {
        public static E7650LXMethod GetE7650Method(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return E7650LXMethod.None;
            }

            if (value.ToUpper() == "7650LX.LX")
            {
                return E7650LXMethod.LX;
            }

            return E7650LXMethod.None;
        }
    }
}
