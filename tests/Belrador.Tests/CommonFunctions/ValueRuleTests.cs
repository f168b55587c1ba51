/*
 * Checks small value rules from the common extensions with fixed inputs. These are range tests
 * against the bounds 3 and 5, clamping to a byte and the carriage-return swap for serial output.
 * Bool and byte conversion, rounding of nullables, text truncation and the minutes status text are
 * checked too. The one test that formats text pins the culture while it runs.
 */
using System;
using System.Globalization;
using Belrador.Common.Extensions.Format;
using Belrador.Common.Extensions.Logical;
using Belrador.Common.Extensions.Mathematics;
using Belrador.Common.Extensions.Text;
using Belrador.Common.Functions.Converters;
using Belrador.Common.Functions.Format.DateTimes;
using Belrador.Common.Functions.Format.Numerics;
using Xunit;

namespace Belrador.Tests.CommonFunctions
{
    public class ValueRuleTests
    {
        /// <summary>
        /// Inclusive between counts both bounds as inside (3 and 5 are true) and exclusive between
        /// allows only 4. Inclusive outside counts the bounds as outside (2, 3, 5, 6), and
        /// exclusive outside is true only for 2 and 6.
        /// </summary>
        [Theory]
        [InlineData(2, false, false, true, true)]
        [InlineData(3, true, false, true, false)]
        [InlineData(4, true, true, false, false)]
        [InlineData(5, true, false, true, false)]
        [InlineData(6, false, false, true, true)]
        public void RangeTestsTreatTheBoundsAsTheirNamesSay(int item, bool betweenInclusive, bool betweenExclusive, bool outsideInclusive, bool outsideExclusive)
        {
            Assert.Equal(betweenInclusive, item.IsBetweenInclusive(3, 5));
            Assert.Equal(betweenExclusive, item.IsBetweenExclusive(3, 5));
            Assert.Equal(outsideInclusive, item.IsOutsideInclusive(3, 5));
            Assert.Equal(outsideExclusive, item.IsOutsideExclusive(3, 5));
        }

        [Theory]
        [InlineData(300, 255)]
        [InlineData(-4, 0)]
        [InlineData(128, 128)]
        public void ValuesAreClampedToAByte(int value, byte expected)
        {
            Assert.Equal(expected, value.LimitToByte());
            // The double overload must clamp the same way as the int one.
            Assert.Equal(expected, ((double)value).LimitToByte());
        }

        [Theory]
        [InlineData(13, 12)]
        [InlineData(12, 12)]
        [InlineData(14, 14)]
        public void CarriageReturnIsReplacedForSerialOutput(byte value, byte expected)
        {
            // Only 13, the carriage return, is replaced, by 12; 12 and 14 pass through unchanged.
            Assert.Equal(expected, Bytes.Replace(value));
        }

        [Fact]
        public void BoolsAndBytesConvertThroughTheirExtremes()
        {
            Assert.Equal(byte.MaxValue, ConvertTo.BoolToByte(true));
            Assert.Equal(byte.MinValue, ConvertTo.BoolToByte(false));
            Assert.True(ConvertTo.ByteToBool(255));
            // Only 255 reads as true: 254, one below it, is false.
            Assert.False(ConvertTo.ByteToBool(254));
            Assert.True(true.Invert() == false && false.Invert());
        }

        [Fact]
        public void NullablesRoundOnlyWhenTheyHaveAValue()
        {
            // 1.2351 rounds to 1.24 at two places, and a null stays null rather than becoming a
            // number.
            Assert.Equal(1.24, ((double?)1.2351).RoundNullables(2));
            Assert.Null(((double?)null).RoundNullables(2));
            Assert.Equal(1.24m, ((decimal?)1.2351m).RoundNullables(2));
        }

        [Theory]
        [InlineData("Sequence", 3, "Seq")]
        [InlineData("Seq", 10, "Seq")]
        [InlineData("", 2, "")]
        [InlineData(null, 2, null)]
        public void TextIsTruncatedToItsMaximumLength(string value, int maxLength, string expected)
        {
            // Text no longer than the limit comes back as is, and empty and null pass through
            // without error.
            Assert.Equal(expected, value.Truncate(maxLength));
        }

        [Fact]
        public void MinutesStatusShowsActualAndSetpoint()
        {
            var culture = CultureInfo.CurrentCulture;
            // The invariant culture fixes the decimal point in the expected text. The finally
            // block restores the previous culture so later code on the thread is not affected.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("Bake 1.50 (10.00) min", Minutes.Format("Bake", 1.5, 10));
                // The TimeSpan overload reads both times in minutes: 90 s is 1.50 and 10 min is
                // 10.00, giving the same text as the double overload.
                Assert.Equal("Bake 1.50 (10.00) min", Minutes.Format("Bake", TimeSpan.FromSeconds(90), TimeSpan.FromMinutes(10)));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
