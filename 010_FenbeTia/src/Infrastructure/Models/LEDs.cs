/*
 * Maps two LED outputs of the unicard controller to boolean properties. Each get or set fetches
 * the LED again by its name "LED1" or "LED2".
 */
using FenbeTia.Infrastructure.Interfaces;

namespace FenbeTia.Infrastructure.Models
{
    // Implementations
    internal class LEDs :
        ILEDs
    {
        // Variables
        private Belrador.SL2.Interfaces.IUnicardController _UnicardController;

        // Constructors
        internal LEDs(Belrador.SL2.Interfaces.IUnicardController controller)
        {
            this._UnicardController = controller;
        }

        // Properties
        public bool LED1
        {
            // The string must match the LED's name in the controller; the property name itself is
            // not used for the lookup.
            get => this._UnicardController.GetLED("LED1").Value;
            set => this._UnicardController.GetLED("LED1").SetValue(value);
        }

        public bool LED2
        {
            get => this._UnicardController.GetLED("LED2").Value;
            set => this._UnicardController.GetLED("LED2").SetValue(value);
        }
    }
}
