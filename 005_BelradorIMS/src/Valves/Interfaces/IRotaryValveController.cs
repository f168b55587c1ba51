/*
 * Rotary valve controller contract. It reports the port number, position, half-position support,
 * and communication, move and error state. It moves by target position or by raw steps, gives the
 * target voltage for a position, and can reset its counters and error flag.
 */
using Belrador.IMS.Enums;

namespace Belrador.IMS.Valves.Interfaces {
    public interface IRotaryValveController {
        byte Comport { get; }
        bool HasHalfPosition { get; }
        bool IsCommunicating { get; }
        bool IsValveErrored { get; }
        bool IsValveMoveFinished { get; }
        CommonValvePosition Position { get; }
        string ValveStatusMessage { get; }

        void Communicate();
        void Refresh();
        double GetTargetVoltage(CommonValvePosition position);
        void MoveValveXSteps(int steps);
        void ResetValveCounters();
        void ResetIsValveErrored();
        bool SetPosition(CommonValvePosition position);
    }
}
