/*
 * Collects the status panels shown on the display tab: valves, temperature zones, robot, pressure
 * sensors, step status, GC ready and errors, plus the diagnostics view models. The runtime
 * constructor builds each panel from the shared event aggregator. Only the two diagnostics view
 * models also receive the instrument, because they send commands to it. The parameterless
 * constructor serves the designer and fills just three panels, so the design-time view shows
 * something.
 */
using Belrador.MVVM.Modules.ApplicationStatus.ViewModels;
using Belrador.MVVM.Modules.StepStatus.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using FenbeTia.Infrastructure.ViewModels;
using FenbeTia.Models.Instruments;
using FenbeTia.Modules.Diagnostics.ViewModels;
using Prism.Events;

namespace FenbeTia.Modules.Display.ViewModels
{
  public class TabDisplayViewModel : BelradorViewModelBase
  {
    #region [Constructor]
    /// <summary>
    /// Robot, temperature and pressure panels are created before the design-time check, so they
    /// exist whether or not a designer is running.
    /// </summary>
    public TabDisplayViewModel()
    {
      RobotStatusViewModel = new RobotStatusViewModel();
      TemperatureZonesViewModel = new TemperatureZonesViewModel();
      PressureSensorsViewModel = new PressureSensorsViewModel();

      if (IsDesignTime)
      {
        return;
      }
    }

    internal TabDisplayViewModel(EventAggregator eventAggregator, Instrument instrument)
      : base(eventAggregator)
    {
      // At design time nothing is built on this path, and every property stays null.
      if (IsDesignTime)
      {
        return;
      }

      ValvesViewModel = new ValvesViewModel(eventAggregator);
      TemperatureZonesViewModel = new TemperatureZonesViewModel(eventAggregator);
      RobotStatusViewModel = new RobotStatusViewModel(eventAggregator);
      PressureSensorsViewModel = new PressureSensorsViewModel(eventAggregator);
      StepStatusViewModel = new StepStatusViewModel(eventAggregator);

      GCReadyViewModel = new GCReadyViewModel(eventAggregator);
      ErrorViewModel = new ErrorViewModel(eventAggregator);

      DiagnosticsViewModel = new DiagnosticsViewModel(eventAggregator, instrument);
      // This is a second DiagnosticsValvesViewModel, separate from the one inside
      // DiagnosticsViewModel. Each instance subscribes to the communication event on its own.
      DiagnosticsValvesViewModel = new DiagnosticsValvesViewModel(eventAggregator, instrument);
    }
    #endregion [Constructor]

    #region [Properties]
    public GCReadyViewModel GCReadyViewModel { get; private set; }

    public ErrorViewModel ErrorViewModel { get; private set; }

    public DiagnosticsValvesViewModel DiagnosticsValvesViewModel { get; private set; }

    public DiagnosticsViewModel DiagnosticsViewModel { get; private set; }

    public StepStatusViewModel StepStatusViewModel { get; private set; }

    public PressureSensorsViewModel PressureSensorsViewModel { get; private set; }

    public RobotStatusViewModel RobotStatusViewModel { get; private set; }

    public TemperatureZonesViewModel TemperatureZonesViewModel { get; private set; }

    public ValvesViewModel ValvesViewModel { get; private set; }
    #endregion [Properties]
  }
}
