/*
 * Defines how callers reach controller components by name: analog inputs and outputs, GC inputs
 * and outputs, LEDs, valves, pressure and voltage sensors, solenoids and temperature zones.
 * Several kinds can also be fetched as whole collections. Further members refresh a single
 * component, save calibration data, send a link-active signal, set the GC model flag and shut
 * down.
 */
using Belrador.SL2.Models.Base;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Belrador.SL2.Interfaces
{
    public interface IUnicardController
    {
        bool IsCommunicating { get; }

        //Name is an argument.  If not provided, the name of the calling member is used.
        ICalibration<double> GetAnalogIn([CallerMemberName] string name = null);

        /// <summary>
        /// Returns the dictionary's value view, which reflects later additions and removals rather
        /// than being a snapshot.
        /// </summary>
        Dictionary<string, ICalibration<double>>.ValueCollection GetAnalogIns();

        /// <summary>
        /// With isValve the result is an on/off component; the name-only overload returns a
        /// byte-valued one. Both default the name to the caller.
        /// </summary>
        IComponentSetValue<bool> GetAnalogOut(bool isValve, [CallerMemberName] string name = null);
        IComponentSetValue<byte> GetAnalogOut([CallerMemberName] string name = null);

        IComponentValue<bool> GetGCIn([CallerMemberName] string name = null);

        IComponentSetValue<bool> GetGCOut([CallerMemberName] string name = null);

        IComponentSetValue<bool> GetLED([CallerMemberName] string name = null);

        IComponentSetValue<int> GetMultiPositionValve([CallerMemberName] string name = null);

        ICalibration<double> GetPressureSensor([CallerMemberName] string name = null);

        Dictionary<string, ICalibration<double>>.ValueCollection GetPressureSensors();

        IComponentSetValue<bool> GetSolenoid([CallerMemberName] string name = null);

        Dictionary<string, IComponentSetValue<bool>>.ValueCollection GetSolenoids();

        ITemperatureZone<bool> GetTemperatureZone(bool isValve, [CallerMemberName] string name = null);
        ITemperatureZone<double> GetTemperatureZone([CallerMemberName] string name = null);

        Dictionary<string, ITemperatureZone<double>>.ValueCollection GetTemperatureZones();
        ICalibration<double> GetVoltageSensor([CallerMemberName] string name = null);

        /// <summary>
        /// Unlike the getters, this name has no caller-name default and must always be passed
        /// explicitly.
        /// </summary>
        void RefreshComponent(string name);

        void SaveCalibrationData();

        void SendLinkActive();

        void SetIsGC6890or7890(bool value);

        void ShutDown();
    }
}
