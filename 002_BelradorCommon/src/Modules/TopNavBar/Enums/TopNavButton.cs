/*
 * Identifies the top navigation buttons with explicit values 0 to 11, Home first and Custom last.
 */
namespace Belrador.Common.Modules.TopNavBar.Enums {
    public enum TopNavButton {
        Home = 0,
        View = 1,
        Conditioner = 2,
        Vase = 3,
        Dilution = 4,
        Sequence = 5,
        Method = 6,
        Settings = 7,
        Reports = 8,
        LeakCheck = 9,
        Monitors = 10,
        Custom = 11
    }
}
