/*
 * Kinds of valve controller that a parameters model can be built for.
 */
namespace Belrador.IMS.Valves
{
    public enum ValveControllerType : int
    {
        Unknown,
        EightPort,
        SixteenPort,
        TwoWayEightPort,
        TwoWaySixteenPort
    }
}
