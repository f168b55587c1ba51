/*
 * Exposes which settings page is selected in the left navigation bar, with one flag for each page.
 */
namespace FenbeTia.Modules.LeftNavBar.Models
{
    internal interface ISettingsNavBar
    {
        bool IsCalibrationSelected { get; }
        bool IsConfigurationSelected { get; }
        bool IsTemperaturesSelected { get; }
        bool IsOverrideSelected { get; }
        bool IsFixedPositionsSelected { get; }
    }
}
