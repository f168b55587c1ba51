/*
 * Exposes six read-only on/off flags: four numbered solenoids and the two lines TwoPosA and
 * TwoPosB.
 */
namespace Belrador.SL2.Interfaces
{
    internal interface ISolenoids
    {
        bool Solenoid1
        {
            get;
        }
        bool Solenoid2
        {
            get;
        }
        bool Solenoid3
        {
            get;
        }
        bool Solenoid4
        {
            get;
        }
        bool TwoPosA
        {
            get;
        }
        bool TwoPosB
        {
            get;
        }
    }
}
