/*
 * Holds a fixed table of numbered error texts and turns a key into a display string, usually
 * "Error: <key>. <text>". Variants add a custom prefix, a value with its allowed range, or an
 * actual and setpoint pair. The table is built once by the static field initializer. Every
 * formatter reads it through Errors, so a key absent from the table makes each of them throw
 * KeyNotFoundException rather than return text.
 */
using System.Collections.Generic;

namespace Belrador.Common.Globalization.Dictionaries
{
    /// <summary>
    /// Stateless apart from the shared table, so every call is a lookup plus string formatting.
    /// </summary>
    public static class ErrorDictionary
    {
        /// <summary>
        /// If GetErrorDictionary throws, for instance on a duplicate key, the class fails to
        /// initialize and every member then throws TypeInitializationException.
        /// </summary>
        private static Dictionary<int, string> _Errors = GetErrorDictionary();

        /// <summary>
        /// Returns the shared instance itself, not a copy, so entries added, changed or removed
        /// through it are seen by every later message lookup.
        /// </summary>
        public static Dictionary<int, string> Errors { get { return _Errors; } }

        /// <summary>
        /// Example: key 3 gives "Error: 3. Out of range.", while key 7 has no entry and throws.
        /// </summary>
        public static string GetErrorMessage(int key)
        {
            // The table text carries its own trailing punctuation, so nothing is appended after
            // it.
            return string.Format("Error: {0}. {1}", key, Errors[key]);
        }

        /// <summary>
        /// Replaces the "Error" label with the caller's prefix: (3, "Warning") gives "Warning: 3.
        /// Out of range.". A null, empty or whitespace-only prefix falls back to the plain
        /// overload, so the label never comes out blank.
        /// </summary>
        public static string GetErrorMessage(int key, string customPrefix)
        {
            if (string.IsNullOrWhiteSpace(customPrefix))
            {
                return GetErrorMessage(key);
            }
            else
                return string.Format("{0}: {1}. {2}", customPrefix, key, Errors[key]);
        }
        
        /// <summary>
        /// Maps an error category onto a fixed key: Communication to 2 ("Instrument is not
        /// communicating."), Step to 1 ("Critical Step Exception.") and Configuration to 6
        /// ("Invalid Configuration File Loaded"). Editing those table entries changes these
        /// messages too.
        /// </summary>
        public static string GetErrorMessage(BelradorErrorTypes errorType)
        {
            switch (errorType)
            {
                case BelradorErrorTypes.Communication:
                    return GetErrorMessage(2);

                case BelradorErrorTypes.Step:
                    return GetErrorMessage(1);

                case BelradorErrorTypes.Configuration:
                    return GetErrorMessage(6);

                // Any other category yields an empty string instead of throwing, so callers get no
                // text for it.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// All three range overloads share one template in which index 5, the unit, appears twice:
        /// after the value and after the maximum. Example: (3, 120, 0, 100, "psia") gives "Error:
        /// 3. Out of range. 120 psia Range: 0 to 100 psia". With the default empty unit, the value
        /// is followed by two spaces and the text ends with a trailing space.
        /// </summary>
        public static string GetRangeErrorMessage(int key, string value, string min, string max, string unitOfMeasure = "")
        {
            // Errors[key] is resolved while the arguments are built, so an unknown key throws
            // whatever the other arguments are.
            return string.Format("Error: {0}. {1} {2} {5} Range: {3} to {4} {5}", key, Errors[key], value, min, max, unitOfMeasure);
        }

        /// <summary>
        /// Integers are printed with their default formatting, so no digit grouping is applied.
        /// </summary>
        public static string GetRangeErrorMessage(int key, int value, int min, int max, string unitOfMeasure = "")
        {
            return string.Format("Error: {0}. {1} {2} {5} Range: {3} to {4} {5}", key, Errors[key], value, min, max, unitOfMeasure);
        }

        /// <summary>
        /// Doubles are printed with the current culture's default format, so 0.5 may show as "0,5"
        /// and long fractions are not rounded. Fixed decimals need the string overload with text
        /// already formatted.
        /// </summary>
        public static string GetRangeErrorMessage(int key, double value, double min, double max, string unitOfMeasure = "")
        {
            // A NaN or infinite value is printed with the culture's symbol for it rather than
            // rejected.
            return string.Format("Error: {0}. {1} {2} {5} Range: {3} to {4} {5}", key, Errors[key], value, min, max, unitOfMeasure);
        }

        /// <summary>
        /// Puts the actual reading first and the setpoint in parentheses: (3, "120", "100") gives
        /// "Error: 3. Out of range. 120 (100)". Both strings are inserted as given, so any units or
        /// rounding are up to the caller.
        /// </summary>
        public static string GetSetpointErrorMessage(int key, string actual, string setpoint)
        {
            return string.Format("Error: {0}. {1} {2} ({3})", key, Errors[key], actual, setpoint);
        }

        /// <summary>
        /// The collection initializer calls Add for each entry, so a repeated key throws
        /// ArgumentException while the class initializes. Keys are grouped by region in ranges of
        /// hundreds or thousands, and gaps such as 7, 104 or 1000 have no entry.
        /// </summary>
        private static Dictionary<int, string> GetErrorDictionary()
        {
            // Several 300-range texts contain a carriage return, which splits the message wherever
            // the display honours it. Some texts nearly repeat across ranges (100 and 716 differ
            // only in capitalization), so the key, not the text, identifies the error.
            return new Dictionary<int, string>()
            {
                {1, "Critical Step Exception."},
                {2, "Instrument is not communicating."},
                {3, "Out of range."},
                {4, "Instrument 7200 is not communicating."},
                {5, "Instrument 7650 is not communicating."},
                {6, "Invalid Configuration File Loaded"},
                {8, "Instrument 7410 is not communicating."},
                {42, "The meaning of life is 42."},
                #region 100 Instrument 5100
                {100, "PlateHeater: Overheated. turning off zone."},
                {101, "PlateHeater: Negative temperature detected turning off zone."},
                {102, "Trap: Overheated. turning off zone."},
                {103, "Trap: Negative temperature detected turning off zone."},
                {105, "Took longer than 15 minutes to cool traps."},
                {106, "Unable to find sequence item."},
                {107, "Sequence status is incorrect."},
                {108, "Method not selected."},
                {109, "Unable to load method."},
                {110, "GC Timed Out."},
                {111, "Invalid Method Extension."},
                {112, "Inlet must be selected for sample volumes greater than zero."},
                {113, "Invalid Position."},
                {114, "Invalid Heated Sample Analysis." },
                {115, "Invalid Sample Analysis." },
                #endregion
                #region 206 Instrument 7650
                {206, "No Samples Can Be Ran"},
                #endregion
                #region 300 Multi Vac
                {300, "High Vac Pump Overheat\rSafety Tripped"},
                {301, "Possible Rough Pump Valve Leak\rSafety Tripped"},
                {302, "Low RPM Duration Exceeded\rSafety Tripped"},
                {303, "Above Max Allowed Psia\rSafety Tripped"},
                {304, "Unable to load method file"},
                {305, "A cleaning run requires at least 1 cycle" },
                #endregion
                #region 400 Pressurize
                {400, "Load Method or Select New Method to begin a new dilution.  The current dilution report will be lost unless saved"},
                {401, "Dilution Method - Method Channel configuration mismatch - use the update button or load a matching channel configuration"},
                {402, "Dilution Method - Current psia must be below the target psia to proceed"},
                {403, "Dilution Method - Target Final Psia must be at least 15 psia"},
                {404, "Dilution Method - Target Final Psia can be no greater than 50 psia"},
                {405, "Dilution Method - Target Psid cannot be below 0.47, increase target final psia or lower the dilution factor"},
                {406, "Dilution Method - The current method contains only diluent - use Pressurize for diluent only fills"},
                {407, "Dilution Method - Current psia must be between 5 and 15 psia to top off standard"},
                {408, "Dilution Method - Current psia must be below 1 psia for a standard dilution or between 5 and 15 psia to top off"},

                {410, "Flush Method - At least one channel must be selected before running a flush"},
                {411, "Flush Method - All flush durations are 0.  Input a duration greater than zero to run a flush"},

                {420, "Pressurize Method - Select a container type to continue"},
                {421, "Pressurize Method - Select how to pressurize to continue"},
                {422, "Pressurize Method = Select a factor option to continue"},
                {423, "Pressurize Method - Target Pressure must be greater than 0 psia"},
                {424, "Pressurize Method - Target Pressure for glass bottles cannot exceed 22 psia"},
                {425, "Pressurize Method - Target Pressure cannot exceed 50 psia"},
                {426, "Pressurize Method - Target Pressure must be greater than current pressure"},

                {430, "Spike Method - Select a container type to continue"},
                {431, "Spike Method - Select how to spike to continue"},
                {432, "Spike Method = Select a factor option to continue"},
                {433, "Spike Method - Target Pressure must be greater than 0 psia"},
                {434, "Spike Method - Target Pressure for glass bottles cannot exceed 22 psia"},
                {435, "Spike Method - Target Pressure cannot exceed 50 psia"},
                {436, "Spike Method - Target Pressure must be greater than current pressure"},
                {437, "Spike Method - At least one channel must be selected to continue"},

                {440, "Manual Control - At least one channel must be selected"},

                {499, "System - Current pressure has exceeded the maximum allowed psia.  Reduce pressure to resume operation"},
                #endregion
                #region 700 concentrator
                {700, "Gripper: Overheated. turning off zone."},
                {701, "Gripper: Negative temperature detected turning off zone."},
                {702, "Transfer Line: Overheated. turning off zone."},
                {703, "Transfer Line: Negative temperature detected turning off zone."},
                {704, "Oven: Overheated. turning off zone."},
                {705, "Oven: Negative temperature detected turning off zone."},
                {706, "Chiller A: Overheated. turning off zone."},
                {707, "Chiller A: Negative temperature detected turning off zone."},
                {708, "Chiller B: Overheated. turning off zone."},
                {709, "Chiller B: Negative temperature detected turning off zone."},
                {710, "Injector: Overheated. turning off zone."},
                {711, "Injector: Negative temperature detected turning off zone."},
                {712, "Homing Failed."},
                {713, "Saving Injection Time."},
                {714, "Saving Header."},
                {715, "Saving Sample Data."},
                {716, "PlateHeater: Overheated. Turning off zone."},
                {717, "PlateHeater: Negative temperature Detected Turning off zone."},
                {718, "DehydrationTrap: Overheated. Turning off zone."},
                {719, "DehydrationTrap: Negative temperature Detected Turning off zone."},
                {720, "TenaxFan: Overheated. Turning off zone."},
                {721, "TenaxFan: Negative temperature Detected Turning off zone."},
                {722, "TenaxTrapHeater: Overheated. Turning off zone."},
                {723, "TenaxTrapHeater: Negative temperature Detected Turning off zone."},
                {724, "TransferLineToGC: Overheated. Turning off zone."},
                {725, "TransferLineToGC: Negative temperature Detected Turning off zone."},
                {726, "Dehydration Trap: Overheated. Turning off zone." },
                {727, "Loop Block: Overheated. turning off zone." },
                {728, "Loop Block: Negative temperature detected turning off zone." },
                {729, "Line to Junction: Overheated. turning off zone." },
                {730, "Line to Junction: Negative temperature detected turning off zone." },
                {731, "Transfer Line to 7200: Overheated. turning off zone." },
                {732, "Transfer Line to 7200: Negative temperature detected turning off zone." },
                #endregion
                #region 1000 Instrument 5150
                {1001, "Trap 1: Overheated. turning off zone."},
                {1002, "Trap 1: Negative temperature detected turning off zone."},
                {1003, "Trap 2: Overheated. turning off zone."},
                {1004, "Trap 2: Negative temperature detected turning off zone."},
                {1005, "Trap 3: Overheated. turning off zone."},
                {1006, "Trap 3: Negative temperature detected turning off zone."},
                {1007, "InletToTraps: Overheated. turning off zone." },
                {1008, "InletToTraps: Negative temperature detected turning off zone."},
                {1009, "TransferLineToTraps: Overheated. turning off zone."},
                {1010, "TransferLineToTraps: Negative temperature detected turning off zone."},
                {1011, "Focuser: Overheated. turning off zone." },
                {1012, "LoopValvePlate: Overheated. turning off zone." },
                {1013, "LoopValvePlate: Negative temperature detected turning off zone." },
                {1014, "H1H2: Overheated. turning off zone." },
                {1015, "H1H2: Negative temperature detected turning off zone." },
                {1016, "Oven required for heated analysis." },
                #endregion
                #region 2000 instrument 7200

                {2000, "7200 Error code not found."},
                {2001, "Trap 1: Overheated. Turning off zone." },
                {2002, "Trap 2: Overheated. Turning off zone." },
                {2003, "M1 BulkHead: Overheated. Turning off zone." },
                {2004, "M1 BulkHead: Negative temperature detected turning off zone." },
                {2005, "M2 BulkHead: Overheated. Turning off zone." },
                {2006, "M2 BulkHead: Negative temperature detected turning off zone." },
                {2007, "Front Rotary: Overheated. Turning off zone." },
                {2008, "Front Rotary: Negative temperature detected turning off zone." },
                {2009, "Back Rotary: Overheated. Turning off zone." },
                {2010, "Back Rotary: Negative temperature detected turning off zone." },
                {2011, "GC Transfer Line: Overheated. Turning off zone." },
                {2012, "GC Transfer Line: Negative temperature detected turning off zone." },
                {2013, "Sample Transfer Line: Overheated. Turning off zone." },
                {2014, "Sample Transfer Line: Negative temperature detected turning off zone." },
                #endregion
                #region 4000 Instrument 4600
                {4001, "Rotary Valve: Overheated.  Turning off zone"},
                {4002, "Rotary Valve: Negative temperature detected turning off zone."},
                {4003, "Transfer Line: Overheated.  Turning off zone"},
                {4004, "Transfer Line: Negative temperature detected turning off zone."},
                {4005, "Sample: Overheated.  Turning off zone"},
                {4006, "Sample: Negative temperature detected turning off zone."}
                #endregion                
            };
        }
    }
}
