/*
 * Exposes the multi-position valve's current setting as one read-only integer.
 */
namespace Belrador.SL2.Interfaces
{
    internal interface IMultiPositionValves
    {
        int MultiPositionValve
        {
            get;
        }
    }
}
