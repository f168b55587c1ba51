namespace Belrador.Common.Formats
{
    /// <summary>
    /// Used to convert double formated temperatures to strings that can be displayed
    /// </summary>
    public static class FormatTemperatures
    {
        /// <summary>
        /// Formats actual temperature as celsius and setpoint as celsius
        /// </summary>
        /// <param name="message">Message that should proceed the formated temperatures</param>
        /// <param name="actual">Actual temperature displayed with celsius unit of measure</param>
        /// <param name="setpoint">Setpoint temperature displayed with celsius unit of measure</param>
        public static string TemperatureStatus(string message, double actual, double setpoint)
        {
            return string.Format("{0} {1} ({2})°C", message, actual.ToString("N0"), setpoint.ToString("N0"));
        }
    }
}
