/*
 * Holds safety limits: an enable flag, a maximum fault count, minimum and maximum temperatures, a
 * minimum rise rate and the number of temperature readings kept. Each is read through a get-only
 * property and changed only through its matching setter method.
 */
namespace Belrador.SL2.Models
{
    public interface ISafetyConfig
    {
        bool IsSafetyEnabled { get; }
        int MaxFaultCount { get; }
        double MaxTemperature { get; }
        double MinRiseRate { get; }
        double MinTemperature { get; }
        int TemperatureReadingsSize { get; }

        void SetIsSafetyEnabled(bool value);
        void SetMaxFaultCount(int value);
        void SetMaxTemperature(double value);
        void SetMinRiseRate(double value);
        void SetMinTemperature(double value);
        void SetTemperatureReadingsSize(int value);
    }
}
