using System.Windows;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    // Layout derived from the tray name (vessel diameter 3.84 in, 10 positions) and from the short tray HS_ST384_006.
    public class HS_LT384_010 : TrayBase 
    {
        public HS_LT384_010() : base(TrayOptions.HS_LT384_010, new Point(0, 8.751), true) 
        {
            Description = "Long Tray for 1L Vial/Bottles";

            // Row 1 (2 columns)
            Add(new Position(Tray, "1", 3.748, 0.381));    // 1L Bottle
            Add(new Position(Tray, "2", 3.748, 4.551));    // 1L Bottle

            // Row 2 (2 columns)
            Add(new Position(Tray, "3", 7.918, 0.381));    // 1L Bottle
            Add(new Position(Tray, "4", 7.918, 4.551));    // 1L Bottle

            // Row 3 (2 columns)
            Add(new Position(Tray, "5", 12.088, 0.381));    // 1L Bottle
            Add(new Position(Tray, "6", 12.088, 4.551));    // 1L Bottle

            // Row 4 (2 columns)
            Add(new Position(Tray, "7", 16.258, 0.381));    // 1L Bottle
            Add(new Position(Tray, "8", 16.258, 4.551));    // 1L Bottle

            // Row 5 (2 columns)
            Add(new Position(Tray, "9", 20.428, 0.381));    // 1L Bottle
            Add(new Position(Tray, "10", 20.428, 4.551));    // 1L Bottle
        }
    }
}
