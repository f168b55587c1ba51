using System.Windows;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    public class HS_ST280_011 : TrayBase 
    {
        public HS_ST280_011() : base(TrayOptions.HS_ST280_011, new Point(0, 8.751), true) 
        {
            Description = "Short Tray for 500mL Vial/450cc Canisters";

            // Row 1 (3 columns)
            double offset = 0.25;  // inches

            Add(new Position(Tray, "1",  2.89 + offset, -0.153));       // 450cc Vial*
            // Row 2 (3 columns)
            Add(new Position(Tray, "2", 4.525 + offset, 2.467));       // 450cc Vial;
            // Row 3 (3 columns)
            Add(new Position(Tray, "3", 2.89 + offset, 5.087));       // 350cc Vial*

            // Row 1 (3 columns)
            Add(new Position(Tray, "4", 6.16 + offset, -0.153));       // 450cc Vials*
            // Row 2 (3 columns)
            Add(new Position(Tray, "5", 7.795 + offset, 2.467));       // 450cc Vial;
            // Row 3 (3 columns)
            Add(new Position(Tray, "6",  6.16 + offset, 5.087));       // ;450cc Vials*

            //Row 1 (3 columns)
            Add(new Position(Tray, "7", 9.43 + offset, -0.153));       // 450cc Vials*
            // Row 2 (3 columns)
            Add(new Position(Tray, "8", 11.065 + offset, 2.467));       // 450cc Vials;
            // Row 3 (3 columns)
            Add(new Position(Tray, "9", 9.43 + offset, 5.087));       // 450cc Vials*

            // Row 1 (3 columns)
            Add(new Position(Tray, "10", 12.7 + offset, -0.153));       // 450cc Vials*
            // Row 3 (3 columns)
            Add(new Position(Tray, "11", 12.7 + offset, 5.087));       // 450cc Vials*
        }
    }
}
