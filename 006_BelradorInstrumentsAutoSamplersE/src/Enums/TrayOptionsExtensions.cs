/*
 * Maps three tray options to human-readable labels for display.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Enums {
    using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;

    public static class TrayOptionsExtensions {
        public static string GetDisplayName(this TrayOptions trayOptions) {
            switch (trayOptions) {
                case TrayOptions.FixedCPositions:
                    return "Fixed C Position";
                case TrayOptions.FixedDPositions:
                    return "Fixed D Position";
                case TrayOptions.FixedOvenPositions:
                    return "Fixed Oven Position";
            }

            // Any other value falls through to here, so TrayOptions.FixedPositions, for example,
            // gets an empty label.
            return string.Empty;
        }
    }
}
