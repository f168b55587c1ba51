/*
 * Holds the diagnostics screen's data. The runtime constructor creates one child view model per
 * diagnostics panel (valves, gripper, position, temperature zones and oven), all sharing one event
 * aggregator and one instrument. It also tracks whether the diagnostics tab is showing. The base
 * class is typed to IsDiagnosticsSelectedChangedEvent, and the OnChangeCallBack override copies
 * each event's Value into IsDiagnosticsVisible.
 */
namespace FenbeTia.Modules.Diagnostics.ViewModels
{
  using FenbeTia.Infrastructure.Events;
  using FenbeTia.Models.Instruments;
  using Belrador.MVVM.ViewModels.Base;
  using Prism.Events;
  using System;

  public class DiagnosticsViewModel: SubViewModelBase<IsDiagnosticsSelectedChangedEvent, IsDiagnosticsSelectedChangedEventArgs>
  {
    #region [Constructor]
    /// <summary>
    /// The parameterless constructor passes a null aggregator to the base, and the child view
    /// models are never created on this path.
    /// </summary>
    public DiagnosticsViewModel()
      : base(null, true)
    {
      if (this.IsDesignTime)
      {

      }
    }

    internal DiagnosticsViewModel(EventAggregator eventAggregator, Instrument instrument)
      : base(eventAggregator, true)
    {
      if (this.IsDesignTime)
      {
        return;
      }

      this._Instrument = instrument;

      this.DiagnosticsValvesViewModel = new DiagnosticsValvesViewModel(eventAggregator, instrument);
      this.DiagnosticsGripperViewModel = new DiagnosticsGripperViewModel(eventAggregator, instrument);
      this.DiagnosticsPositionViewModel = new DiagnosticsPositionViewModel(eventAggregator, instrument);
      this.DiagnosticsTemperatureZonesViewModel = new DiagnosticsTemperatureZonesViewModel(eventAggregator, instrument);
      this.DiagnosticsOvenViewModel = new DiagnosticsOvenViewModel(eventAggregator, instrument);
    }
    #endregion [Constructor]

    #region [Properties] Public
    public DiagnosticsGripperViewModel DiagnosticsGripperViewModel { get; private set; }

    public DiagnosticsPositionViewModel DiagnosticsPositionViewModel { get; private set; }

    public DiagnosticsTemperatureZonesViewModel DiagnosticsTemperatureZonesViewModel { get; private set; }

    public DiagnosticsValvesViewModel DiagnosticsValvesViewModel { get; private set; }

    public DiagnosticsOvenViewModel DiagnosticsOvenViewModel { get; private set; }

    public Boolean IsDiagnosticsVisible
    {
      get
      {
        // At design time the getter always reports true, so the designer renders the diagnostics
        // content.
        if (this.IsDesignTime)
        {
          return true;
        }

        return this._IsDiagnosticsVisible;
      }

      private set
      {
        SetProperty(ref this._IsDiagnosticsVisible, value);
      }
    }
    #endregion [Properties] Public

    #region [Event Handler]
    protected override void OnChangeCallBack(IsDiagnosticsSelectedChangedEventArgs e)
    {
      // The flag mirrors the last selection event received, and its private setter means only this
      // callback changes it at run time.
      this.IsDiagnosticsVisible = e.Value;
    }
    #endregion [Event Handler]

    #region [Private Variables]
    private Instrument _Instrument;
    private Boolean _IsDiagnosticsVisible;
    #endregion [Private Variables]

  }
}
