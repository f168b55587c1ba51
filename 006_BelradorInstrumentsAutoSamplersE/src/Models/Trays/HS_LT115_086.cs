using System.Windows;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    // Layout derived from the tray name (vessel diameter 1.15 in, 86 positions) and from the short tray HS_ST115_050.
    public class HS_LT115_086 : TrayBase 
    {
        public HS_LT115_086() : base(TrayOptions.HS_LT115_086, new Point(0, 8.751), false) 
        {
            Description = "Long Tray for HDS";

            // Row 1 (5 columns)
            Add(new Position(Tray, "1", 2.315, -0.629));    // 100/200mL Canisters
            Add(new Position(Tray, "2", 2.315, 0.979));    // 100/200mL Canisters
            Add(new Position(Tray, "3", 2.315, 2.587));    // 100/200mL Canisters
            Add(new Position(Tray, "4", 2.315, 4.195));    // 100/200mL Canisters
            Add(new Position(Tray, "5", 2.315, 5.803));    // 100/200mL Canisters

            // Row 2 (4 columns)
            Add(new Position(Tray, "6", 3.384, 0.175));    // 100/200mL Canisters
            Add(new Position(Tray, "7", 3.384, 1.783));    // 100/200mL Canisters
            Add(new Position(Tray, "8", 3.384, 3.391));    // 100/200mL Canisters
            Add(new Position(Tray, "9", 3.384, 4.999));    // 100/200mL Canisters

            // Row 3 (5 columns)
            Add(new Position(Tray, "10", 4.508, -0.629));    // 100/200mL Canisters
            Add(new Position(Tray, "11", 4.508, 0.979));    // 100/200mL Canisters
            Add(new Position(Tray, "12", 4.508, 2.587));    // 100/200mL Canisters
            Add(new Position(Tray, "13", 4.508, 4.195));    // 100/200mL Canisters
            Add(new Position(Tray, "14", 4.508, 5.803));    // 100/200mL Canisters

            // Row 4 (4 columns)
            Add(new Position(Tray, "15", 5.632, 0.175));    // 100/200mL Canisters
            Add(new Position(Tray, "16", 5.632, 1.783));    // 100/200mL Canisters
            Add(new Position(Tray, "17", 5.632, 3.391));    // 100/200mL Canisters
            Add(new Position(Tray, "18", 5.632, 4.999));    // 100/200mL Canisters

            // Row 5 (5 columns)
            Add(new Position(Tray, "19", 6.756, -0.629));    // 100/200mL Canisters
            Add(new Position(Tray, "20", 6.756, 0.979));    // 100/200mL Canisters
            Add(new Position(Tray, "21", 6.756, 2.587));    // 100/200mL Canisters
            Add(new Position(Tray, "22", 6.756, 4.195));    // 100/200mL Canisters
            Add(new Position(Tray, "23", 6.756, 5.803));    // 100/200mL Canisters

            // Row 6 (4 columns)
            Add(new Position(Tray, "24", 7.88, 0.175));    // 100/200mL Canisters
            Add(new Position(Tray, "25", 7.88, 1.783));    // 100/200mL Canisters
            Add(new Position(Tray, "26", 7.88, 3.391));    // 100/200mL Canisters
            Add(new Position(Tray, "27", 7.88, 4.999));    // 100/200mL Canisters

            // Row 7 (5 columns)
            Add(new Position(Tray, "28", 9.004, -0.629));    // 100/200mL Canisters
            Add(new Position(Tray, "29", 9.004, 0.979));    // 100/200mL Canisters
            Add(new Position(Tray, "30", 9.004, 2.587));    // 100/200mL Canisters
            Add(new Position(Tray, "31", 9.004, 4.195));    // 100/200mL Canisters
            Add(new Position(Tray, "32", 9.004, 5.803));    // 100/200mL Canisters

            // Row 8 (4 columns)
            Add(new Position(Tray, "33", 10.128, 0.175));    // 100/200mL Canisters
            Add(new Position(Tray, "34", 10.128, 1.783));    // 100/200mL Canisters
            Add(new Position(Tray, "35", 10.128, 3.391));    // 100/200mL Canisters
            Add(new Position(Tray, "36", 10.128, 4.999));    // 100/200mL Canisters

            // Row 9 (5 columns)
            Add(new Position(Tray, "37", 11.252, -0.629));    // 100/200mL Canisters
            Add(new Position(Tray, "38", 11.252, 0.979));    // 100/200mL Canisters
            Add(new Position(Tray, "39", 11.252, 2.587));    // 100/200mL Canisters
            Add(new Position(Tray, "40", 11.252, 4.195));    // 100/200mL Canisters
            Add(new Position(Tray, "41", 11.252, 5.803));    // 100/200mL Canisters

            // Row 10 (4 columns)
            Add(new Position(Tray, "42", 12.376, 0.175));    // 100/200mL Canisters
            Add(new Position(Tray, "43", 12.376, 1.783));    // 100/200mL Canisters
            Add(new Position(Tray, "44", 12.376, 3.391));    // 100/200mL Canisters
            Add(new Position(Tray, "45", 12.376, 4.999));    // 100/200mL Canisters

            // Row 11 (5 columns)
            Add(new Position(Tray, "46", 13.5, -0.629));    // 100/200mL Canisters
            Add(new Position(Tray, "47", 13.5, 0.979));    // 100/200mL Canisters
            Add(new Position(Tray, "48", 13.5, 2.587));    // 100/200mL Canisters
            Add(new Position(Tray, "49", 13.5, 4.195));    // 100/200mL Canisters
            Add(new Position(Tray, "50", 13.5, 5.803));    // 100/200mL Canisters

            // Row 12 (4 columns)
            Add(new Position(Tray, "51", 14.624, 0.175));    // 100/200mL Canisters
            Add(new Position(Tray, "52", 14.624, 1.783));    // 100/200mL Canisters
            Add(new Position(Tray, "53", 14.624, 3.391));    // 100/200mL Canisters
            Add(new Position(Tray, "54", 14.624, 4.999));    // 100/200mL Canisters

            // Row 13 (5 columns)
            Add(new Position(Tray, "55", 15.748, -0.629));    // 100/200mL Canisters
            Add(new Position(Tray, "56", 15.748, 0.979));    // 100/200mL Canisters
            Add(new Position(Tray, "57", 15.748, 2.587));    // 100/200mL Canisters
            Add(new Position(Tray, "58", 15.748, 4.195));    // 100/200mL Canisters
            Add(new Position(Tray, "59", 15.748, 5.803));    // 100/200mL Canisters

            // Row 14 (4 columns)
            Add(new Position(Tray, "60", 16.872, 0.175));    // 100/200mL Canisters
            Add(new Position(Tray, "61", 16.872, 1.783));    // 100/200mL Canisters
            Add(new Position(Tray, "62", 16.872, 3.391));    // 100/200mL Canisters
            Add(new Position(Tray, "63", 16.872, 4.999));    // 100/200mL Canisters

            // Row 15 (5 columns)
            Add(new Position(Tray, "64", 17.996, -0.629));    // 100/200mL Canisters
            Add(new Position(Tray, "65", 17.996, 0.979));    // 100/200mL Canisters
            Add(new Position(Tray, "66", 17.996, 2.587));    // 100/200mL Canisters
            Add(new Position(Tray, "67", 17.996, 4.195));    // 100/200mL Canisters
            Add(new Position(Tray, "68", 17.996, 5.803));    // 100/200mL Canisters

            // Row 16 (4 columns)
            Add(new Position(Tray, "69", 19.12, 0.175));    // 100/200mL Canisters
            Add(new Position(Tray, "70", 19.12, 1.783));    // 100/200mL Canisters
            Add(new Position(Tray, "71", 19.12, 3.391));    // 100/200mL Canisters
            Add(new Position(Tray, "72", 19.12, 4.999));    // 100/200mL Canisters

            // Row 17 (5 columns)
            Add(new Position(Tray, "73", 20.244, -0.629));    // 100/200mL Canisters
            Add(new Position(Tray, "74", 20.244, 0.979));    // 100/200mL Canisters
            Add(new Position(Tray, "75", 20.244, 2.587));    // 100/200mL Canisters
            Add(new Position(Tray, "76", 20.244, 4.195));    // 100/200mL Canisters
            Add(new Position(Tray, "77", 20.244, 5.803));    // 100/200mL Canisters

            // Row 18 (4 columns)
            Add(new Position(Tray, "78", 21.368, 0.175));    // 100/200mL Canisters
            Add(new Position(Tray, "79", 21.368, 1.783));    // 100/200mL Canisters
            Add(new Position(Tray, "80", 21.368, 3.391));    // 100/200mL Canisters
            Add(new Position(Tray, "81", 21.368, 4.999));    // 100/200mL Canisters

            // Row 19 (5 columns)
            Add(new Position(Tray, "82", 22.492, -0.629));    // 100/200mL Canisters
            Add(new Position(Tray, "83", 22.492, 0.979));    // 100/200mL Canisters
            Add(new Position(Tray, "84", 22.492, 2.587));    // 100/200mL Canisters
            Add(new Position(Tray, "85", 22.492, 4.195));    // 100/200mL Canisters
            Add(new Position(Tray, "86", 22.492, 5.803));    // 100/200mL Canisters
        }
    }
}
