/*
 * Exposes two LED states as read-only booleans, LED1 and LED2.
 */
namespace FenbeTia.Infrastructure.Interfaces
{
    internal interface ILEDs
    {
        bool LED1 { get; }
        bool LED2 { get; }
    }
}
