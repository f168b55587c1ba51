
/*
 * Holds the limits that define safety for one heated component, together with an enable flag. The
 * long constructor sets all limits, with defaults of 20 readings and a minimum rise rate of 2.0.
 * MaxFaultCount starts at 5 with either constructor. The Set methods change any value after
 * construction.
 */
namespace Belrador.SL2.Models
{
    public class SafetyConfig : ISafetyConfig
    {
        #region - Ctor -


        /// <summary>
        /// Leaves MinTemperature, MaxTemperature, MinRiseRate and TemperatureReadingsSize at zero.
        /// </summary>
        public SafetyConfig(bool isSafetyEnabled)
        {
            IsSafetyEnabled = isSafetyEnabled;
        }

        public SafetyConfig(bool isSafetyEnabled, double minTemperature, double maxTemperature, int readingSize = 20, double minRiseRate = 2.0)
        {
            IsSafetyEnabled = isSafetyEnabled;
            MinTemperature = minTemperature;
            MaxTemperature = maxTemperature;
            MinRiseRate = minRiseRate;
            TemperatureReadingsSize = readingSize;
        }

        #endregion - Ctor -

        #region - Properties -

        public bool IsSafetyEnabled { get; private set; }
        public double MaxTemperature { get; private set; }
        public double MinRiseRate { get; private set; }
        public double MinTemperature { get; private set; }
        public int TemperatureReadingsSize { get; private set; }

        public void SetIsSafetyEnabled(bool value)
        {
            IsSafetyEnabled = value;
        }

        public void SetMaxTemperature(double value)
        {
            MaxTemperature = value;
        }

        public void SetMinRiseRate(double value)
        {
            MinRiseRate = value;
        }

        public void SetMinTemperature(double value)
        {
            MinTemperature = value;
        }

        public void SetTemperatureReadingsSize(int value)
        {
            TemperatureReadingsSize = value;
        }

        public int MaxFaultCount { get; private set; } = 5;

        public void SetMaxFaultCount(int value)
        {
            MaxFaultCount = value;
        }


        #endregion - Properties -
    }
}
