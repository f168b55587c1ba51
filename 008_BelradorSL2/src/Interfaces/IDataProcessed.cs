/*
 * Exposes a read-only flag telling whether data has been processed.
 */
namespace Belrador.SL2.Interfaces
{
    internal interface IDataProcessed
    {
        bool IsDataProcessed
        {
            get;
        }
    }
}
