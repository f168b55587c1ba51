using Belrador.IMS.Enums;
using Belrador.IMS.Valves.ValveParametersBase;
using Prism.Mvvm;
using System;
using System.ComponentModel;
using System.Threading;

namespace Belrador.IMS.Valves.Base
{
    public interface IValveController
    {
        /// <summary>
        /// Gets a value indicating whether [valve is error]. If equal to true, the setting coil to opening position has failed
        /// </summary>
        /// <value>
        ///   <c>true</c> if valve is error; otherwise, <c>false</c>.
        /// </value>
        bool IsValveErrored { get; }

        /// <summary>
        /// Gets a value indicating whether this component is communicating.
        /// </summary>
        /// <value>
        ///   <c>true</c> if communicating; otherwise, <c>false</c>.
        /// </value>
        bool IsCommunicating { get; }

        /// <summary>
        /// Gets a value indicating whether [valve move finished].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [valve move finished]; otherwise, <c>false</c>.
        /// </value>
        bool IsValveMoveFinished { get; }

        /// <summary>
        /// Communicates this instance.
        /// </summary>
        void Communicate();

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Increments the cycle.
        /// </summary>
        void IncrementCycle();

        /// <summary>
        /// Gets a value indicating whether this instance is cycling.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is cycling; otherwise, <c>false</c>.
        /// </value>
        bool IsCycling { get; }

        /// <summary>
        /// Gets the comport.
        /// </summary>
        /// <value>
        /// The comport.
        /// </value>
        byte Comport { get; }

        /// <summary>
        /// Gets the voltage cap.
        /// </summary>
        /// <value>
        /// The voltage cap.
        /// </value>
        double VoltageCap { get; }

        /// <summary>
        /// Gets the steps per full rotation.
        /// </summary>
        /// <value>
        /// The steps per full rotation.
        /// </value>
        int StepsPerFullRotation { get; }

        /// <summary>
        /// Gets the valve status message.
        /// </summary>
        /// <value>
        /// The valve status message.
        /// </value>
        string ValveStatusMessage { get; }

        /// <summary>
        /// Resets the 'Is Valve Errored'.
        /// </summary>
        void ResetIsValveErrored();

        /// <summary>
        /// Resets the valve counters.
        /// </summary>
        void ResetValveCounters();

        /// <summary>
        /// Tries to set the valve to the target position. 
        /// If the setting of valve position fails - It will attempt x times before declaring the valve errored.
        /// </summary>
        /// <param name="targetPosition">The target position.</param>
        /// <param name="currentVoltage">The current voltage.</param>
        /// <returns></returns>
        bool SetPosition(CommonValvePosition targetPosition, double currentVoltage);

        /// <summary>
        /// Gets the common valve position.
        /// </summary>
        /// <param name="currentVoltage">The current voltage.</param>
        /// <returns><see cref="CommonValvePosition"/></returns>
        CommonValvePosition GetCommonValvePosition(double currentVoltage);

        double GetTargetVoltage(CommonValvePosition position);

        string GetCurrentPosition(double currentVoltage);

        /// <summary>
        /// Moves the valve X steps.
        /// </summary>
        /// <param name="steps">The steps.</param>
        void MoveValveXSteps(int steps);
    }

    public abstract class ValveControllerBase : BindableBase, IValveController
    {
        #region const
        protected const string NOT_COMMUNICATING_ERROR_MESSAGE = "Error - Not Communicating";
        #endregion

        #region fields
        private byte _AttemptCount;
        private byte _Cycles;
        private bool _IsErrored;
        private int _MoveDirection;
        private bool _MoveValveFinished;
        private string _StatusMessage;
        private ValveParametersModelBase _ValveParameters;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="ValveControllerBase"/> class.
        /// </summary>
        /// <param name="valveParameters">The valve parameters.</param>
        public ValveControllerBase(ValveParametersModelBase valveParameters)
        {
            ValidateValveParameters(valveParameters);
            _ValveParameters = valveParameters;
            StepsPerVolt = Convert.ToInt32(valveParameters.StepsPerFullRotation / valveParameters.VoltageCap);
            IsValveMoveFinished = true;
            if (_ValveParameters.IMSController != null)
            {
                SetMessageIfNotCommunicating();
                _ValveParameters.IMSController.PropertyChanged += IMSController_PropertyChanged;
            }
        }

        private void ValidateValveParameters(ValveParametersModelBase valveParameters)
        {
            if (valveParameters == null)
                return;

            if (valveParameters.MaxAttemptsCount <= 0)
                valveParameters.MaxAttemptsCount = 4;

            if (valveParameters.MaxCyclesCount <= 0)
                valveParameters.MaxCyclesCount = 10;

            if (valveParameters.StepsPerFullRotation <= 0)
                valveParameters.StepsPerFullRotation = 1375000;

            if (valveParameters.VoltageCap <= 0)
                valveParameters.VoltageCap = 4;
        }
        #endregion

        #region properties
        public byte Comport
        {
            get { return _ValveParameters.IMSController != null ? _ValveParameters.IMSController.Comport : default(byte); }
        }
        
        public double VoltageCap
        {
            get { return _ValveParameters.VoltageCap; }
        }

        public int StepsPerFullRotation
        {
            get { return _ValveParameters.StepsPerFullRotation; }
        }
        protected double StepsPerVolt { get; private set; }
        public virtual bool IsCommunicating
        {
            get { return _ValveParameters.IMSController != null && _ValveParameters.IMSController.IsCommunicating; }
        }
        #endregion

        #region methods
        public void Communicate()
        {
            if (ValveParameters.IMSController != null)
                _ValveParameters.IMSController.Communicate();
        }
        public void Refresh()
        {
            if (ValveParameters.IMSController != null)
                ValveParameters.IMSController.Refresh();
        }
        #endregion

        public abstract CommonValvePosition GetCommonValvePosition(double currentVoltage);

        public abstract string GetCurrentPosition(double currentVoltage);

        public bool IsValveErrored
        {
            get { return _IsErrored; }
            protected set { SetProperty(ref _IsErrored, value); }
        }
        public bool IsValveMoveFinished
        {
            get { return _MoveValveFinished; }
            protected set { SetProperty(ref _MoveValveFinished, value); }
        }

        public string ValveStatusMessage
        {
            get { return _StatusMessage; }
            protected set { SetProperty(ref _StatusMessage, value); }
        }

        protected byte AttemptCount
        {
            get { return _AttemptCount; }
            set { _AttemptCount = value; }
        }

        protected byte Cycles
        {
            get { return _Cycles; }
            set { _Cycles = value; }
        }

        public void IncrementCycle()
        {
            Cycles += 1;
        }

        public virtual string CyclingMessage
        {
            get
            {
                return string.Format("Waiting on Valve. Cycle: {0} Attempt: {1}", Cycles, AttemptCount);
            }
        }

        public bool IsCycling
        {
            get { return (Cycles > 0 && Cycles < ValveParameters.MaxCyclesCount); }
        }

        protected int MoveDirection
        {
            get { return _MoveDirection; }
            set { _MoveDirection = value; }
        }

        protected ValveParametersModelBase ValveParameters
        {
            get { return _ValveParameters; }
        }

        public void MoveValveXSteps(int steps)
        {
            WriteCommand(IMSCommands.MR, Convert.ToString(steps));
        }

        public void ResetIsValveErrored()
        {
            IsValveErrored = false;
        }

        public void ResetValveCounters()
        {
            IsValveMoveFinished = false;
            _AttemptCount = 0;
            _Cycles = 0;
        }

        public virtual bool SetPosition(CommonValvePosition targetPosition, double currentVoltage)
        {
            if (AttemptCount > ValveParameters.MaxAttemptsCount)
            {
                ValveStatusMessage = string.Format("Max Attempts Exceeded. LV:{0}", currentVoltage);
                IsValveErrored = true;
                ResetValveCounters();
                return false;
            }
            else
            {
                IsValveErrored = false;
                if (IsCycling)
                {
                    ValveStatusMessage = string.Format("Waiting on Cycle: {0} Attempt: {1}", Cycles, AttemptCount);
                    Cycles += 1;
                    return false;
                }
                else if (SetValvePosition(targetPosition, currentVoltage))
                {
                    ResetValveCounters();
                    IsValveMoveFinished = true;
                    return true;
                }
                else
                {
                    // try again
                    AttemptCount += 1;
                    Cycles = 1; //SPECIAL CASE!!!
                    return false;
                }
            }

        }

        protected virtual double GetVoltageDifference(double currentVoltage, double targetVoltage)
        {
            if (targetVoltage > currentVoltage)
            {
                return (VoltageCap - targetVoltage) + currentVoltage;
            }
            else
            {
                return currentVoltage - targetVoltage;
            }
        }

        public abstract double GetTargetVoltage(CommonValvePosition position);

        protected abstract int GetCurrentPositionAsInt(double currentVoltage);

        protected virtual bool SetValvePosition(CommonValvePosition targetPosition, double currentVoltage)
        {
            if (GetCommonValvePosition(currentVoltage) == targetPosition)
            {
                ValveStatusMessage = "Success - Valve at target position";
                return true;
            }
            else
            {
                WriteCommand(IMSCommands.MR, GetStepsToMove(GetTargetVoltage(targetPosition), currentVoltage).ToString());
                return false;
            }
        }

        protected void WriteCommand(IMSCommands command, string value)
        {
            if (_ValveParameters.IMSController == null)
                return;
            _ValveParameters.IMSController.WriteCommand(command, value);
            Thread.Sleep(250);

        }
        protected void WriteCommand(IMSCommands command, IMSCommands value)
        {
            if (_ValveParameters.IMSController == null)
                return;
            _ValveParameters.IMSController.WriteCommand(command, value);
            Thread.Sleep(50);
        }

        protected abstract long GetStepsToMove(double targetVoltage, double currentVoltage);

        private void IMSController_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsCommunicating"))
            {
                SetMessageIfNotCommunicating();
                OnPropertyChanged(e.PropertyName);
            }
        }

        private void SetMessageIfNotCommunicating()
        {
            if (!IsCommunicating)
            {
                ValveStatusMessage = NOT_COMMUNICATING_ERROR_MESSAGE;
            }
            else if (!string.IsNullOrEmpty(ValveStatusMessage) && ValveStatusMessage.Equals(NOT_COMMUNICATING_ERROR_MESSAGE))
            {
                ValveStatusMessage = string.Empty;
            }
        }
    }

    public abstract class ValveControllerBase<T> : ValveControllerBase where T : ValveParametersModelBase
    {
        public ValveControllerBase(T valveParameters) : base(valveParameters)
        {
        }

        protected new T ValveParameters
        {
            get { return (T)base.ValveParameters; }
        }
    }
}
