/*
 * Combines the received and processed data contracts with a board number.
 */
namespace Belrador.SL2.Interfaces
{
    internal interface IUnicardDataEvents : INotifyDataReceived, INotifyDataProcessed, IDataReceived, IDataProcessed
    {
        byte BoardNumber { get; }
    }
}
