/*
 * Keeps a fixed table of numbered status texts, some of which are composite-format templates, and
 * returns either the raw text or the template filled with caller arguments. The filling path
 * checks the argument count against the template's placeholders before formatting. It reports
 * problems as returned text rather than exceptions, except for an unknown key.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belrador.Common.Globalization.Dictionaries
{
    public static class MessageDictionary
    {
        private static Dictionary<int, string> _Messages = GetMessageDictionary();

        public static Dictionary<int, string> Messages { get { return _Messages; } }

        public static string GetMessage(int key)
        {
            // Returns the table text as is; an unknown key throws KeyNotFoundException.
            return string.Format("{0}", Messages[key]);
        }

        /// <summary>
        /// The checks count brace characters rather than parse placeholders: key 311 holds {0}, {1}
        /// and {2}, so exactly three arguments are needed. A template that repeats {0} counts it
        /// twice, and a text with no placeholders needs zero arguments.
        /// </summary>
        public static string GetMessageWithProvidedParameters(int key, params object[] args)
        {
            // Only an explicit null array reaches this branch; calling with no arguments passes an
            // empty array.
            if (args == null)
                return "Message Error: No parameters provided";

            string message = GetMessage(key);

            int beginningCount = message.Count(c => c.Equals('{'));

            int endingCount = message.Count(c => c.Equals('}'));

            if (beginningCount != endingCount)
                return "Message Error: parameter brackets within message do not match";

            if (args.Count() != beginningCount)
                return "Message Error: provided number of parameters does not match the expected parameters within message";

            try
            {
                return string.Format(message, args);
            }
            catch
            {
                // Any formatting failure returns the unfilled template instead of throwing.
                return message;
            }
        }

        private static Dictionary<int, string> GetMessageDictionary()
        {
            return new Dictionary<int, string>()
            {
                {1,"Starting..."},
                {2,"Homing the 7650."},
                {3, "Starting Sequence."},
                {4, "Caching Data."},
                {5, "Saving Data."},
                {6, "Processing."},
                {7, "Finished."},
                {8, "Aborted."},
                {9,"Homing the 7410."},
                {301, "High Vac Pump Not Ready - Wait for Ready status then try again" },
                {302, "High Vac Not Started During Boot-up\rInstrument is a 3100A" },
                {303, "High Vac Not Started During Boot-up\rThe start during boot-up option is currently disabled" },
                {304, "High Vac Not Started During Boot-up\rHigh Vac Pump was not running at time of boot-up" },
                {305, "High Vac Not Started During Boot-up\rManifold psia is above minimum threshold of {0}" },
                {310, "Leak check PASSED - {0} mtorr reached" },
                {311, "Leak Check FAILED - Vacuum pressure did not reach {0} mtorr\rWhile maintaining a pressure drop of at least {1} mtorr/minute or {2} psia/minute" },
                {312, "Leak Check FAILED - Canister Port Open\rCap Off All Positions and Repeat Leakcheck" }
                };
        }
    }
}
