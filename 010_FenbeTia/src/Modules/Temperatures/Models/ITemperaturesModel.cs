/*
 * Exposes integer bake-out and idle setpoints for six zones, from the gripper through the transfer
 * line to 7200, plus a bake-out timeout as a double. Aux1 and Aux2 have no setpoints here.
 */
namespace FenbeTia.Modules.Temperatures.Models
{
    internal interface ITemperaturesModel
    {
        // Bake Out Temps
        double BakeOutTimeOut { get; }
        int BakeOutGripper { get; }
        int BakeOutTransferLine { get; }
        int BakeOutOven { get; }
        int BakeOutLoop { get; }
        int BakeOutLineJunction { get; }
        int BakeOutTranferLineTo7200 { get; }

        //Idle Temps
        int IdleGripper { get; }
        int IdleTransferLine { get; }
        int IdleOven { get; }
        int IdleLoop { get; }
        int IdleLineJunction { get; }
        int IdleTranferLineTo7200 { get; }
    }
}
