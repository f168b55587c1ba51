/*
 * Maps the tray type selected for slot A or slot B of a configuration to a tray object, and
 * returns that object's Count as the slot's last position. Each method switches on one
 * configuration property, builds the matching tray class with its parameterless constructor, reads
 * Count once, then drops the object. Both methods hold the same list of cases, so a tray option
 * added to one switch must also be added to the other, or selecting it in that slot throws. Both
 * are internal, so only code in this assembly can call them.
 */
using System.Windows;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using FenbeTia.Modules.Configuration.Models;

namespace FenbeTia.Infrastructure.Extensions
{
    public static class IConfigurationModelExtensions
    {
        /// <summary>
        /// Reads configuration.TrayA only; TrayB has no effect here. A null configuration fails on
        /// that first read, before any tray is built. Example: with TrayA set to
        /// TrayOptions.HS_ST158_032, the switch builds an HS_ST158_032 and returns its Count.
        /// </summary>
        internal static int GetLastTrayAPosition(this IConfigurationModel configuration)
        {
            TrayBase tray;
            switch (configuration.TrayA)
            {
                case TrayOptions.None:
                    // None has no tray class of its own, so a bare TrayBase is built from the
                    // option itself, origin point (0, 0) and false; whatever Count that gives is
                    // returned for an empty slot.
                    tray = new TrayBase(configuration.TrayA, new Point(0, 0), false);

                    break;
                case TrayOptions.HS_LT115_086:
                    tray = new HS_LT115_086();
                    break;

                case TrayOptions.HS_LT119_086:
                    tray = new HS_LT119_086();
                    break;

                case TrayOptions.HS_LT158_053:
                    tray = new HS_LT158_053();
                    break;

                case TrayOptions.HS_LT197_040:
                    tray = new HS_LT197_040();
                    break;

                case TrayOptions.HS_LT248_024:
                    tray = new HS_LT248_024();
                    break;

                case TrayOptions.HS_LT280_018:
                    tray = new HS_LT280_018();
                    break;

                case TrayOptions.HS_LT280_018_400:
                    tray = new HS_LT280_018_400();
                    break;

                case TrayOptions.HS_LT301_018:
                    tray = new HS_LT301_018();
                    break;

                case TrayOptions.HS_LT384_010:
                    tray = new HS_LT384_010();
                    break;

                case TrayOptions.HS_LT407_010:
                    tray = new HS_LT407_010();
                    break;

                case TrayOptions.HS_LT900_006:
                    tray = new HS_LT900_006();
                    break;

                case TrayOptions.HS_LTTB_016:
                    tray = new HS_LTTB_016();
                    break;

                case TrayOptions.HS_ST115_050:
                    tray = new HS_ST115_050();
                    break;

                case TrayOptions.HS_ST119_050:
                    tray = new HS_ST119_050();
                    break;

                case TrayOptions.HS_ST158_032:
                    tray = new HS_ST158_032();
                    break;

                case TrayOptions.HS_ST197_024:
                    tray = new HS_ST197_024();
                    break;

                case TrayOptions.HS_ST248_015:
                    tray = new HS_ST248_015();
                    break;

                case TrayOptions.HS_ST280_011:
                    tray = new HS_ST280_011();
                    break;

                case TrayOptions.HS_ST301_011:
                    tray = new HS_ST301_011();
                    break;

                case TrayOptions.HS_ST384_006:
                    tray = new HS_ST384_006();
                    break;

                case TrayOptions.HS_ST407_006:
                    tray = new HS_ST407_006();
                    break;

                case TrayOptions.HS_ELT403_012:
                    tray = new HS_ELT403_012();
                    break;

                case TrayOptions.HS_ELT282_021:
                    tray = new HS_ELT282_021();
                    break;

                case TrayOptions.FixedCPositions:
                    tray = new FixedCPositions();
                    break;

                case TrayOptions.FixedDPositions:
                    tray = new FixedDPositions();
                    break;

                case TrayOptions.FixedOvenPositions:
                    tray = new FixedOvenPositions();
                    break;

                case TrayOptions.FixedPositions:
                    tray = new FixedPositions();
                    break;

                default:
                    // Any option value not listed above, such as a number cast into TrayOptions,
                    // throws here. The exception names the configuration parameter rather than the
                    // TrayA property.
                    throw new System.ArgumentOutOfRangeException(nameof(configuration));
            }

            // Count is read from whichever tray object the switch built; every listed case assigns
            // tray, so it is always set here.
            return tray.Count;
        }

        /// <summary>
        /// Same mapping as GetLastTrayAPosition but reads configuration.TrayB, so trays A and B may
        /// differ and each gets its own result. Keep the two case lists in step when a tray option
        /// is added or renamed.
        /// </summary>
        internal static int GetLastTrayBPosition(this IConfigurationModel configuration)
        {
            TrayBase tray;
            switch (configuration.TrayB)
            {
                case TrayOptions.None:
                    // As for tray A, the None option builds a bare TrayBase at point (0, 0) with
                    // false, rather than returning a fixed number.
                    tray = new TrayBase(configuration.TrayB, new Point(0, 0), false);
                    break;
                case TrayOptions.HS_LT115_086:
                    tray = new HS_LT115_086();
                    break;

                case TrayOptions.HS_LT119_086:
                    tray = new HS_LT119_086();
                    break;

                case TrayOptions.HS_LT158_053:
                    tray = new HS_LT158_053();
                    break;

                case TrayOptions.HS_LT197_040:
                    tray = new HS_LT197_040();
                    break;

                case TrayOptions.HS_LT248_024:
                    tray = new HS_LT248_024();
                    break;

                case TrayOptions.HS_LT280_018:
                    tray = new HS_LT280_018();
                    break;

                case TrayOptions.HS_LT280_018_400:
                    tray = new HS_LT280_018_400();
                    break;

                case TrayOptions.HS_LT301_018:
                    tray = new HS_LT301_018();
                    break;

                case TrayOptions.HS_LT384_010:
                    tray = new HS_LT384_010();
                    break;

                case TrayOptions.HS_LT407_010:
                    tray = new HS_LT407_010();
                    break;

                case TrayOptions.HS_LT900_006:
                    tray = new HS_LT900_006();
                    break;

                case TrayOptions.HS_LTTB_016:
                    tray = new HS_LTTB_016();
                    break;

                case TrayOptions.HS_ST115_050:
                    tray = new HS_ST115_050();
                    break;

                case TrayOptions.HS_ST119_050:
                    tray = new HS_ST119_050();
                    break;

                case TrayOptions.HS_ST158_032:
                    tray = new HS_ST158_032();
                    break;

                case TrayOptions.HS_ST197_024:
                    tray = new HS_ST197_024();
                    break;

                case TrayOptions.HS_ST248_015:
                    tray = new HS_ST248_015();
                    break;

                case TrayOptions.HS_ST280_011:
                    tray = new HS_ST280_011();
                    break;

                case TrayOptions.HS_ST301_011:
                    tray = new HS_ST301_011();
                    break;

                case TrayOptions.HS_ST384_006:
                    tray = new HS_ST384_006();
                    break;

                case TrayOptions.HS_ST407_006:
                    tray = new HS_ST407_006();
                    break;

                case TrayOptions.HS_ELT403_012:
                    tray = new HS_ELT403_012();
                    break;

                case TrayOptions.HS_ELT282_021:
                    tray = new HS_ELT282_021();
                    break;

                case TrayOptions.FixedCPositions:
                    tray = new FixedCPositions();
                    break;

                case TrayOptions.FixedDPositions:
                    tray = new FixedDPositions();
                    break;

                case TrayOptions.FixedOvenPositions:
                    tray = new FixedOvenPositions();
                    break;

                case TrayOptions.FixedPositions:
                    tray = new FixedPositions();
                    break;
                default:
                    // Unlisted TrayB values throw ArgumentOutOfRangeException naming the
                    // configuration parameter.
                    throw new System.ArgumentOutOfRangeException(nameof(configuration));
            }

            // Each call builds a new tray object, so nothing is cached between calls for either
            // slot.
            return tray.Count;

            }
    }
}
