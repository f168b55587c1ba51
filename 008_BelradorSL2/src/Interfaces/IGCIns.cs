/*
 * Exposes the two GC input states as read-only boolean flags.
 */
namespace Belrador.SL2.Interfaces
{
    internal interface IGCIns
    {
        bool GCIn1
        {
            get;
        }
        bool GCIn2
        {
            get;
        }
    }
}
