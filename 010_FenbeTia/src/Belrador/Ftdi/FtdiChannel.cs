/*
 * The channels of a multi-channel FTDI USB-serial device; the driver names them A, B, C and D.
 */
namespace Belrador.Ftdi
{
    public enum FtdiChannel
    {
        Channel1,
        Channel2,
        Channel3,
        Channel4
    }
}
