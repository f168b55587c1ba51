/*
 * Tests whether value lies within plusOrMinus of item by building a Range around item. For item 10
 * and plusOrMinus 0.5, the range is 9.5 to 10.5.
 */
using Belrador.Common.Data;

namespace Belrador.Common.Extensions.Logical
{
    public static class LogicalExtensions
    {
        public static bool IsValueWithinRange(this double item, double value, double plusOrMinus)
        {
            var range = new Range();
            range.SetMax(item + plusOrMinus);
            range.SetMin(item - plusOrMinus);

            return range.ContainsValue(value, true);
        }
    }
}
