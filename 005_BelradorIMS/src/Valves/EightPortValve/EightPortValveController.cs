/*
 * Translates between a measured valve voltage and an eight-port position. It fills the
 * ValveControllerBase hooks by delegating to EightPortValvePositionsHelper and the
 * EightPortValvePositionsConverter extension methods. Every voltage query goes first through
 * GetCurrentEightPortPosition, so all readings share the helper's window rules and fall back to
 * Unknown between windows. The step count scales the base class's voltage difference by
 * StepsPerVolt.
 */
using Belrador.IMS.Enums;

using Belrador.IMS.Valves.Base;

using System;

namespace Belrador.IMS.Valves.EightPortValve
{
    public class EightPortValveController : ValveControllerBase<EightPortValveParametersModel>
    {
        public EightPortValveController(EightPortValveParametersModel valveParameters) : base(valveParameters) { }

        #region methods

        public bool IsPosition(CommonValvePosition position, double voltage)
        {
            return position == GetCurrentEightPortPosition(voltage).ConvertToCommonValvePosition();
        }

        public bool IsPosition(EightPortValvePositions position, double voltage)
        {
            return position == GetCurrentEightPortPosition(voltage);
        }

        public override CommonValvePosition GetCommonValvePosition(double currentVoltage)
        {
            return GetCurrentEightPortPosition(currentVoltage).ConvertToCommonValvePosition();
        }

        public override string GetCurrentPosition(double currentVoltage)
        {
            return GetCurrentEightPortPosition(currentVoltage).ConvertToString();
        }

        public override double GetTargetVoltage(CommonValvePosition position)
        {
            var eightPortPosition = position.ConvertToEightPortPosition();
            // Positions missing from the helper's voltage table, such as Unknown, come back as 0
            // volts.
            return eightPortPosition.GetTargetVoltage();
        }

        protected override int GetCurrentPositionAsInt(double currentVoltage)
        {
            var eightPortPosition = GetCurrentEightPortPosition(currentVoltage);
            // Half positions come out as two-digit codes, e.g. ThreeDotFive as 35, and Unknown
            // comes out as -1.
            return eightPortPosition.ConvertToInt32();
        }

        protected override Int64 GetStepsToMove(double targetVoltage, double currentVoltage)
        {
            // Convert.ToInt64 rounds to the nearest whole step, with exact halves going to the
            // even value, e.g. 12.5 becomes 12.
            return Convert.ToInt64(StepsPerVolt * GetVoltageDifference(currentVoltage, targetVoltage));
        }

        public EightPortValvePositions GetCurrentEightPortPosition(double currentVoltage)
        {
            return EightPortValvePositionsHelper.GetCurrentPosition(currentVoltage);
        }

        #endregion methods
    }
}
