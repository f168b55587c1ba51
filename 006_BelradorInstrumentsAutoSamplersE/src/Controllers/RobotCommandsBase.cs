namespace Belrador.Instruments.AutoSamplers.E7650.Controllers
{
    using Belrador.IMS.Enums;
    using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
    using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;

    /// <summary>
    /// Class RobotCommandsBase.
    /// </summary>
    public abstract class RobotCommandsBase
    {
        private E7650Controller _E7650Controller;
        private int _XSetpoint;
        private int _YSetpoint;

        /// <summary>
        /// Initializes a new instance of the <see cref="RobotCommandsBase"/> class.
        /// </summary>
        /// <param name="e7650Controller">The e7650 controller.</param>
        public RobotCommandsBase(E7650Controller e7650Controller)
        {
            _E7650Controller = e7650Controller;
        }


        /// <summary>
        /// Gets the z position.
        /// </summary>
        /// <value>The z position.</value>
        public int ZPosition
        {
            get
            {
                return _E7650Controller.ZPosition;
            }
        }


        /// <summary>
        /// Gets the x setpoint.
        /// </summary>
        /// <value>The x setpoint.</value>
        public int XSetpoint
        {
            get => _XSetpoint;
            protected set => _XSetpoint = value;
        }

        /// <summary>
        /// Gets the y setpoint.
        /// </summary>
        /// <value>The y setpoint.</value>
        public int YSetpoint
        {
            get => _YSetpoint;
            protected set => _YSetpoint = value;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Reviewed.")]
        public void SetXAxisRunCurrent(int value)
        
        {
            int _val = value;

            if (_val >= 100)
                _val = 100;
            else if (_val <= 0)
                _val = 0;

         XWriteCommand(IMSCommands.RC, _val.ToString());
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Reviewed.")]
        public void SetYAxisRunCurrent(int value)

        {
            int _val = value;

            if (_val >= 100)
                _val = 100;
            else if (_val <= 0)
                _val = 0;

          YWriteCommand(IMSCommands.RC, _val.ToString());
        }
        #region Protected properties and Intermediaries

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <value>The configuration.</value>
        protected IConfiguration Configuration
        {
            get
            {
                return _E7650Controller.Configuration;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in position C.
        /// </summary>
        /// <value><c>true</c> if this instance is c; otherwise, <c>false</c>.</value>
        protected bool IsC
        {
            get
            {
                return _E7650Controller.Locations.IsC;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is communicating.
        /// </summary>
        /// <value><c>true</c> if this instance is communicating; otherwise, <c>false</c>.</value>
        protected bool IsCommunicating
        {
            get
            {
                return _E7650Controller.IsCommunicating;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in position D.
        /// </summary>
        /// <value><c>true</c> if this instance is d; otherwise, <c>false</c>.</value>
        protected bool IsD
        {
            get
            {
                return _E7650Controller.Locations.IsD;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is gripper enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is gripper enabled; otherwise, <c>false</c>.</value>
        protected bool IsGripperEnabled
        {
            get
            {
                return _E7650Controller.IsGripperEnabled;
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
                return _E7650Controller.IsGripperRaised;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in position home.
        /// </summary>
        /// <value><c>true</c> if this instance is home; otherwise, <c>false</c>.</value>
        protected bool IsHome
        {
            get
            {
                return _E7650Controller.Locations.IsHome;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in position O1.
        /// </summary>
        /// <value><c>true</c> if this instance is o1; otherwise, <c>false</c>.</value>
        protected bool IsO1
        {
            get
            {
                return _E7650Controller.Locations.IsO1;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in position O2.
        /// </summary>
        /// <value><c>true</c> if this instance is o2; otherwise, <c>false</c>.</value>
        protected bool IsO2
        {
            get
            {
                return _E7650Controller.Locations.IsO2;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is tray A glass container.
        /// </summary>
        /// <value><c>true</c> if this instance is tray A glass container; otherwise, <c>false</c>.</value>
        protected bool IsTrayAGlassContainer
        {
            get
            {
                return _E7650Controller.Positions.IsTrayAGlassContainer;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is tray B glass container.
        /// </summary>
        /// <value><c>true</c> if this instance is tray B glass container; otherwise, <c>false</c>.</value>
        protected bool IsTrayBGlassContainer
        {
            get
            {
                return _E7650Controller.Positions.IsTrayBGlassContainer;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is oven installed.
        /// </summary>
        /// <value><c>true</c> if this instance is oven installed; otherwise, <c>false</c>.</value>
        protected bool IsOvenInstalled
        {
            get
            {
                if (Configuration.OvenType == Enums.OvenTypes.Standard)
                    return true;
                else if (Configuration.OvenType == Enums.OvenTypes.Mixing)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is sample Aspiration Probe detected.
        /// </summary>
        /// <value><c>true</c> if this instance is sample Aspiration Probe detected; otherwise, <c>false</c>.</value>
        public bool IsSampleDetected
        {
            get
            {
                return _E7650Controller.IsSampleDetected;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the x axis is moving.
        /// </summary>
        /// <value><c>true</c> if this instance is x moving; otherwise, <c>false</c>.</value>
        protected bool IsXMoving
        {
            get
            {
                return _E7650Controller.IsXMoving;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the y axis is moving.
        /// </summary>
        /// <value><c>true</c> if this instance is y moving; otherwise, <c>false</c>.</value>
        protected bool IsYMoving
        {
            get
            {
                return _E7650Controller.IsYMoving;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is zin motion.
        /// </summary>
        /// <value><c>true</c> if this instance is zin motion; otherwise, <c>false</c>.</value>
        protected bool IsZinMotion
        {
            get
            {
                return _E7650Controller.IsZMoving;
            }
            set
            {
                _E7650Controller.IsZMoving = value;
            }
        }


        /// <summary>
        /// Gets the positions.
        /// </summary>
        /// <value>The positions.</value>
        protected Positions Positions
        {
            get
            {
                return _E7650Controller.Positions;
            }
        }

        /// <summary>
        /// Gets or sets the robot error message.
        /// </summary>
        /// <value>The robot error message.</value>
        protected string RobotErrorMessage
        {
            get
            {
                return _E7650Controller.RobotErrorMessage;
            }
            set
            {
                _E7650Controller.RobotErrorMessage = value;
            }
        }

        /// <summary>
        /// Gets the x position.
        /// </summary>
        /// <value>The x position.</value>
        protected int XPosition
        {
            get
            {
                return _E7650Controller.XPosition;
            }
        }

        /// <summary>
        /// Gets the y position.
        /// </summary>
        /// <value>The y position.</value>
        protected int YPosition
        {
            get
            {
                return _E7650Controller.YPosition;
            }
        }
        #endregion

        #region Protected Functions that serve as intermediaries

        /// <summary>
        /// Determines whether the specified position name is position.
        /// </summary>
        /// <param name="positionName">Name of the position.</param>
        /// <returns><c>true</c> if the specified position name is position; otherwise, <c>false</c>.</returns>
        protected bool IsPosition(string positionName)
        {
            return _E7650Controller.Locations.IsPosition(positionName);
        }

        /// <summary>
        /// Sends ex m1 to both axes.
        /// </summary>
        protected void SendExM1()
        {
            _E7650Controller.SendExM1();
        }

        /// <summary>
        /// Sends the link active.
        /// </summary>
        protected void SendLinkActive()
        {
            _E7650Controller.SendLinkActive();
        }

        /// <summary>
        /// Writes q command to x axis.
        /// </summary>
        /// <param name="iMSCommands">The i MS commands.</param>
        /// <param name="value">The value.</param>
        protected void XWriteCommand(IMSCommands iMSCommands, string value)
        {
            _E7650Controller.XWriteCommand(iMSCommands, value);
        }

        /// <summary>
        /// Writes q command to y axis.
        /// </summary>
        /// <param name="iMSCommands">The i MS commands.</param>
        /// <param name="value">The value.</param>
        protected void YWriteCommand(IMSCommands iMSCommands, string value)
        {
            _E7650Controller.YWriteCommand(iMSCommands, value);
        #endregion
        }
    }
}
