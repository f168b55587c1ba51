/*
 * The robot's state for the display tab: the X, Y and Z positions, whether each axis is moving, the
 * gripper, up and sample sensors, and the robot's error message, each taken from the events that
 * the robot controller publishes. The parameterless constructor serves the designer.
 */
using Belrador.IMS.Events;
using Belrador.Instruments.AutoSamplers.E7650.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace FenbeTia.Modules.Display.ViewModels
{
  public class RobotStatusViewModel : BelradorViewModelBase
  {
    #region [Fields]
    /// <summary>
    /// The backing fields keep their defaults (0, false, null) until the first matching event is
    /// published.
    /// </summary>
    private int _XPosition;
    private int _YPosition;
    private int _ZPosition;
    private bool _IsXMoving;
    private bool _IsYMoving;
    private bool _IsZMoving;
    private bool _IsGripperEnabled;
    private bool _IsGripperRaised;
    private bool _IsSampleDetected;
    private string _RobotErrorMessage;
    #endregion [Fields]

    #region [Constructor]
    /// <summary>
    /// Subscribes to nothing, so every property keeps its default and never raises a change.
    /// </summary>
    public RobotStatusViewModel()
    {
    }

    internal RobotStatusViewModel(EventAggregator eventAggregator)
      : base(eventAggregator)
    {
      // IsDesignTime comes from the base class; when it is true, the constructor returns before
      // subscribing and the view model looks just as if the parameterless constructor had built
      // it.
      if (IsDesignTime)
      {
        return;
      }

      // Each Subscribe call uses the default publisher-thread option, so each setter and its
      // change notification run on whichever thread publishes. The returned tokens are discarded,
      // and each lambda keeps this view model referenced from the event.
      eventAggregator.GetEvent<XPositionChangedEvent>().Subscribe(e => XPosition = e.Value);
      eventAggregator.GetEvent<YPositionChangedEvent>().Subscribe(e => YPosition = e.Value);
      eventAggregator.GetEvent<ZPositionChangedEvent>().Subscribe(e => ZPosition = e.Value);
      eventAggregator.GetEvent<IsXMovingEvent>().Subscribe(e => IsXMoving = e.Value);
      eventAggregator.GetEvent<IsYMovingEvent>().Subscribe(e => IsYMoving = e.Value);
      eventAggregator.GetEvent<IsZMovingEvent>().Subscribe(e => IsZMoving = e.Value);
      // The names do not match: the gripper-detected event feeds IsGripperEnabled, and the next
      // line maps the up-detected event to IsGripperRaised.
      eventAggregator.GetEvent<IsGripperDetectedEvent>().Subscribe(e => IsGripperEnabled = e.Value);
      eventAggregator.GetEvent<IsUpDetectedEvent>().Subscribe(e => IsGripperRaised = e.Value);
      eventAggregator.GetEvent<IsSampleDetectedEvent>().Subscribe(e => IsSampleDetected = e.Value);
      // RobotErrorMessage stays null until the first RobotErrorEvent is published, and afterwards
      // holds the last message received.
      eventAggregator.GetEvent<RobotErrorEvent>().Subscribe(e => RobotErrorMessage = e.Value);
    }
    #endregion [Constructor]

    #region [Properties]
    /// <summary>
    /// All setters are private, so these values change only through the subscriptions made in the
    /// internal constructor.
    /// </summary>
    public int XPosition { get { return _XPosition; } private set { SetProperty(ref _XPosition, value); } }

    public int YPosition { get { return _YPosition; } private set { SetProperty(ref _YPosition, value); } }

    public int ZPosition { get { return _ZPosition; } private set { SetProperty(ref _ZPosition, value); } }

    public bool IsXMoving { get { return _IsXMoving; } private set { SetProperty(ref _IsXMoving, value); } }

    public bool IsYMoving { get { return _IsYMoving; } private set { SetProperty(ref _IsYMoving, value); } }

    public bool IsZMoving { get { return _IsZMoving; } private set { SetProperty(ref _IsZMoving, value); } }

    public bool IsGripperEnabled { get { return _IsGripperEnabled; } private set { SetProperty(ref _IsGripperEnabled, value); } }

    public bool IsGripperRaised { get { return _IsGripperRaised; } private set { SetProperty(ref _IsGripperRaised, value); } }

    public bool IsSampleDetected { get { return _IsSampleDetected; } private set { SetProperty(ref _IsSampleDetected, value); } }

    public string RobotErrorMessage { get { return _RobotErrorMessage; } private set { SetProperty(ref _RobotErrorMessage, value); } }
    #endregion [Properties]
  }
}
