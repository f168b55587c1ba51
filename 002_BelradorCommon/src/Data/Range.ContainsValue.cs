/*
 * Tests a value against this range's Min and Max, using Logical's inclusive or exclusive
 * between-check as the caller's flag selects.
 */
using Belrador.Common.Functions;

namespace Belrador.Common.Data {
    public partial class Range<T> {
        public bool ContainsValue(T value, bool isInclusive) {
            return isInclusive
                ? Logical.IsBetweenInclusive(value, Min, Max)
                : Logical.IsBetweenExclusive(value, Min, Max);
        }
    }
}
