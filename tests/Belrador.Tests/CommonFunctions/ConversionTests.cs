/*
 * Checks the scientific unit conversions against fixed reference numbers. It covers pressure to
 * and from psi in five units with a round trip, gauge against absolute pressure, and length, time,
 * volume and temperature. It also checks the standard atmosphere's pressure by altitude. The xUnit
 * precision argument rounds both values to that many decimals before comparing, so 2 checks
 * hundredths and 9 is close to exact.
 */
using System;
using Belrador.Common.Extensions.Scientific;
using Belrador.Common.Functions.Scientific;
using Xunit;

namespace Belrador.Tests.CommonFunctions
{
    public class ConversionTests
    {
        [Theory]
        [InlineData("inHg", 29.9295)]
        [InlineData("kPa", 101.3529)]
        [InlineData("mbar", 1013.5293)]
        [InlineData("mmHg", 760.2094)]
        [InlineData("torr", 760.2095)]
        public void PressureConvertsFromPsiAndBack(string unit, double expectedAtSeaLevel)
        {
            // The forward value is checked only to 2 decimals, but converting it back must give
            // 14.7 psi to 9 decimals.
            double psi = 14.7;
            Func<double, double> to, from;
            switch (unit)
            {
                case "inHg": to = p => p.ConvertToInchHgFromPsi(); from = v => v.ConvertToPsiFromInchHg(); break;
                case "kPa": to = p => p.ConvertToKiloPascalFromPsi(); from = v => v.ConvertToPsiFromKiloPascal(); break;
                case "mbar": to = p => p.ConvertToMillibarFromPsi(); from = v => v.ConvertToPsiFromMillibar(); break;
                case "mmHg": to = p => p.ConvertToMillimeterHgFromPsi(); from = v => v.ConvertToPsiFromMillimeterHg(); break;
                // Any unit not matched above falls to torr, so a new unit row with no case of its
                // own would be tested as torr.
                default: to = p => p.ConvertToTorrFromPsi(); from = v => v.ConvertToPsiFromTorr(); break;
            }

            double converted = to(psi);
            Assert.Equal(expectedAtSeaLevel, converted, 2);
            Assert.Equal(psi, from(converted), 9);
        }

        [Fact]
        public void GaugeAndAbsolutePressureDifferByTheAtmosphere()
        {
            // Gauge to absolute adds the atmosphere (10 + 14.7 = 24.7), and absolute to gauge
            // subtracts it (10 − 14.7 = −4.7).
            Assert.Equal(24.7, 10d.ConvertToAbsoluteFromGauge(14.7), 9);
            Assert.Equal(-4.7, 10d.ConvertToGaugeFromAbsoute(14.7), 9);
        }

        [Fact]
        public void LengthTimeVolumeAndTemperatureConvert()
        {
            // At 9 decimals, 10 m must give exactly 32.808 ft, which pins the factor at 3.2808
            // feet per meter.
            Assert.Equal(32.808, 10d.ConvertToFeetFromMeters(), 9);
            Assert.Equal(10, 32.808.ConvertToMetersFromFeet(), 9);
            Assert.Equal(90, 1.5.ConvertToMinutesFromHours(), 9);
            Assert.Equal(2, 120d.ConvertToHoursFromMinutes(), 9);
            Assert.Equal(2880, 2d.ConvertToMinutesFromDays(), 9);
            Assert.Equal(0.5, 720d.ConvertToDaysFromMinutes(), 9);
            Assert.Equal(2500, 2.5.ConvertToCubicCentimeterFromLiters(), 9);
            Assert.Equal(0.25, 250d.ConvertToLitersFromCubicCentimeters(), 9);
            Assert.Equal(20, 20d.ConvertToCubicCentimeterFromMilliliters(), 9);
            Assert.Equal(20, 20d.ConvertToMillilitersFromCubicCentimeters(), 9);
            Assert.Equal(298.15, 25d.CelsiusToKelvins(), 9);
            Assert.Equal(-273.15, 0d.KelvinsToCelsius(), 9);
        }

        /// <summary>
        /// The altitudes are in feet: 5280 is one mile, and 49213 and 131234 are close to 15,000 m
        /// and 40,000 m.
        /// </summary>
        [Theory]
        [InlineData(0, 14.70)]
        [InlineData(5280, 12.10)]
        [InlineData(49213, 1.76)]
        [InlineData(131234, 0.04)]
        public void StandardAtmosphereFallsWithAltitude(double feet, double expectedPsia)
        {
            Assert.Equal(expectedPsia, AtmosphericPressure.GetStandardPressureInPsia(feet), 2);
        }

        [Fact]
        public void StandardAtmosphereEndsBelow86Km()
        {
            // Assert.Throws requires exactly System.Exception, so a more specific exception type
            // would fail this test.
            Assert.Throws<Exception>(() => AtmosphericPressure.GetStandardPressureInPascals(90000));
        }
    }
}
