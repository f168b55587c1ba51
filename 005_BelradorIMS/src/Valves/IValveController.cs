/*
 * Valve controller contract in which the caller passes the measured voltage, both to set a
 * position and to read it back as text or as an enum.
 */
using Belrador.IMS.Enums;

namespace Belrador.IMS.Valves {
    public interface IValveController {
        bool IsCommunicating { get; }

        bool SetPosition(CommonValvePosition position, double currentVoltage);

        string GetCurrentPosition(double currentVoltage);

        CommonValvePosition GetCommonValvePosition(double currentVoltage);
    }
}
