/*
 * Classifies a voltage as an eight-port position and steps through positions in half or full
 * increments. It uses one ordered list of sixteen positions and a voltage table built from that
 * list. Each list entry, half positions included, gets a voltage 0.3125 lower than the one before,
 * from 4.9375 for Zero down to 0.25 for Eight. The forward steppers wrap from the end of the list
 * back to Zero.
 */
using Belrador.IMS.Enums;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Belrador.IMS.Valves.EightPortValve
{
    public static class EightPortValvePositionsHelper
    {
        #region fields

        /// <summary>
        /// Static initializers run in textual order, so this list must stay above the voltage
        /// table, whose builder iterates it. Swapping the two would hand that builder a null list.
        /// </summary>
        private static IList<EightPortValvePositions> _OrderedPositions = GetOrderedPositionList();
        private static ReadOnlyDictionary<EightPortValvePositions, double> _TargetVoltageByPosition = GetTargetVoltageByPosition();
        private const double FIRST_POSITION_VOLTAGE = 4.9375;
        private const double POSITION_OFFSET = 0.3125;
        private const double VOLTAGE_WINDOW = 0.07;

        #endregion fields

        #region methods

        public static EightPortValvePositions GetCurrentPosition(double voltage)
        {
            // Any reading at or below 0.07 V, negative readings included, counts as Zero, in
            // addition to Zero's own window near 4.9375.
            if (voltage <= VOLTAGE_WINDOW)
                return EightPortValvePositions.Zero;

            // Targets are 0.3125 apart and each window reaches 0.07 on either side, so at most one
            // entry matches and dictionary order does not matter. For 4.60, One at 4.625 is 0.025
            // away and matches. For 4.50, One is 0.125 away and OneDotFive is 0.1875 away, so the
            // result is Unknown.
            if (_TargetVoltageByPosition.Any(x => (System.Math.Abs(x.Value - voltage) < VOLTAGE_WINDOW)))
                return _TargetVoltageByPosition.FirstOrDefault(x => (System.Math.Abs(x.Value - voltage) < VOLTAGE_WINDOW)).Key;
            else
                return EightPortValvePositions.Unknown;
        }

        public static EightPortValvePositions GetHalfPositionBack(EightPortValvePositions currentPosition)
        {
            EightPortValvePositions positionBack = EightPortValvePositions.Zero;

            if (currentPosition.Equals(EightPortValvePositions.Zero))
            {
                positionBack = EightPortValvePositions.Zero;
            }
            else
            {
                // The entry one index lower is the previous half step, e.g. Three goes back to
                // TwoDotFive.
                var currentIndex = _OrderedPositions.IndexOf(currentPosition);
                positionBack = _OrderedPositions[currentIndex - 1];
            }

            return positionBack;
        }

        public static EightPortValvePositions GetNextHalfPositionForward(EightPortValvePositions currentPosition)
        {
            EightPortValvePositions nextPosition = EightPortValvePositions.Zero;

            // Eight is the last entry, so it wraps to Zero instead of indexing past the end.
            if (currentPosition.Equals(EightPortValvePositions.Eight))
            {
                nextPosition = EightPortValvePositions.Zero;
            }
            else if (!_OrderedPositions.Contains(currentPosition))
            {
                // Unknown is not in the list and stays Unknown.
                nextPosition = EightPortValvePositions.Unknown;
            }
            else
            {
                var currentIndex = _OrderedPositions.IndexOf(currentPosition);
                nextPosition = _OrderedPositions[currentIndex + 1];
            }

            return nextPosition;
        }

        public static double GetTargetVoltage(this EightPortValvePositions position)
        {
            double targetVoltage;

            if (_TargetVoltageByPosition.TryGetValue(position, out targetVoltage))
            {
                return targetVoltage;
            }

            // Unknown has no table entry and yields 0.
            return 0;
        }

        public static EightPortValvePositions NextFullPositionForward(EightPortValvePositions currentPosition)
        {
            EightPortValvePositions nextPosition = EightPortValvePositions.Zero;

            // Both final entries wrap, since two indexes past SevenDotFive would run off the list.
            if (currentPosition.Equals(EightPortValvePositions.Eight) ||
                currentPosition.Equals(EightPortValvePositions.SevenDotFive))
            {
                nextPosition = EightPortValvePositions.Zero;
            }
            else if (currentPosition.Equals(EightPortValvePositions.Zero))
            {
                // Zero needs its own case because the entry two places after it is OneDotFive, not
                // One.
                nextPosition = EightPortValvePositions.One;
            }
            else if (!_OrderedPositions.Contains(currentPosition))
            {
                nextPosition = EightPortValvePositions.Unknown;
            }
            else
            {
                var currentIndex = _OrderedPositions.IndexOf(currentPosition);
                // Moving two entries on keeps the same half-or-whole kind, e.g. Two becomes Three
                // and TwoDotFive becomes ThreeDotFive.
                nextPosition = _OrderedPositions[currentIndex + 2];
            }

            return nextPosition;
        }

        private static double CalculateTargetVoltage(int position)
        {
            // The position is one-based: 1 gives 4.9375, and 16 gives 4.9375 - 0.3125 * 15 = 0.25.
            return FIRST_POSITION_VOLTAGE - (POSITION_OFFSET * (position - 1));
        }

        private static IList<EightPortValvePositions> GetOrderedPositionList()
        {
            return new List<EightPortValvePositions>
            {
                EightPortValvePositions.Zero,
                EightPortValvePositions.One,
                EightPortValvePositions.OneDotFive,
                EightPortValvePositions.Two,
                EightPortValvePositions.TwoDotFive,
                EightPortValvePositions.Three,
                EightPortValvePositions.ThreeDotFive,
                EightPortValvePositions.Four,
                EightPortValvePositions.FourDotFive,
                EightPortValvePositions.Five,
                EightPortValvePositions.FiveDotFive,
                EightPortValvePositions.Six,
                EightPortValvePositions.SixDotFive,
                EightPortValvePositions.Seven,
                EightPortValvePositions.SevenDotFive,
                EightPortValvePositions.Eight
            }.AsReadOnly();
        }

        private static ReadOnlyDictionary<EightPortValvePositions, double> GetTargetVoltageByPosition()
        {
            var targetVoltageByPosition = new Dictionary<EightPortValvePositions, double>();

            int fullCount = 0;

            foreach (var value in _OrderedPositions)
            {
                if (value.Equals(EightPortValvePositions.Unknown))
                {
                    continue;
                }

                // The counter rises for every kept entry, so OneDotFive, the third entry, gets
                // 4.3125.
                fullCount++;

                targetVoltageByPosition.Add(value, CalculateTargetVoltage(fullCount));
            }

            return new ReadOnlyDictionary<EightPortValvePositions, double>(targetVoltageByPosition);
        }

        #endregion methods
    }
}
