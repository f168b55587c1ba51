using Belrador.SL2.Interfaces;

namespace Belrador.SL2.Models
{
    public class HeaterConfig : IHeaterConfig
    {
        /// <summary>
        /// Creates a HeaterConfig for the Heater border defaults;
        /// </summary>
        /// <param name="c1">Default = 300.0</param>
        /// <param name="c2">Default = 50.0</param>
        /// <param name="c3">Default = 5.0</param>
        public HeaterConfig(bool isControllerEnabled, double c1 = 300.0, double c2 = 50, double c3 = 5)
        {
            IsControllerEnabled = isControllerEnabled;
            C1 = c1;
            C2 = c2;
            C3 = c3;
        }

        public bool IsControllerEnabled { get; private set; }
        public double C1 { get; private set; }
        public double C2 { get; private set; }
        public double C3 { get; private set; }
    }
}
