/*
 * Tray of nine fixed positions, C1 to C9, in one column at x = 22.795. Y starts at -0.135 and
 * steps by 0.8, so C9 = -0.135 + 8 × 0.8 = 6.265. The tray has a zero offset and is not a glass
 * tray.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays {
    using System.Windows;

    public class FixedCPositions : TrayBase {
        public FixedCPositions() : base(TrayOptions.FixedCPositions, new Point(0, 0), false) {
            this.Description = "Fixed C Positions";

            // Uses TrayBase's Add, which skips any position the collection already contains.
            this.Add(new Position(this.Tray, "C1", 22.795, -0.135));
            this.Add(new Position(this.Tray, "C2", 22.795, 0.665));
            this.Add(new Position(this.Tray, "C3", 22.795, 1.465));
            this.Add(new Position(this.Tray, "C4", 22.795, 2.265));
            this.Add(new Position(this.Tray, "C5", 22.795, 3.065));
            this.Add(new Position(this.Tray, "C6", 22.795, 3.865));
            this.Add(new Position(this.Tray, "C7", 22.795, 4.665));
            this.Add(new Position(this.Tray, "C8", 22.795, 5.465));
            this.Add(new Position(this.Tray, "C9", 22.795, 6.265));
        }
    }
}
