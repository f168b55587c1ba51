/*
 * Declares the commands on a temperature zone: shutting down or turning off the heater, and
 * setting the heater maximum and setpoint with a bool result. It also covers resetting safety and
 * status queries.
 */
using Belrador.MVVM.Models;

namespace Belrador.SL2.Interfaces
{
    public interface ITemperatureZoneController<TValue> : IRefreshable
    {
        void ShutDownHeater();
        void TurnOffHeater(double setpoint = 0);
        bool SetHeaterMax(byte value);
        bool SetSetpoint(TValue value);
        void ResetSafety();
        string DebugStatus { get; }
        bool IsHeating(double offset = 0);
        string GetStatus();
        string GetStatus(string prefix);
    }
}
