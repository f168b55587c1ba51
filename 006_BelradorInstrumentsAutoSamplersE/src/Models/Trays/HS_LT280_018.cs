using System.Windows;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    // Layout derived from the tray name (vessel diameter 2.80 in, 18 positions) and from the short tray HS_ST280_011.
    public class HS_LT280_018 : TrayBase 
    {
        public HS_LT280_018() : this(TrayOptions.HS_LT280_018, "Long Tray for 500mL Vial/450cc Canisters") { }

        protected HS_LT280_018(TrayOptions tray, string description) : base(tray, new Point(0, 8.751), true) 
        {
            Description = description;

            // Group 1 (3 positions)
            Add(new Position(Tray, "1", 3.14, -0.153));    // 450cc Vials
            Add(new Position(Tray, "2", 4.775, 2.467));    // 450cc Vials
            Add(new Position(Tray, "3", 3.14, 5.087));    // 450cc Vials

            // Group 2 (3 positions)
            Add(new Position(Tray, "4", 6.41, -0.153));    // 450cc Vials
            Add(new Position(Tray, "5", 8.045, 2.467));    // 450cc Vials
            Add(new Position(Tray, "6", 6.41, 5.087));    // 450cc Vials

            // Group 3 (3 positions)
            Add(new Position(Tray, "7", 9.68, -0.153));    // 450cc Vials
            Add(new Position(Tray, "8", 11.315, 2.467));    // 450cc Vials
            Add(new Position(Tray, "9", 9.68, 5.087));    // 450cc Vials

            // Group 4 (3 positions)
            Add(new Position(Tray, "10", 12.95, -0.153));    // 450cc Vials
            Add(new Position(Tray, "11", 14.585, 2.467));    // 450cc Vials
            Add(new Position(Tray, "12", 12.95, 5.087));    // 450cc Vials

            // Group 5 (3 positions)
            Add(new Position(Tray, "13", 16.22, -0.153));    // 450cc Vials
            Add(new Position(Tray, "14", 17.855, 2.467));    // 450cc Vials
            Add(new Position(Tray, "15", 16.22, 5.087));    // 450cc Vials

            // Group 6 (3 positions)
            Add(new Position(Tray, "16", 19.49, -0.153));    // 450cc Vials
            Add(new Position(Tray, "17", 21.125, 2.467));    // 450cc Vials
            Add(new Position(Tray, "18", 19.49, 5.087));    // 450cc Vials
        }
    }
}
