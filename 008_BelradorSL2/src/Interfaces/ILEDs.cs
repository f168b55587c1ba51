/*
 * Exposes the on/off state of two LEDs as read-only flags.
 */
namespace Belrador.SL2.Interfaces
{
    internal interface ILEDs
    {
        bool LED1
        {
            get;
        }
        bool LED2
        {
            get;
        }
    }
}
