/*
 * Reports whether communication is currently active, as one read-only flag.
 */
namespace Belrador.SL2.Interfaces
{
    internal interface ICommunication
    {
        bool IsCommunicating
        {
            get;
        }
    }
}
