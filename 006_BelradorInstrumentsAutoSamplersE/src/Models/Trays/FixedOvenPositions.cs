/*
 * Tray of six fixed oven positions, O1 to O6, at irregular coordinates with a zero offset.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays {
    using System.Windows;

    public class FixedOvenPositions : TrayBase {
        public FixedOvenPositions() : base(TrayOptions.FixedOvenPositions, new Point(0, 0), false) {
            this.Description = "Fixed Oven Positions";

            // Collection order follows these Add calls, not coordinates; O3 (x = 12.5) comes after
            // O2 (x = 18.55).
            this.Add(new Position(this.Tray, "O1", 9.000, 2.275));
            this.Add(new Position(this.Tray, "O2", 18.550, 2.275));
            this.Add(new Position(this.Tray, "O3", 12.500, 2.275));
            this.Add(new Position(this.Tray, "O4", 6.410, 5.087));
            this.Add(new Position(this.Tray, "O5", 2.540, 8.100));
            this.Add(new Position(this.Tray, "O6", 2.540, 10.100));
        }
    }
}
