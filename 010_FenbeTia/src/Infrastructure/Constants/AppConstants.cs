/*
 * Holds compile-time constants used across the app: a temperature unit string, zero and atmosphere
 * values, file extension strings, an instrument ID, two Unicard board numbers, heater maxima for
 * startup and for custom bake modes, and per-zone temperature limits. All members are const, so
 * each value is fixed when the code that uses it is compiled.
 */
namespace FenbeTia.Infrastructure.Constants
{
    internal static class AppConstants
    {

        public const string CELSIUS = "°C";
        public const double ZERO = 0.0;
        public const double ATMOSPHERE = 14.7;


        public const string APPLICATION_FOLDER_NAME = "7650LX";
        public const string BASE_EXTENSION = "7650LX.";
        public const string LX = "LX";
        /// <summary>
        /// The value is BASE_EXTENSION followed by LX, but it is written out as a literal, so
        /// changing either of those does not change it.
        /// </summary>
        public const string LX_METHOD_EXTENSION = "7650LX.LX";
        /// <summary>
        /// These extensions repeat the BASE_EXTENSION prefix as literals, so they must be edited
        /// together with it.
        /// </summary>
        public const string CONFIGURATION_EXTENSION = "7650LX.Config";
        public const string OVERRIDE_EXTENSION = "7650LX.Override";
        public const string TEMPERATURES_EXTENSION = "7650LX.Temps";
        public const string SEQUENCE_EXTENSION = "7650LX.Seq";


        public const string INSTRUMENT_ID_7650 = "E7650";


        public const byte UNICARD_PORT_A_BOARD_NUMBER = 16;
        public const byte UNICARD_PORT_B_BOARD_NUMBER = 17;
        // Heater Tray Max
        public const int GRIPPER_STARTUP_HEATERMAX = 192;              //75%
        /// <summary>
        /// The startup maxima are ints on a 0–255 scale, as their percentage comments show: 192/255
        /// ≈ 75.3% and 127/255 ≈ 49.8%.
        /// </summary>
        public const int TRANSFERLINE_STARTUP_HEATERMAX = 192;         //75%
        public const int OVEN_STARTUP_HEATERMAX = 127;                 //49.8%
        public const int AUX1_STARTUP_HEATERMAX = 0;                   //0%
        public const int LOOP_STARTUP_HEATERMAX = 192;                 //75%
        public const int LINEJUNCTION_STARTUP_HEATERMAX = 192;         //75%
        public const int TRANSFERLINE_TO_7200_STARTUP_HEATERMAX = 192; //75%
        public const int AUX2_STARTUP_HEATERMAX = 0;                   //0%

        // Heater Tray Directly sent to Unicard16 and Unicard17 for Custom Bake Modes
        public const byte GRIPPER_HEATERMAX = 255;              //100%
        /// <summary>
        /// These custom bake maxima are bytes, so the type caps them at 255, the 100% value; 127 is
        /// about 50%.
        /// </summary>
        public const byte OVEN_HEATERMAX = 127;                 //50%
        public const byte MIXING_OVEN_HEATERMAX = 127;
        public const byte TRANSFERLINE_HEATERMAX = 255;         //100%
        public const byte AUX1_HEATERMAX = 0;                   //0%
        public const byte LOOP_HEATERMAX = 255;                 //100%
        public const byte LINEJUNCTION_HEATERMAX = 255;         //100%
        public const byte TRANSFERLINE_TO_7200_HEATERMAX = 255; //100%
        public const byte AUX2_HEATERMAX = 0;                  //0%

        // -20: Below -20, there is no appreciable changes for 3rd order polynomial.
        public const int DEFAULT_MIN_TEMP = -20;
        /// <summary>
        /// Upper limits for each zone; DEFAULT_MIN_TEMP is the only lower limit declared here. The
        /// mixing oven's 75 is well below the oven's 190.
        /// </summary>
        public const int GRIPPER_MAX_TEMP = 165;
        public const int TRANSFERLINE_MAX_TEMP = 165;
        public const int OVEN_MAX_TEMP = 190;
        public const int MIXING_OVEN_MAX_TEMP = 75;
        public const int AUX1_MAX_TEMP = 165;
        public const int LOOP_MAX_TEMP = 165;
        public const int LINEJUNCTION_MAX_TEMP = 165;
        public const int TRANSFERLINE_TO_GC_MAX_TEMP = 165;
        public const int AUX2_MAX_TEMP = 165;
    }
}
