namespace Belrador.Common.Extensions.Text
{
    public static class TextExtensions
    {
        /// <summary>
        /// Return a truncated string of set length
        /// </summary>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string Truncate(this string value, int maxLength)
        {
            return Functions.Text.Truncate(value, maxLength);
        }
    }
}
