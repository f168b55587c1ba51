/*
 * Holds the status values a view binds to: the communication flag, one trap temperature, the
 * instrument's running time as text, and a child view model for the pressure sensors. The internal
 * constructor builds that child, records Trap1's property name and subscribes three handlers on
 * the event aggregator. Each handler copies its event's value into a property. Dispose removes the
 * same three subscriptions.
 */
namespace FenbeTia.Modules.ApplicationStatus.ViewModels
{
  using Infrastructure.Events;
  using Infrastructure.ViewModels;
  using System;
  using Belrador.MVVM.Modules.ApplicationStatus.ViewModels;
  using Prism.Mvvm;
  using Prism.Events;
  using Belrador.SLX.Events;

  public sealed class ApplicationStatusViewModel : ApplicationStatusViewModelBase, IDisposable
  {
    private bool _IsCommunicating;
    private double _Trap1;
    private string _Trap1Name;
    private string _InstrumentUpTime = string.Empty;

    /// <summary>
    /// This constructor never subscribes, so none of the handlers below run for an instance built
    /// with it.
    /// </summary>
    public ApplicationStatusViewModel()
      : base()
    {
      if (IsDesignTime) {
        return;
      }
    }

    internal ApplicationStatusViewModel(EventAggregator eventAggregator)
      : base(eventAggregator)
    {
      _InstrumentUpTime = string.Empty;

      // In design time this returns early, so PressureSensors and _Trap1Name stay null.
      if (IsDesignTime) {
        return;
      }

      PressureSensors = new PressureSensorsViewModel(eventAggregator);
      // ThermoCoupleEvent carries a property name, and OnTrap1CallBack compares it with this
      // stored name, so only readings meant for Trap1 are applied.
      _Trap1Name = PropertySupport.ExtractPropertyName(() => Trap1);

      SubscribeToEvents();
    }

    public bool IsCommunicating
    {
      get { return _IsCommunicating; }
      private set { SetProperty(ref _IsCommunicating, value); }
    }

    public string InstrumentUpTime
    {
      get { return _InstrumentUpTime; }
      private set
      {
        SetProperty(ref _InstrumentUpTime, value);
      }
    }


    public PressureSensorsViewModel PressureSensors { get; private set; }

    public double Trap1
    {
      // In design time this reads 0 whatever has been stored.
      get { return IsDesignTime ? 0.0d : _Trap1; }
      set { SetProperty(ref _Trap1, value); }
    }

    private void OnComCallBack(MultiUnicardCommunicationEventArgs obj)
    {
      IsCommunicating = obj.Value;
    }

    private void OnTrap1CallBack(ThermoCoupleEventArgs obj)
    {
      if (obj.PropertyName == _Trap1Name) {
        Trap1 = obj.Value;
      }
    }

    private void OnInstrumentRunTimeElapsedChangedCallBack(InstrumentRunTimeElapsedChangedEventArgs obj)
    {
      // The backslashes make the dot and colons literal. For example, 1 day, 2 hours, 3 minutes
      // and 4 seconds gives "01.02:03:04".
      InstrumentUpTime = obj.Value.ToString(@"dd\.hh\:mm\:ss");
    }

    private void SubscribeToEvents()
    {
      if (EventAggregator != null) {
        EventAggregator.GetEvent<MultiUnicardCommunicationEvent>().Subscribe(OnComCallBack);
      }
      if (EventAggregator != null) {
        EventAggregator.GetEvent<ThermoCoupleEvent>().Subscribe(OnTrap1CallBack);
      }
      if (EventAggregator != null) {
        EventAggregator.GetEvent<InstrumentRunTimeElapsedChangedEvent>().Subscribe(OnInstrumentRunTimeElapsedChangedCallBack);
      }
    }

    private void UnsubscribeToEvents()
    {
      if (EventAggregator != null) {
        EventAggregator.GetEvent<ThermoCoupleEvent>().Unsubscribe(OnTrap1CallBack);
      }
      if (EventAggregator != null) {
        EventAggregator.GetEvent<MultiUnicardCommunicationEvent>().Unsubscribe(OnComCallBack);
      }
      if (EventAggregator != null) {
        EventAggregator.GetEvent<InstrumentRunTimeElapsedChangedEvent>().Unsubscribe(OnInstrumentRunTimeElapsedChangedCallBack);
      }
    }

    private bool _Disposed = false;

    /// <summary>
    /// The _Disposed flag means repeated calls unsubscribe only once, but each call still reaches
    /// the base Dispose.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (!_Disposed) {
        if (disposing) {
          UnsubscribeToEvents();
        }
        _Disposed = true; 
      }   
      base.Dispose (disposing);
    }
  }
}
