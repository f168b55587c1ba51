using System.Windows;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    // Layout derived from the tray name (vessel diameter 2.48 in, 24 positions) and from the short tray HS_ST248_015.
    public class HS_LT248_024 : TrayBase 
    {
        public HS_LT248_024() : base(TrayOptions.HS_LT248_024, new Point(0, 8.751), true) 
        {
            Description = "Long Tray for 250mL Bottles";

            // Row 1 (3 columns)
            Add(new Position(Tray, "1", 2.94, -0.161));    // 250mL Bottles
            Add(new Position(Tray, "2", 2.94, 2.467));    // 250mL Bottles
            Add(new Position(Tray, "3", 2.94, 5.094));    // 250mL Bottles

            // Row 2 (3 columns)
            Add(new Position(Tray, "4", 5.46, -0.161));    // 250mL Bottles
            Add(new Position(Tray, "5", 5.46, 2.467));    // 250mL Bottles
            Add(new Position(Tray, "6", 5.46, 5.094));    // 250mL Bottles

            // Row 3 (3 columns)
            Add(new Position(Tray, "7", 7.98, -0.161));    // 250mL Bottles
            Add(new Position(Tray, "8", 7.98, 2.467));    // 250mL Bottles
            Add(new Position(Tray, "9", 7.98, 5.094));    // 250mL Bottles

            // Row 4 (3 columns)
            Add(new Position(Tray, "10", 10.49, -0.161));    // 250mL Bottles
            Add(new Position(Tray, "11", 10.49, 2.467));    // 250mL Bottles
            Add(new Position(Tray, "12", 10.49, 5.094));    // 250mL Bottles

            // Row 5 (3 columns)
            Add(new Position(Tray, "13", 13.16, -0.161));    // 250mL Bottles
            Add(new Position(Tray, "14", 13.16, 2.467));    // 250mL Bottles
            Add(new Position(Tray, "15", 13.16, 5.094));    // 250mL Bottles

            // Row 6 (3 columns)
            Add(new Position(Tray, "16", 15.68, -0.161));    // 250mL Bottles
            Add(new Position(Tray, "17", 15.68, 2.467));    // 250mL Bottles
            Add(new Position(Tray, "18", 15.68, 5.094));    // 250mL Bottles

            // Row 7 (3 columns)
            Add(new Position(Tray, "19", 18.2, -0.161));    // 250mL Bottles
            Add(new Position(Tray, "20", 18.2, 2.467));    // 250mL Bottles
            Add(new Position(Tray, "21", 18.2, 5.094));    // 250mL Bottles

            // Row 8 (3 columns)
            Add(new Position(Tray, "22", 20.72, -0.161));    // 250mL Bottles
            Add(new Position(Tray, "23", 20.72, 2.467));    // 250mL Bottles
            Add(new Position(Tray, "24", 20.72, 5.094));    // 250mL Bottles
        }
    }
}
