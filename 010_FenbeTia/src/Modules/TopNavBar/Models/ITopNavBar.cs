/*
 * Exposes which of five top navigation pages is selected, with one flag each.
 */
namespace FenbeTia.Modules.TopNavBar.Models
{
    internal interface ITopNavBar
    {
        bool IsMethodSelected { get; }
        bool IsSettingsSelected { get; }
        bool IsConditionerSelected { get; }
        bool IsViewSelected { get; }
        bool IsSequenceSelected { get; }
    }
}
