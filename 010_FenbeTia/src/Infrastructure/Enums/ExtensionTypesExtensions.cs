/*
 * Gives the text for an ExtensionTypes value: LX becomes "7650LX.LX", which GetE7650Method reads
 * back as LX; other values give "Error".
 */
namespace FenbeTia.Infrastructure.Enums
{
    public static class ExtensionTypesExtensions
    {
        public static string GetDisplayName(this ExtensionTypes extensionType)
        {
            switch (extensionType)
            {
                case ExtensionTypes.LX:
                    return "7650LX.LX";
                default:
                    return "Error";
            }
        }
    }
}
