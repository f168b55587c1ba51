/*
 * Exposes nine read-only tab selection flags. They combine the five top-bar pages with the
 * settings-bar pages, except temperatures.
 */
namespace FenbeTia.Modules.TabControls.Models
{
    internal interface ITabControl
    {
        bool IsCalibrationSelected { get; }
        bool IsConditionerSelected { get; }
        bool IsConfigurationSelected { get; }
        bool IsSequenceSelected { get; }
        bool IsMethodSelected { get; }
        bool IsOverrideSelected { get; }
        bool IsSettingsSelected { get; }
        bool IsViewSelected { get; }
        bool IsFixedPositionsSelected { get; }

    }
}
