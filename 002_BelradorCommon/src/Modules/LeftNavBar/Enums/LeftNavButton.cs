/*
 * Kinds of left navigation entries, with explicit values from 0 to 4.
 */
namespace Belrador.Common.Modules.LeftNavBar.Enums {
    public enum LeftNavButton {
        Custom = 0,
        Command = 1,
        CommandsContainer = 2,
        Navigation = 3,
        ViewToggle = 4
    }
}
