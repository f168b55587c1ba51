namespace Belrador.Instruments.AutoSamplers.E7650.Controllers
{
    using Directories;
    using Belrador.IMS.Controllers;
    using Belrador.IMS.Enums;
    using Belrador.IMS.Events;
    using Belrador.Instruments.AutoSamplers.E7650.Events;
    using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
    using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
    using Belrador.MVVM.Models;
    using Belrador.SL2.Controllers;
    using Prism.Events;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Threading;

    /// <summary>
    /// Auto sampler controller base class.
    /// </summary>
    public abstract class E7650Controller : MultiUnicardController,IDisposable, IRefreshable
    {
        private AutoResetEvent _AutoEvent;
        private readonly IMSController _IMSControllerX;
        private readonly IMSController _IMSControllerY;
        private bool _IsZMoving;
        private int _Mastercount;
        private string _RobotErrorMessage;
        private Timer _Tmr;
        private bool _Working;
        private readonly object _WorkingLock = new object();
        private bool _Disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="E7650Controller"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="xAxisComport">The x axis comport.</param>
        /// <param name="yAxisComport">The y axis comport.</param>
        public E7650Controller(
                               EventAggregator eventAggregator,
                               byte xAxisComport, 
                               byte yAxisComport
                              ) : base(eventAggregator)
        {
            
            Paths paths = Paths.GetPaths("C:\\");
            paths.CreateDirectories();

            _IMSControllerX = new IMSController(
                eventAggregator,
                InstrumentType.XYRobot20w42t15,
                xAxisComport,
                "");

            _IMSControllerY = new IMSController(
                   eventAggregator,
                   InstrumentType.XYRobot20w42t15,
                   yAxisComport,
                   "");

            _IMSControllerX.PropertyChanged += IMSControllerX_PropertyChanged;
            _IMSControllerY.PropertyChanged += IMSControllerY_PropertyChanged;

            Positions = new Positions();
            Locations = new Locations(this);
            Configuration = new Models.Configuration();

            RobotCommands =  new RobotCommands(this);

            _RobotErrorMessage = string.Empty;

            _Mastercount = 5;
            
        }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <value>The configuration.</value>
        public IConfiguration Configuration { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is gripper enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is gripper enabled; otherwise, <c>false</c>.</value>
        public bool IsGripperEnabled
        {
            get
            {
                return _IMSControllerX.I2;
            }
            
        }

        /// <summary>
        /// Gets a value indicating whether this instance is gripper raised.
        /// </summary>
        /// <value><c>true</c> if this instance is gripper raised; otherwise, <c>false</c>.</value>
        public bool IsGripperRaised
        {
            get
            {
                return _IMSControllerY.I2;
            }
            
        }

        /// <summary>
        /// Gets a value indicating whether this instance is sample Aspiration Probe detected. True indicate a detection
        /// </summary>
        /// <value><c>true</c> if this instance is sample Aspiration Probe detected; otherwise, <c>false</c>.</value>
        public bool IsSampleDetected
        {
            get
            {
                return _IMSControllerY.I11;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is the X axis moving..
        /// </summary>
        /// <value><c>true</c> if this instance is x moving; otherwise, <c>false</c>.</value>
        public bool IsXMoving
        {
            get
            {
                return _IMSControllerX.IsMoving;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is Y axis moving.
        /// </summary>
        /// <value><c>true</c> if this instance is y moving; otherwise, <c>false</c>.</value>
        public bool IsYMoving
        {
            get
            {
                return _IMSControllerY.IsMoving;
            }
            
        }

        /// <summary>
        /// Gets and sets whether the Z axis is in motion.
        /// </summary>
        /// <value><c>true</c> if this instance is z moving; otherwise, <c>false</c>.</value>
        public bool IsZMoving
        {
            get
            {
                return _IsZMoving;
            }
            set
            {
                if(!(_IsZMoving == value))
                {
                    _IsZMoving = value;
                    EventAggregator?.GetEvent<IsZMovingEvent>().Publish(new IsMovingEventArgs(IsZMoving,"IsZMoving"));
                }
                
            }
            
        }

        /// <summary>
        /// Gets the locations.
        /// </summary>
        /// <value>The locations.</value>
        public Locations Locations { get; private set; }

        /// <summary>
        /// Gets the positions.
        /// </summary>
        /// <value>The positions.</value>
        public Positions Positions { get;  private set; }

        /// <summary>
        /// Gets the robot commands.
        /// </summary>
        /// <value>The robot commands.</value>
        public RobotCommands RobotCommands { get; private set; }

        /// <summary>
        /// Gets or sets the robot error message.
        /// </summary>
        /// <value>The robot error message.</value>
        public string RobotErrorMessage
        {
            get
            {
                return _RobotErrorMessage;
            }
            set
            {
                if (!(_RobotErrorMessage == value))
                {
                    _RobotErrorMessage = value;
                    EventAggregator?.GetEvent<RobotErrorEvent>().Publish(new RobotErrorEventArgs(value));
                }
                
            }
        }

        /// <summary>
        /// Gets the x position.
        /// </summary>
        /// <value>The x position.</value>
        public int XPosition
        {
            get
            {
                return _IMSControllerX.Position;
            }
        }

        /// <summary>
        /// Gets the y position.
        /// </summary>
        /// <value>The y position.</value>
        public int YPosition
        {
            get
            {
                return _IMSControllerY.Position;
            }
        }

        /// <summary>
        /// Gets the z position.
        /// </summary>
        /// <value>The z position.</value>
        public int ZPosition
        {
            get
            {
                return _IMSControllerY.I5;
            }
        }

        /// <summary>
        /// Sends exM1 to both axes.
        /// </summary>
        internal void SendExM1()
        {
            _IMSControllerX.SendExM1();
            _IMSControllerY.SendExM1();
        }

        /// <summary>
        /// Writes the x axis command.
        /// </summary>
        /// <param name="iMSCommands">The i MS commands.</param>
        /// <param name="p">The p.</param>
        internal void XWriteCommand(IMSCommands iMSCommands, string p)
        {
            _IMSControllerX.WriteCommand(iMSCommands, p);
        }

        /// <summary>
        /// Writes the y axis command.
        /// </summary>
        /// <param name="iMSCommands">The i MS commands.</param>
        /// <param name="p">The p.</param>
        internal void YWriteCommand(IMSCommands iMSCommands, string p)
        {
            _IMSControllerY.WriteCommand(iMSCommands, p);
        }
        
        /// <summary>
        /// Communicates the I ms.
        /// Note EXM1 has to be emitted by the y axiss.
        /// </summary>
        protected virtual void CommunicateIMS()
        {
            _Mastercount++;
            
            if (!IsZMoving & _Mastercount < 5)
            {
                
            }
            else if (!IsZMoving & _Mastercount >= 5)
            {
                _Mastercount = 0;
                _IMSControllerX.Communicate();
                _IMSControllerY.Communicate();
            }
            else if (IsZMoving & _Mastercount == 0)
            {

            }
            else if (IsZMoving & _Mastercount == 1)
            {
                _IMSControllerY.SendExM1();
            }
            else if (IsZMoving & _Mastercount == 2)
            {

            }
            else if (IsZMoving & _Mastercount == 3)
            {
                _IMSControllerY.SendExM1();
            }
            else if (IsZMoving & _Mastercount == 4)
            {

            }
            else if (IsZMoving & _Mastercount == 5)
            {
                _IMSControllerY.SendExM1();
            }
            else if (IsZMoving & _Mastercount == 6)
            {

            }
            else if (IsZMoving & _Mastercount == 7)
            {
                _IMSControllerY.SendExM1();
            }
            else if (IsZMoving & _Mastercount == 8)
            {
               
            }
            else if (IsZMoving & _Mastercount == 9)
            {
                _Mastercount = 0;
            }
            else if (_Mastercount >= 5)
            {
                _Mastercount = 0;
            }
            
        }

        /// <summary>
        /// Sets the configuration.
        /// </summary>
        /// <param name="config">The configuration.</param>
        protected void SetConfiguration(IConfiguration config)
        {
            Configuration = config;

            UpdateTrayPositions(config);
            SetIsGC6890or7890(Configuration.IsGC6890or7890);
            RobotCommands.SetXAxisRunCurrent(Configuration.RunCurrentX);
            RobotCommands.SetYAxisRunCurrent(Configuration.RunCurrentY);
        }

        /// <summary>
        /// Starts this controller.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            StartIMS();
        }

        /// <summary>
        /// Starts the ims.
        /// </summary>
        protected void StartIMS()
        {
            _AutoEvent = new AutoResetEvent(false);
            _Tmr = new Timer(MainRunTime, _AutoEvent, 0, 100);
        }

        /// <summary>
        /// Stops this controller.
        /// </summary>
        protected void Stop()
        {
            if (_Tmr != null)
                _Tmr.Change(-1, -1);
        }

        private void IMSControllerX_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(!(EventAggregator is null))
            { 
                if (e.PropertyName == "Position")
                {
                    EventAggregator.GetEvent<XPositionChangedEvent>().Publish(new PositionChangedEventArgs(XPosition,"XPosition"));
                }
                else if (e.PropertyName == "I2")
                {
                    EventAggregator.GetEvent<IsGripperDetectedEvent>().Publish(new IsDetectedEventArgs(IsGripperEnabled,"IsGripperEnabled"));
                }
                else if (e.PropertyName == "IsMoving")
                {
                    EventAggregator.GetEvent<IsXMovingEvent>().Publish(new IsMovingEventArgs(IsXMoving,"IsXMoving"));
                }
            }
        }

        private void IMSControllerY_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(!(EventAggregator is null))
            {
                if (e.PropertyName == "Position")
                {
                    EventAggregator.GetEvent<YPositionChangedEvent>().Publish(new PositionChangedEventArgs(YPosition, "YPosition"));
                }
                else if (e.PropertyName == "I2")
                {
                    EventAggregator.GetEvent<IsUpDetectedEvent>().Publish(new IsDetectedEventArgs(IsGripperRaised, "IsGripperRaised"));
                }
                else if (e.PropertyName == "I11")
                {
                    EventAggregator.GetEvent<IsSampleDetectedEvent>().Publish(new IsDetectedEventArgs(IsSampleDetected, "IsSampleDetected"));
                }
                else if (e.PropertyName == "IsMoving")
                {
                    EventAggregator.GetEvent<IsYMovingEvent>().Publish(new IsMovingEventArgs(IsYMoving, "IsYMoving"));
                }
                else if (e.PropertyName == "I5")
                {
                    EventAggregator.GetEvent<ZPositionChangedEvent>().Publish(new PositionChangedEventArgs(ZPosition, "ZPosition"));
                }

            }
        }
        
       /// <summary>
       /// Refreshes  Axis data.
       /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            if(!(EventAggregator is null))
            { 
                EventAggregator.GetEvent<XPositionChangedEvent>().Publish(new PositionChangedEventArgs(XPosition, "XPosition"));
                EventAggregator.GetEvent<IsGripperDetectedEvent>().Publish(new IsDetectedEventArgs(IsGripperEnabled, "IsGripperEnabled"));
                EventAggregator.GetEvent<IsXMovingEvent>().Publish(new IsMovingEventArgs(IsXMoving, "IsXMoving"));
                EventAggregator.GetEvent<YPositionChangedEvent>().Publish(new PositionChangedEventArgs(YPosition, "YPosition"));
                EventAggregator.GetEvent<IsUpDetectedEvent>().Publish(new IsDetectedEventArgs(IsGripperRaised, "IsGripperRaised"));
                EventAggregator.GetEvent<IsSampleDetectedEvent>().Publish(new IsDetectedEventArgs(IsSampleDetected, "IsSampleDetected"));
                EventAggregator.GetEvent<IsYMovingEvent>().Publish(new IsMovingEventArgs(IsYMoving, "IsYMoving"));
                EventAggregator.GetEvent<ZPositionChangedEvent>().Publish(new PositionChangedEventArgs(ZPosition, "ZPosition"));
            }
        }

        private void MainRunTime(object state)
        {
            AutoResetEvent autoEvent = (AutoResetEvent)state;

            lock (_WorkingLock)
            {
                if (_Working)
                {
                    Debug.WriteLine("Recursion IMS");
                    return;
                }

                _Working = true;
            }
            
            CommunicateIMS();

            _Working = false;
        }
        
        /// <summary>
        /// Updates the tray positions.
        /// </summary>
        /// <param name="config">The configuration.</param>
        protected void UpdateTrayPositions(IConfiguration config)
        {
            Positions.SetTrayA(config.TrayA);
            Positions.SetTrayB(config.TrayB);
            Positions.SetIsFixedCEnabled(config.IsFixedCEnabled);
            Positions.SetIsFixedDEnabled(config.IsFixedDEnabled);

            Positions.SetOvenPositions(!(config.OvenType == Enums.OvenTypes.Disabled)); 
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    if (_IMSControllerX != null)
                      _IMSControllerX.PropertyChanged -= IMSControllerX_PropertyChanged;
                    if (_IMSControllerY != null)
                       _IMSControllerY.PropertyChanged -= IMSControllerY_PropertyChanged;
            
                    Stop();
                    if (_Tmr != null)
                        _Tmr.Dispose();
                    if (_AutoEvent != null)
                        _AutoEvent.Dispose();
                }

                _Disposed = true;
            }

            // Call base class implementation.
            base.Dispose(disposing);
        }
    }
}
