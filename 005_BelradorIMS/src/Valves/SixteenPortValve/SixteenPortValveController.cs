/*
 * Gives the sixteen-port valve the same ValveControllerBase hooks as the eight-port controller.
 * Each voltage is classified through SixteenPortValvePositionsHelper, and the result is converted
 * with SixteenPortValvePositionsConverter. Target voltages go the other way, from a common
 * position to a sixteen-port position and then to that position's voltage.
 */
using Belrador.IMS.Enums;

using Belrador.IMS.Valves.Base;

using System;

namespace Belrador.IMS.Valves.SixteenPortValve
{
    public sealed class SixteenPortValveController : ValveControllerBase<SixteenPortValveParametersModel>
    {
        public SixteenPortValveController(SixteenPortValveParametersModel valveParameters) : base(valveParameters) { }

        #region methods

        public override CommonValvePosition GetCommonValvePosition(double currentVoltage)
        {
            return GetCurrentSixteenPortPosition(currentVoltage).ConvertToCommonValvePosition();
        }

        public override string GetCurrentPosition(double currentVoltage)
        {
            return GetCurrentSixteenPortPosition(currentVoltage).ConvertToString();
        }

        public override double GetTargetVoltage(CommonValvePosition position)
        {
            var sixteenPortPosition = position.ConvertToSixteenPortPosition();
            return sixteenPortPosition.GetTargetVoltage();
        }

        protected override int GetCurrentPositionAsInt(double currentVoltage)
        {
            var sixteenPortPosition = GetCurrentSixteenPortPosition(currentVoltage);
            // This conversion parses the position's text, so an Unknown reading returns 0, the
            // same as Zero.
            return sixteenPortPosition.ConvertToInt32();
        }

        protected override Int64 GetStepsToMove(double targetVoltage, double currentVoltage)
        {
            // Convert.ToInt64 rounds to the nearest whole step, with exact halves going to the
            // even value.
            return Convert.ToInt64(StepsPerVolt * GetVoltageDifference(currentVoltage, targetVoltage));
        }

        private SixteenPortValvePositions GetCurrentSixteenPortPosition(double currentVoltage)
        {
            return SixteenPortValvePositionsHelper.GetCurrentPosition(currentVoltage);
        }

        #endregion methods
    }
}
