/*
 * Tray of nine fixed positions, D1 to D9, in the same x = 22.795 column as the C positions.
 * Nominal y values run from 7.2 in steps of 0.8, and each is shifted down by a common correction.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays {
    using System;
    using System.Windows;

    public class FixedDPositions : TrayBase {
        public FixedDPositions() : base(TrayOptions.FixedDPositions, new Point(0, 0), false) {
            this.Description = "Fixed D Positions";

            // Subtracted from every nominal y: D1 = 7.2 − 0.15 = 7.05 and D9 = 13.6 − 0.15 =
            // 13.45. Changing this one value moves the whole column.
            Double correction = 0.15;

            this.Add(new Position(this.Tray, "D1", 22.795, 7.2 - correction));
            this.Add(new Position(this.Tray, "D2", 22.795, 8.0 - correction));
            this.Add(new Position(this.Tray, "D3", 22.795, 8.8 - correction));
            this.Add(new Position(this.Tray, "D4", 22.795, 9.6 - correction));
            this.Add(new Position(this.Tray, "D5", 22.795, 10.4 - correction));
            this.Add(new Position(this.Tray, "D6", 22.795, 11.2 - correction));
            this.Add(new Position(this.Tray, "D7", 22.795, 12.0 - correction));
            this.Add(new Position(this.Tray, "D8", 22.795, 12.8 - correction));
            this.Add(new Position(this.Tray, "D9", 22.795, 13.6 - correction));
        }
    }
}
