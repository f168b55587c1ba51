/*
 * Exposes the two GC output states as read-only boolean flags.
 */
namespace Belrador.SL2.Interfaces
{
    internal interface IGCOuts
    {
        bool GCOut1
        {
            get;
        }
        bool GCOut2
        {
            get;
        }
    }
}
