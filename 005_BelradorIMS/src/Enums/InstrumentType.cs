/*
 * Instrument models the system tells apart, numbered from zero in declaration order.
 */
namespace Belrador.IMS.Enums
{
    public enum InstrumentType : int
    {
        E7650,
        E7200,
        E7016D,
        E7410,
        E7650HS,
        E1900,
        E1916,
        XYRobot20w42t15
    }
}
