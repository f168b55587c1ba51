/*
 * Exposes a read-only flag telling whether data has been received.
 */
namespace Belrador.SL2.Interfaces
{
    internal interface IDataReceived
    {
        bool IsDataReceived
        {
            get;
        }
    }
}
