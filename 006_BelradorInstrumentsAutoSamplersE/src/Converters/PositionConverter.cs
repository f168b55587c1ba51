/*
 * Converts between the Position model and PositionData, which carry the same Tray, Name and Point,
 * and between steps and inches with a fixed factor of 4000. Update merges edited PositionData back
 * into an existing Position list in place. PositionComparer treats two positions as equal when
 * Tray and Name match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;

namespace Belrador.Instruments.AutoSamplers.E7650.Converters
{
    /// <summary>
    /// Point is ignored in equality and hashing, and a null Name hashes as 0.
    /// </summary>
    internal class PositionComparer : IEqualityComparer<Position>
    {
        public bool Equals(Position x, Position y)
        {
            return x.Tray.Equals(y.Tray) && x.Name.Equals(y.Name);
        }

        public int GetHashCode(Position obj)
        {
            int hName = obj.Name == null ? 0 : obj.Name.GetHashCode();
            int hTray = obj.Tray.GetHashCode();
            return hName ^ hTray;
        }
    }

    public static class PositionConverter
    {
        private const double STEPS_TO_INCHES_MULTIPLIER = 4000d;

        /// <summary>
        /// List length and order are kept. Each Position with a PositionData of equal Tray and Name
        /// is replaced by a new Position at the same index, the last match winning, and
        /// PositionData entries without a counterpart are not added.
        /// </summary>
        public static void Update(IList<Position> finalData, IList<PositionData> newData)
        {
            for (int i = 0; i < finalData.Count; i++)
            {
                foreach (PositionData pd in newData)
                {
                    Position pos = finalData[i];
                    if (pos.Tray == pd.Tray && pos.Name == pd.Name)
                    {
                        finalData.RemoveAt(i);
                        finalData.Insert(i, new Position(pd.Tray, pd.Name, pd.Point));
                    }
                }
            }
        }

        public static Position ToPosition(PositionData data)
        {
            return new Position(data.Tray, data.Name, data.Point);
        }

        public static PositionData ToPositionData(Position data)
        {
            return new PositionData(data.Tray, data.Name, data.Point);
        }

        /// <summary>
        /// The Select is lazy, so each enumeration builds new Position objects.
        /// </summary>
        public static IEnumerable<Position> ToPositionType(IList<PositionData> collection)
        {
            return collection.Select(x => new Position(x.Tray, x.Name, x.Point));
        }

        /// <summary>
        /// Divides by 4000 and rounds to three decimals: 5001 steps gives 1.25025, returned as
        /// 1.25.
        /// </summary>
        public static Point PointToInches(Point point)
        {
            return new Point(Math.Round(point.X / STEPS_TO_INCHES_MULTIPLIER, 3),
                             Math.Round(point.Y / STEPS_TO_INCHES_MULTIPLIER, 3));
        }

        public static Point PointToSteps(Point point)
        {
            return new Point(STEPS_TO_INCHES_MULTIPLIER * point.X, STEPS_TO_INCHES_MULTIPLIER * point.Y);
        }

        public static double StepsToInches(double steps)
        {
            return Math.Round(steps / STEPS_TO_INCHES_MULTIPLIER, 3);
        }

        public static double InchesToSteps(double inches)
        {
            return STEPS_TO_INCHES_MULTIPLIER * inches;
        }
    }
}
