namespace Belrador.Common.Formats
{
    /// <summary>
    /// Used to convert double formated times to strings that can be displayed
    /// </summary>
    public static class FormatDateTime
    {
        /// <summary>
        /// Formats actual time as minutes and setpoint as minutes
        /// </summary>
        /// <param name="message">Message that should proceed the formated time</param>
        /// <param name="actual">Actual time displayed with minutes unit of measure</param>
        /// <param name="setpoint">Setpoint time displayed with minutes unit of measure</param>
        public static string FormatMinutes(string message, double actual, double setpoint)
        {
            return string.Format("{0} {1} ({2}) min", message, actual.ToString("N2"), setpoint.ToString("N2"));
        }

        /// <summary>
        /// Formats actual time as seconds and setpoint as seconds
        /// </summary>
        /// <param name="message">Message that should proceed the formated time</param>
        /// <param name="actual">Actual time displayed with seconds unit of measure</param>
        /// <param name="setpoint">Setpoint time displayed with seconds unit of measure</param>
        public static string FormatSeconds(string message, double actual, double setpoint)
        {
            return string.Format("{0} {1} ({2}) sec", message, actual.ToString("N0"), setpoint.ToString("N0"));
        }
    }
}
