using System.Windows;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    public class HS_ST197_024 : TrayBase 
    {
        public HS_ST197_024() : base(TrayOptions.HS_ST197_024, new Point(0, 8.751), true) 
        {
            Description = "Short Tray for 125mL Vial/Bottles";
        
            // Row 1 (4 columns)
            Add(new Position(Tray, "1", 2.6, -0.669));      // 125mL Bottles
            Add(new Position(Tray, "2", 2.6, 1.422));      // 125mL Bottles
            Add(new Position(Tray, "3", 2.6, 3.512));      // 125mL Bottles
            Add(new Position(Tray, "4", 2.6, 5.602));      // 125mL Bottles
                                        
            Add(new Position(Tray, "5", 4.7, -0.669));     // 125mL Bottles*;
            Add(new Position(Tray, "6", 4.7, 1.422));     // 125mL Bottles;
            Add(new Position(Tray, "7", 4.7, 3.512));     // 125mL Bottles,
            Add(new Position(Tray, "8", 4.7, 5.602));    // 125mL Bottles*

            // Row 3 (4 columns)
            Add(new Position(Tray, "9", 6.8, -0.669));    // 125mL Bottles*;
            Add(new Position(Tray, "10", 6.8, 1.422));     // 125mL Bottles;
            Add(new Position(Tray, "11", 6.8, 3.512));     // 125mL Bottles,
            Add(new Position(Tray, "12", 6.8, 5.602));    // 125mL Bottles*

            // Row 4 (3 columns)
            Add(new Position(Tray, "13", 8.9, -0.669));    // 125mL Bottles
            Add(new Position(Tray, "14", 8.9, 1.422));    // 125mL Bottles
            Add(new Position(Tray, "15", 8.9, 3.512));    // 125mL Bottles
            Add(new Position(Tray, "16", 8.9, 5.602));    // 125mL Bottles

            // Row 5 (4 columns)
            Add(new Position(Tray, "17", 11, -0.669));   // 125mL Bottles
            Add(new Position(Tray, "18", 11, 1.422));    // 125mL Bottles
            Add(new Position(Tray, "19", 11, 3.512));    // 125mL Bottles
            Add(new Position(Tray, "20", 11, 5.602));    // 125mL Bottles

            // Row 6 (3 columns)
            Add(new Position(Tray, "21", 13.1, -0.669));    // 125mL Bottles
            Add(new Position(Tray, "22", 13.1, 1.422));    // 125mL Bottles
            Add(new Position(Tray, "23", 13.1, 3.512));    // 125mL Bottles
            Add(new Position(Tray, "24", 13.1, 5.602));    // 125mL Bottles
        }
    }
}
