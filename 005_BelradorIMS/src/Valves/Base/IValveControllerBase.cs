/*
 * Contract for a step-driven valve: start a move, poll completion and error state, read status,
 * and reset counters.
 */
namespace Belrador.IMS.Valves.Base
{
	public interface IValveControllerBase
	{
		bool IsValveErrored { get; }
        void MoveValveXSteps(int steps);
        bool IsValveMoveFinished { get; }
        void ResetValveCounters();
        string ValveStatusMessage { get; }
    }
}
