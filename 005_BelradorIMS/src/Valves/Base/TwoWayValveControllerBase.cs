/*
 * Controls a valve with three positions (upper, off and lower) by reading its measured voltage and
 * sending relative move (MR) commands until the voltage lands in the requested band. GetPosition
 * and GetPositionName classify a voltage against six threshold properties, and the Target*
 * properties give the voltage each position is driven toward. SetPosition works by being called
 * repeatedly: it sends a move, then IsCycling makes the following calls wait until Cycles reaches
 * MaxCyclesCount before measuring again, and it gives up as errored once AttemptCount passes
 * MaxAttemptsCount. The overrides of the base hooks map these positions onto CommonValvePosition,
 * so the inherited SetPosition can drive the same valve without this class's backlash and
 * tolerance handling.
 */
using Belrador.IMS.Enums;
using Belrador.IMS.Valves.TwoWayValves;
using System;

namespace Belrador.IMS.Valves.Base
{
    public abstract class TwoWayValveControllerBase : ValveControllerBase<TwoWayValveParametersModel>
    {
        private double _LowerFlowVoltage;
        private double _LowerOffVoltage;
        private double _LowerStallVoltage;
        private double _TargetLower;
        private double _TargetUpper;
        private double _TargetOff;
        private double _UpperFlowVoltage;
        private double _UpperOffVoltage;
        private double _UpperStallVoltage;

        public TwoWayValveControllerBase(TwoWayValveParametersModel valveParametersModel)
            : base(valveParametersModel)
        {
        }

        /// <summary>
        /// Read through the typed ValveParameters of ValveControllerBase&lt;T&gt;.
        /// </summary>
        public string Name
        {
            get
            {
                return ValveParameters.Name;
            }
        }

        /// <summary>
        /// Tries to set the valve to the given position. 
        /// If the setting of valve position fails - It will attempt x times before declaring the valve errored.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns></returns>
        public bool SetPosition(TwoWayValvePositions position, double voltage)
        {
            // Example with MaxAttemptsCount 4 and MaxCyclesCount 10: each failed attempt sets
            // Cycles to 1, the next nine calls only count Cycles up to 10, and the call after that
            // tries again. After the fifth failed attempt AttemptCount is 5 > 4, so the very next
            // call flags the valve errored without waiting out the cycles, and it resets the
            // counters so a later call starts over.
            if (AttemptCount > ValveParameters.MaxAttemptsCount)
            {
                ValveStatusMessage = string.Format("Error On {0} Valve. LV:{1}", ValveParameters.Name, voltage);
                IsValveErrored = true;
                ResetValveCounters();
                return false;
            }
            else if (IsCycling)
            {
                // While waiting, no command is sent and the voltage argument is ignored.
                ValveStatusMessage = CyclingMessage;
                Cycles += 1;
                return false;
            }
            else
            {
                if (SetValvePosition(position, voltage))
                {
                    // ResetValveCounters clears IsValveMoveFinished, so it must be set true
                    // afterwards, not before. This path does not clear IsValveErrored;
                    // ResetIsValveErrored does.
                    ResetValveCounters();
                    IsValveMoveFinished = true;
                    return true;
                }
                else
                {
                    // Setting Cycles to 1 starts the wait that IsCycling checks on the following
                    // calls.
                    Cycles = 1;
                    AttemptCount += 1;
                    return false;
                }
            }
        }

        /// <summary>
        /// Adds the valve name to the base message; SetPosition shows it while waiting.
        /// </summary>
        public override string CyclingMessage
        {
            get
            {
                return string.Format("{0} Valve. Cycle: {1} Attempt: {2}", Name, Cycles, AttemptCount);
            }
        }

        /// <summary>
        /// Returns true only when no move is needed; whenever it sends MR it returns false, so
        /// SetPosition waits and measures again. Steps use a fixed 145000 steps per volt (1450000 /
        /// 10) and are positive when the current voltage is above the target.
        /// </summary>
        private bool SetValvePosition(TwoWayValvePositions position, double voltage)
        {
            double currentVoltage = voltage;
            double targetVoltage = 0;
            double moveSteps = 0;

            TwoWayValvePositions currentPositionName = GetPosition(voltage);

            switch (position)
            {
                case TwoWayValvePositions.UpperVoltage:
                    targetVoltage = TargetUpper;
                    break;
                case TwoWayValvePositions.LowerVoltage:
                    targetVoltage = TargetLower;
                    break;
                case TwoWayValvePositions.Off:
                    targetVoltage = TargetOff;
                    break;
            }

            // the target and current positions are not the same
            if (currentPositionName != position)
            {
                // A voltage outside the requested band but within 0.07 V of its target counts as
                // reached.
                if (Math.Abs(targetVoltage - currentVoltage) <= 0.07)
                    return true;

                // Example: current 3.0 V and target 1.0 V give 145000 × 2.0 = 290000 steps;
                // Convert.ToInt64 rounds halves to even.
                moveSteps = Convert.ToInt64(1450000.0 / 10.0 * (currentVoltage - targetVoltage));
                // When the direction reverses from the last move, 18000 extra steps are added in
                // the new direction, so with MoveDirection -1 the 290000 above becomes 308000.
                // MoveDirection starts at 0, so the first move gets no extra steps.
                if (moveSteps < 0 & MoveDirection == 1)
                    moveSteps -= 18000.0;
                if (moveSteps > 0 & MoveDirection == -1)
                    moveSteps += 18000.0;
                // MoveDirection keeps the sign of this move for the next reversal check; zero
                // steps leave it unchanged.
                if (moveSteps < 0)
                    MoveDirection = -1;
                if (moveSteps > 0)
                    MoveDirection = 1;
                WriteCommand(IMSCommands.MR, Convert.ToString(moveSteps));
                return false;
            }
            else
            {
                // Inside the right band the valve is nudged only toward its target: lower only
                // when the voltage is at least 0.04 V above TargetLower, upper only when it is at
                // least 0.04 V below TargetUpper, and off in either direction when 0.08 V or more
                // away. These nudges add no backlash steps and do not update MoveDirection.
                if (position == TwoWayValvePositions.LowerVoltage & targetVoltage < currentVoltage & Math.Abs(targetVoltage - currentVoltage) >= 0.04)
                {
                    moveSteps = Convert.ToInt64(1450000.0 / 10.0 * (currentVoltage - targetVoltage));
                    WriteCommand(IMSCommands.MR, Convert.ToString(moveSteps));
                    return false;
                }

                if (position == TwoWayValvePositions.UpperVoltage & targetVoltage > currentVoltage & Math.Abs(targetVoltage - currentVoltage) >= 0.04)
                {
                    moveSteps = Convert.ToInt64(1450000.0 / 10.0 * (currentVoltage - targetVoltage));
                    WriteCommand(IMSCommands.MR, Convert.ToString(moveSteps));
                    return false;
                }
                if (position == TwoWayValvePositions.Off & targetVoltage > currentVoltage & Math.Abs(targetVoltage - currentVoltage) >= 0.08)
                {
                    moveSteps = Convert.ToInt64(1450000.0 / 10.0 * (currentVoltage - targetVoltage));
                    WriteCommand(IMSCommands.MR, Convert.ToString(moveSteps));
                    return false;
                }

                if (position == TwoWayValvePositions.Off & targetVoltage < currentVoltage & Math.Abs(targetVoltage - currentVoltage) >= 0.08)
                {
                    moveSteps = Convert.ToInt64(1450000.0 / 10.0 * (currentVoltage - targetVoltage));
                    WriteCommand(IMSCommands.MR, Convert.ToString(moveSteps));
                    return false;
                }

            }
            // Otherwise the valve counts as in position; for example, lower at 0.1 V below
            // TargetLower is accepted.
            return true;
        }
        public bool IsPosition(TwoWayValvePositions position, double voltage)
        {
            return position == GetPosition(voltage);
        }

        /// <summary>
        /// Checks run in order and the first match wins: the upper band [UpperFlow, UpperStall],
        /// the off band [LowerOff, UpperOff], the lower band [LowerStall, LowerFlow], then anything
        /// at or below LowerStall as lower and at or above UpperStall as upper. Voltages in the
        /// gaps are Unknown, such as 2.7 V with an upper band of 3.2–3.8 and an off band of
        /// 1.8–2.2. With every threshold at 0, zero and positive voltages read as upper and
        /// negative ones as lower.
        /// </summary>
        public TwoWayValvePositions GetPosition(double voltage)
        {
            double currentVoltage = voltage;
            if (currentVoltage <= UpperStallVoltage & currentVoltage >= UpperFlowVoltage)
            {
                return TwoWayValvePositions.UpperVoltage;
            }
            else if (currentVoltage <= UpperOffVoltage & currentVoltage >= LowerOffVoltage)
            {
                return TwoWayValvePositions.Off;
            }
            else if (currentVoltage <= LowerFlowVoltage & currentVoltage >= LowerStallVoltage)
            {
                return TwoWayValvePositions.LowerVoltage;
            }
            else if (currentVoltage <= LowerStallVoltage)
            {
                return TwoWayValvePositions.LowerVoltage;
            }
            else if (currentVoltage >= UpperStallVoltage)
            {
                return TwoWayValvePositions.UpperVoltage;
            }
            else
            {
                return TwoWayValvePositions.Unknown;
            }
        }

        /// <summary>
        /// Repeats the comparisons of GetPosition and must change together with it; it returns the
        /// configured names instead of enum values.
        /// </summary>
        public string GetPositionName(double voltage)
        {
            double currentVoltage = voltage;
            if (currentVoltage <= UpperStallVoltage & currentVoltage >= UpperFlowVoltage)
            {
                return ValveParameters.UpperVoltageName;
            }
            else if (currentVoltage <= UpperOffVoltage & currentVoltage >= LowerOffVoltage)
            {
                return "Off";
            }
            else if (currentVoltage <= LowerFlowVoltage & currentVoltage >= LowerStallVoltage)
            {
                return ValveParameters.LowerVoltageName;
            }
            else if (currentVoltage <= LowerStallVoltage)
            {
                return ValveParameters.LowerVoltageName;
            }
            else if (currentVoltage >= UpperStallVoltage)
            {
                return ValveParameters.UpperVoltageName;
            }
            else
            {
                return "Unknown";
            }
        }

        public override string GetCurrentPosition(double currentVoltage)
        {
            return GetPositionName(currentVoltage);
        }

        /// <summary>
        /// These mappings let the inherited SetPosition(CommonValvePosition, double) and its
        /// SetValvePosition drive this valve: One is upper, OneDotFive is off and Two is lower.
        /// </summary>
        public override CommonValvePosition GetCommonValvePosition(double currentVoltage)
        {
            switch (GetPosition(currentVoltage))
            {
                case TwoWayValvePositions.UpperVoltage:
                    return CommonValvePosition.One;
                case TwoWayValvePositions.Off:
                    return CommonValvePosition.OneDotFive;
                case TwoWayValvePositions.LowerVoltage:
                    return CommonValvePosition.Two;
                default:
                    return CommonValvePosition.Unknown;
            }
        }

        /// <summary>
        /// Unknown and any other position give 0 V.
        /// </summary>
        public override double GetTargetVoltage(CommonValvePosition position)
        {
            switch (position)
            {
                case CommonValvePosition.One:
                    return TargetUpper;
                case CommonValvePosition.OneDotFive:
                    return TargetOff;
                case CommonValvePosition.Two:
                    return TargetLower;
                default:
                    return 0;
            }
        }

        protected override int GetCurrentPositionAsInt(double currentVoltage)
        {
            return (int)GetPosition(currentVoltage);
        }

        /// <summary>
        /// Uses the same 145000 steps-per-volt formula as SetValvePosition, but without the
        /// backlash steps or tolerances; the inherited SetValvePosition calls it.
        /// </summary>
        protected override long GetStepsToMove(double targetVoltage, double currentVoltage)
        {
            return Convert.ToInt64(1450000.0 / 10.0 * (currentVoltage - targetVoltage));
        }

        /// <summary>
        /// Nothing in this class assigns the thresholds or targets, so they stay 0 until set from
        /// outside; SetProperty raises PropertyChanged when one changes.
        /// </summary>
        public double LowerFlowVoltage
        {
            get { return _LowerFlowVoltage; }
            set { SetProperty(ref _LowerFlowVoltage, value); }
        }
        public double LowerOffVoltage
        {
            get { return _LowerOffVoltage; }
            set { SetProperty(ref _LowerOffVoltage, value); }
        }
        public double LowerStallVoltage
        {
            get { return _LowerStallVoltage; }
            set { SetProperty(ref _LowerStallVoltage, value); }
        }
        public double TargetLower
        {
            get { return _TargetLower; }
            set { SetProperty(ref _TargetLower, value); }
        }
        public double TargetUpper
        {
            get { return _TargetUpper; }
            set { SetProperty(ref _TargetUpper, value); }
        }
        public double TargetOff
        {
            get { return _TargetOff; }
            set { SetProperty(ref _TargetOff, value); }
        }
        public double UpperFlowVoltage
        {
            get { return _UpperFlowVoltage; }
            set { SetProperty(ref _UpperFlowVoltage, value); }
        }
        public double UpperOffVoltage
        {
            get { return _UpperOffVoltage; }
            set { SetProperty(ref _UpperOffVoltage, value); }
        }
        public double UpperStallVoltage
        {
            get { return _UpperStallVoltage; }
            set { SetProperty(ref _UpperStallVoltage, value); }
        }
    }
}
