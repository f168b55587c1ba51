/*
 * Gives the diagnostics screen its valve and run controls. Seven toggle commands each flip one
 * boolean on the instrument's valve model, a mix command starts or stops the mixing oven, and two
 * commands start or stop the GC through the instrument's GCReady object. All ten commands share
 * one CanExecute that reads the instrument's IsCommunicating flag. Because that flag changes
 * without the commands knowing, every MultiUnicardCommunicationEvent makes each command raise
 * CanExecuteChanged, so bound buttons re-query it.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using FenbeTia.Models.Instruments;
using Belrador.SLX.Events;
using System;
using FenbeTia.Infrastructure.ViewModels;

namespace FenbeTia.Modules.Diagnostics.ViewModels
{

  public class DiagnosticsValvesViewModel: BelradorViewModelBase
  {

    #region [Constructor]
    /// <summary>
    /// Takes the shared event aggregator and the instrument model. At design time it returns at
    /// once, so _Instrument, every command and Valves stay null.
    /// </summary>
    internal DiagnosticsValvesViewModel(EventAggregator eventAggregator, Instrument instrument)
      : base(eventAggregator)
    {
      if (IsDesignTime)
      {
        return;
      }

      this._Instrument = instrument;

      // Command availability follows the link state, so every communication event must reach
      // CommunicationEventCallBack. Without this subscription the buttons keep whatever enabled
      // state they first queried.
      EventAggregator.GetEvent<MultiUnicardCommunicationEvent>().Subscribe(this.CommunicationEventCallBack);

      // All ten commands share CanExecute. A new command also needs its own RaiseCanExecuteChanged
      // line in CommunicationEventCallBack, or it will not follow link changes.
      this.V1ToggleCommand = new BelradorCommand(this.V1ToggleExecute, this.CanExecute);
      this.V2ToggleCommand = new BelradorCommand(this.V2ToggleExecute, this.CanExecute);
      this.V3ToggleCommand = new BelradorCommand(this.V3ToggleExecute, this.CanExecute);
      this.V4ToggleCommand = new BelradorCommand(this.V4ToggleExecute, this.CanExecute);
      this.V5ToggleCommand = new BelradorCommand(this.V5ToggleExecute, this.CanExecute);
      this.V7ToggleCommand = new BelradorCommand(this.V7ToggleExecute, this.CanExecute);
      this.V8ToggleCommand = new BelradorCommand(this.V8ToggleExecute, this.CanExecute);
      this.MixCommand = new BelradorCommand(this.MixExecute, this.CanExecute);
      this.GCStartCommand = new BelradorCommand(this.GCStartExecute, this.CanExecute);
      this.GCStopCommand = new BelradorCommand(this.GCStopExecute, this.CanExecute);

      this.Valves = new ValvesViewModel(eventAggregator);
     
    }
    #endregion [Constructor]

    #region [Command]
    public BelradorCommand GCStartCommand { get; private set; }

    public BelradorCommand GCStopCommand { get; private set; }

    public BelradorCommand MixCommand { get; private set; }

    public BelradorCommand V1ToggleCommand { get; private set; }

    public BelradorCommand V2ToggleCommand { get; private set; }

    public BelradorCommand V3ToggleCommand { get; private set; }

    public BelradorCommand V4ToggleCommand { get; private set; }

    public BelradorCommand V5ToggleCommand { get; private set; }

    public BelradorCommand V7ToggleCommand { get; private set; }

    public BelradorCommand V8ToggleCommand { get; private set; }

    public ValvesViewModel Valves { get; private set; }
    #endregion [Command]

    #region [Methods] private

    /// <summary>
    /// The event arguments are not read. Any communication event simply makes each bound control
    /// ask CanExecute again.
    /// </summary>
    private void CommunicationEventCallBack(MultiUnicardCommunicationEventArgs obj)
    {
      this.V1ToggleCommand.RaiseCanExecuteChanged();
      this.V2ToggleCommand.RaiseCanExecuteChanged();
      this.V3ToggleCommand.RaiseCanExecuteChanged();
      this.V4ToggleCommand.RaiseCanExecuteChanged();
      this.V5ToggleCommand.RaiseCanExecuteChanged();
      this.V7ToggleCommand.RaiseCanExecuteChanged();
      this.V8ToggleCommand.RaiseCanExecuteChanged();
      this.MixCommand.RaiseCanExecuteChanged();
      this.GCStartCommand.RaiseCanExecuteChanged();
      this.GCStopCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// The parameter is ignored, and the answer comes only from IsCommunicating at the moment of
    /// the query.
    /// </summary>
    private Boolean CanExecute(Object obj)
    {
      return this._Instrument.IsCommunicating;
    }

    private void GCStartExecute(Object obj)
    {
      this._Instrument.GCReady.StartGC();
    }

    private void GCStopExecute(Object obj)
    {
      this._Instrument.GCReady.StopGC();
    }

    private void MixExecute(Object obj)
    {
      Boolean value;

      // The parameter is turned into text and parsed, so a bool or the strings "True" or "false"
      // in any case will work. It must not be null, because ToString is called on it. Text that
      // does not parse leaves the oven untouched.
      Boolean isTryParseSucessful = Boolean.TryParse(obj.ToString(), out value);

      if (isTryParseSucessful)
      {
        if (value)
        {
          // A true parameter starts the mixing oven, always with the fixed argument 50, and false
          // calls Stop.
          this._Instrument.MixingOven.Start(50);
        }
        else
        {
          this._Instrument.MixingOven.Stop();
        }
      }
    }

    /// <summary>
    /// Each toggle reads the current value from the instrument's valve model and writes back the
    /// opposite, so LoopValve true becomes false. V1 to V4 map to LoopValve, Pressurize, Sample and
    /// IntStd.
    /// </summary>
    private void V1ToggleExecute(Object arg)
    {
      if (this._Instrument.Valves.LoopValve)
      {
        this._Instrument.Valves.LoopValve = false;
      }
      else
      {
        this._Instrument.Valves.LoopValve = true;
      }
    }

    private void V2ToggleExecute(Object obj)
    {
      if (this._Instrument.Valves.Pressurize)
      {
        this._Instrument.Valves.Pressurize = false;
      }
      else
      {
        this._Instrument.Valves.Pressurize = true;
      }
    }

    private void V3ToggleExecute(Object obj)
    {
      if (this._Instrument.Valves.Sample)
      {
        this._Instrument.Valves.Sample = false;
      }
      else
      {
        this._Instrument.Valves.Sample = true;
      }
    }

    private void V4ToggleExecute(Object obj)
    {
      if (this._Instrument.Valves.IntStd)
      {
        this._Instrument.Valves.IntStd = false;
      }
      else
      {
        this._Instrument.Valves.IntStd = true;
      }
    }

    /// <summary>
    /// V5, V7 and V8 map to BV1, BV3 and BV4, and there is no V6 command here.
    /// </summary>
    private void V5ToggleExecute(Object obj)
    {
      if (this._Instrument.Valves.BV1)
      {
        this._Instrument.Valves.BV1 = false;
      }
      else
      {
        this._Instrument.Valves.BV1 = true;
      }
    }

    private void V7ToggleExecute(Object obj)
    {
      if (this._Instrument.Valves.BV3)
      {
        this._Instrument.Valves.BV3 = false;
      }
      else
      {
        this._Instrument.Valves.BV3 = true;
      }
    }

    private void V8ToggleExecute(Object obj)
    {
      if (this._Instrument.Valves.BV4)
      {
        this._Instrument.Valves.BV4 = false;
      }
      else
      {
        this._Instrument.Valves.BV4 = true;
      }
    }
    #endregion [Methods] private

    #region [Private Variables]
    /// <summary>
    /// Assigned once in the constructor and read by every command. It stays null when the
    /// constructor returned early at design time.
    /// </summary>
    private Instrument _Instrument;
    #endregion [Private Variables]

  }
}
