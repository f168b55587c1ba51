/*
 * Gives access to the view model behind each tab: configuration, master method, override,
 * sequence, display, temperatures, Unicard calibration and fixed positions. Each is typed as a
 * concrete view model class rather than an interface, so an implementer must supply exactly those
 * types.
 */
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using FenbeTia.Modules.Configuration.ViewModels;
using FenbeTia.Modules.Display.ViewModels;
using FenbeTia.Modules.Methods.ViewModels;
using FenbeTia.Modules.Override.ViewModels;
using FenbeTia.Modules.Sequence.ViewModels;
using FenbeTia.Modules.Temperatures.ViewModels;
using FenbeTia.Modules.UnicardCalibration.ViewModels;

namespace FenbeTia.Modules.TabControls.Models
{
    public interface ITabItems
    {
        ConfigurationViewModel ConfigurationViewModel { get; }
        MasterMethodViewModel MasterMethodViewModel { get; }
        OverrideViewModel OverrideViewModel { get; }
        SequenceViewModel SequenceViewModel { get; }
        TabDisplayViewModel TabDisplayViewModel { get; }
        TemperaturesViewModel TemperaturesViewModel { get; }
        UnicardCalibrationViewModel UnicardCalibrationViewModel { get; }
        FixedPositionsViewModel FixedPositionsViewModel { get; }
    }
}
