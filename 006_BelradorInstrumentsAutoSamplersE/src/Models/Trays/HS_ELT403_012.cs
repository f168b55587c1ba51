using System.Windows;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    // Layout derived from the tray name (vessel diameter 4.03 in, 12 positions) and from the short tray HS_ST407_006 (nearest vessel size).
    public class HS_ELT403_012 : TrayBase 
    {
        public HS_ELT403_012() : base(TrayOptions.HS_ELT403_012, new Point(0, 8.751), false) 
        {
            Description = "Extended Long Tray for 1-1.4L Minicans";

            // Row 1 (2 columns)
            Add(new Position(Tray, "1", 3.748, 0.381));    // 1L Canister; Bags
            Add(new Position(Tray, "2", 3.748, 4.551));    // 1L Canister; Bags

            // Row 2 (2 columns)
            Add(new Position(Tray, "3", 7.918, 0.381));    // 1L Canister; Bags
            Add(new Position(Tray, "4", 7.918, 4.551));    // 1L Canister; Bags

            // Row 3 (2 columns)
            Add(new Position(Tray, "5", 12.088, 0.381));    // 1L Canister; Bags
            Add(new Position(Tray, "6", 12.088, 4.551));    // 1L Canister; Bags

            // Row 4 (2 columns)
            Add(new Position(Tray, "7", 16.258, 0.381));    // 1L Canister; Bags
            Add(new Position(Tray, "8", 16.258, 4.551));    // 1L Canister; Bags

            // Row 5 (2 columns)
            Add(new Position(Tray, "9", 20.428, 0.381));    // 1L Canister; Bags
            Add(new Position(Tray, "10", 20.428, 4.551));    // 1L Canister; Bags

            // Row 6 (2 columns)
            Add(new Position(Tray, "11", 24.598, 0.381));    // 1L Canister; Bags
            Add(new Position(Tray, "12", 24.598, 4.551));    // 1L Canister; Bags
        }
    }
}
