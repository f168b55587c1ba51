/*
 * Maps sixteen-port valve positions to sensor voltages and back, and steps through them as a ring.
 * Two static read-only tables are built when the class is first used: the ordered list One to
 * Sixteen, and a voltage per position computed by a linear rule. GetCurrentPosition matches a
 * measured voltage against that table within a fixed window, and GetTargetVoltage reads from it.
 * The next, previous and adjacency methods wrap between Sixteen and One.
 */
using Belrador.IMS.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Belrador.IMS.Valves.SixteenPortValve {
    public static class SixteenPortValvePositionsHelper {
        /// <summary>
        /// Target voltages fall by POSITION_OFFSET per position from FIRST_POSITION_VOLTAGE, and
        /// VOLTAGE_WINDOW is the half-width of a match. Because the 0.312 spacing exceeds twice
        /// 0.07, no two windows overlap.
        /// </summary>
        const double FIRST_POSITION_VOLTAGE = 4.84;
        const double POSITION_OFFSET = 0.312;
        const double VOLTAGE_WINDOW = 0.07;

        static IList<SixteenPortValvePositions> _OrderedPositions = GetOrderedPositions();
        static IDictionary<SixteenPortValvePositions, double> _TargetVoltageByPosition = GetTargetVoltageByPosition();

        /// <summary>
        /// True when position2 is one step either way around the ring, so One and Sixteen count as
        /// adjacent.
        /// </summary>
        public static bool GetArePositionsAdjacent(SixteenPortValvePositions position1, SixteenPortValvePositions position2) {
            return GetPreviousPosition(position1).Equals(position2) || GetNextPosition(position1).Equals(position2);
        }

        /// <summary>
        /// A reading strictly within 0.07 of a target selects that position. For example, with
        /// targets 4.84 and 4.528, a reading of 4.80 matches the first, while 4.68 lies outside
        /// both windows and gives Unknown. Since the windows are disjoint, dictionary order cannot
        /// change the result.
        /// </summary>
        public static SixteenPortValvePositions GetCurrentPosition(double voltage) {
            return _TargetVoltageByPosition.Any(x => Math.Abs(x.Value - voltage) < VOLTAGE_WINDOW) ?
                _TargetVoltageByPosition.FirstOrDefault(x => Math.Abs(x.Value - voltage) < VOLTAGE_WINDOW).Key :
                SixteenPortValvePositions.Unknown;
        }

        public static SixteenPortValvePositions GetNextPosition(SixteenPortValvePositions currentPosition) {
            try {
                // Sixteen wraps to One, and any position not in the list, such as Unknown or Zero,
                // gives Unknown.
                return currentPosition.Equals(_OrderedPositions.Last()) ? //wrap around
                    _OrderedPositions.First() :
                    _OrderedPositions.Contains(currentPosition) ?
                        _OrderedPositions[_OrderedPositions.IndexOf(currentPosition) + 1] :
                        SixteenPortValvePositions.Unknown;
            } catch (Exception ex) {
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
                return SixteenPortValvePositions.Unknown;
            }
        }

        public static SixteenPortValvePositions GetPreviousPosition(SixteenPortValvePositions currentPosition) {
            try {
                // One wraps to Sixteen. For a position not in the list, IndexOf returns -1,
                // indexing at -2 throws, and the catch returns Unknown.
                return currentPosition == _OrderedPositions.First() ? //wrap around
                    _OrderedPositions.Last() :
                    _OrderedPositions[_OrderedPositions.IndexOf(currentPosition) - 1];
            } catch (Exception ex) {
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
                return SixteenPortValvePositions.Unknown;
            }
        }

        /// <summary>
        /// Extension method that returns 0 for any position without a table entry, including
        /// Unknown and Zero.
        /// </summary>
        public static double GetTargetVoltage(this SixteenPortValvePositions position) {
            double voltage;

            return _TargetVoltageByPosition.TryGetValue(position, out voltage) ? voltage : 0;
        }

        /// <summary>
        /// If the converter yields n, the target is 4.84 - 0.312*(n-1): n=1 gives 4.84, n=2 gives
        /// 4.528, and n=16 gives 0.16.
        /// </summary>
        static double CalculateTargetVoltage(SixteenPortValvePositions position) {
            int positionAsNumber = SixteenPortValvePositionsConverter.ConvertToInt32(position);

            return FIRST_POSITION_VOLTAGE - (POSITION_OFFSET * (positionAsNumber - 1));
        }

        static IList<SixteenPortValvePositions> GetOrderedPositions() {
            return new List<SixteenPortValvePositions> {
                SixteenPortValvePositions.One,
                SixteenPortValvePositions.Two,
                SixteenPortValvePositions.Three,
                SixteenPortValvePositions.Four,
                SixteenPortValvePositions.Five,
                SixteenPortValvePositions.Six,
                SixteenPortValvePositions.Seven,
                SixteenPortValvePositions.Eight,
                SixteenPortValvePositions.Nine,
                SixteenPortValvePositions.Ten,
                SixteenPortValvePositions.Eleven,
                SixteenPortValvePositions.Twelve,
                SixteenPortValvePositions.Thirteen,
                SixteenPortValvePositions.Fourteen,
                SixteenPortValvePositions.Fifteen,
                SixteenPortValvePositions.Sixteen
            }.AsReadOnly();
        }

        static IDictionary<SixteenPortValvePositions, double> GetTargetVoltageByPosition() {
            var targetVoltageByPosition = new Dictionary<SixteenPortValvePositions, double>();

            // Covers every enum member except Unknown and Zero, which get no voltage entry.
            foreach (SixteenPortValvePositions position in Enum.GetValues(typeof(SixteenPortValvePositions))) {
                if (position.Equals(SixteenPortValvePositions.Unknown) || position.Equals(SixteenPortValvePositions.Zero)) {
                    continue;
                }

                targetVoltageByPosition.Add(position, CalculateTargetVoltage(position));
            }

            return new System.Collections.ObjectModel.ReadOnlyDictionary<SixteenPortValvePositions, double>(targetVoltageByPosition);
        }
    }
}
