using System.Windows;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    // Layout derived from the tray name (vessel diameter 9.00 in, 6 positions) and from the long tray HS_LTTB_016 (no short tray of this size).
    public class HS_LT900_006 : TrayBase 
    {
        public HS_LT900_006() : base(TrayOptions.HS_LT900_006, new Point(0, 8.751), false) 
        {
            Description = "Long Tray for 9 in Vessels (6P)";

            // Row 1 (3 columns)
            Add(new Position(Tray, "1", 2.005, 2.393));    // 9 in Vessel
            Add(new Position(Tray, "2", 12.4, 2.393));    // 9 in Vessel
            Add(new Position(Tray, "3", 22.795, 2.393));    // 9 in Vessel

            // Row 2 (3 columns)
            Add(new Position(Tray, "4", 2.005, 11.393));    // 9 in Vessel
            Add(new Position(Tray, "5", 12.4, 11.393));    // 9 in Vessel
            Add(new Position(Tray, "6", 22.795, 11.393));    // 9 in Vessel
        }
    }
}
