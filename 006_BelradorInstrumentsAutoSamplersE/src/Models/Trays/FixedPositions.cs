/*
 * Tray of five fixed positions, F1 to F5, at x = 0 with y stepping by 0.83, so F5 = 4 × 0.83 =
 * 3.32.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays {
    using System.Windows;

    public class FixedPositions : TrayBase {
        public FixedPositions() : base(TrayOptions.FixedPositions, new Point(0, 0), false) {
            this.Description = "Fixed Positions";

            this.Add(new Position(this.Tray, "F1", 0.00, 0.00));
            this.Add(new Position(this.Tray, "F2", 0.00, 0.83));
            this.Add(new Position(this.Tray, "F3", 0.00, 1.66));
            this.Add(new Position(this.Tray, "F4", 0.00, 2.49));
            this.Add(new Position(this.Tray, "F5", 0.00, 3.32));
        }
    }
}
