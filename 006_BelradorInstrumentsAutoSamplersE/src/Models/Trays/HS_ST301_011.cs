using System.Windows;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    public class HS_ST301_011 : TrayBase 
    {
        public HS_ST301_011() : base(TrayOptions.HS_ST301_011, new Point(0, 8.751), true) 
        {
            Description = "Short Tray for 500mL Bottles";

            //Row 1 (3 columns)
            double offset = 0.25;  // inches

            Add(new Position(Tray, "1", 2.89 + offset, -0.153));       // 500mL Bottle*
            // Row 2 (3 columns)
            Add(new Position(Tray, "2", 4.525 + offset, 2.467));       // 500mL Bottle;
            // Row 3 (3 columns)
            Add(new Position(Tray, "3", 2.89 + offset, 5.087));       // 500mL Bottle*

            // Row 1 (3 columns)
            Add(new Position(Tray, "4", 6.16 + offset, -0.153));       // 500mL Bottles*
            // Row 2 (3 columns)
            Add(new Position(Tray, "5", 7.795 + offset, 2.467));       // 500mL Bottle;
            // Row 3 (3 columns)
            Add(new Position(Tray, "6",  6.16 + offset, 5.087));       // 500mL Bottles*

            //Row 1 (3 columns)
            Add(new Position(Tray, "7", 9.43 + offset, -0.153));       // 500mL Bottles*
            // Row 2 (3 columns)
            Add(new Position(Tray, "8", 11.065 + offset, 2.467));       // 500mL Bottle;
            // Row 3 (3 columns)
            Add(new Position(Tray, "9", 9.43 + offset, 5.087));       // 500mL Bottles*

            // Row 1 (3 columns)
            Add(new Position(Tray, "10", 12.7 + offset, -0.153));       // 500mL Bottles*
            // Row 2 (3 columns)
            Add(new Position(Tray, "11", 14.335 + offset, 2.467));       // 500mL Bottles*
        }
    }
}
