/*
 * Adjusts a zone heater's configured offset from a window of recent thermocouple readings.
 * TemperatureZoneController.Control passes the queue to Control, which sorts the window into one
 * of several cases: heater driving hard, cooling, oscillating around the setpoint, or lying
 * entirely above or below it. Control then picks a step for UpdateOffset from that case. Steps add
 * up in _Offset and are pushed back through the zone controller's SetHeaterConfig. A countdown as
 * long as the readings window allows at most one step per window of Control calls.
 */
using Belrador.MVVM.Models.Base;
using Belrador.SL2.Models;
using Prism.Events;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Belrador.SL2.Controllers.TemperatureZones
{
    internal class PowerController : EventAggregatorBase
    {
        /// <summary>
        /// Calls left before another offset step is allowed; UpdateOffset sets it and each enabled
        /// Control call lowers it, never below zero.
        /// </summary>
        private int _CountDown;

        private TemperatureZoneController _Controller;

        private bool _IsHeaterCooling;

        private bool _IsHeaterOn;

        private double _OscillationRange;

        /// <summary>
        /// Running sum of every accepted step; it becomes the offset argument of each new
        /// HeaterConfig.
        /// </summary>
        private double _Offset;

        private double _TemperatureReadingsMax;

        private double _TemperatureReadingsMin;

        public PowerController(EventAggregator eventAggregator,
            TemperatureZoneController controller) : base(eventAggregator)
        {
            _Controller = controller;
        }

        internal void ClearOffset()
        {
            // Only resets the sum; the heater config keeps its current offset until the next
            // UpdateOffset pushes a value counted from zero.
            _Offset = 0;
        }

        internal void Control(Queue<double> readings)
        {
            // While the config has the controller disabled, nothing is measured or adjusted and
            // the countdown does not advance.
            if (!_Controller.HeaterConfig.IsControllerEnabled) return;
        
            _IsHeaterOn = GetIsHeaterOn(readings);
            _IsHeaterCooling = GetIsHeaterCooling(readings);

            // An empty queue throws here from Max, so callers must supply at least one reading.
            _TemperatureReadingsMax = readings.Max();
            _TemperatureReadingsMin = readings.Min();
            _OscillationRange = GetOscillationRange();
            
            // The countdown advances before the early returns below, so it keeps running while the
            // heater is on or cooling.
            if (_CountDown > 0) _CountDown--;

            // No step until a nonzero setpoint has been set; heater on or cooling means the zone
            // is still far from the setpoint.
            if (_Controller.IsDefaultSetpointValue) return;

            if (_IsHeaterOn) return;

            if (_IsHeaterCooling) return;            

            // Example with setpoint 200: readings 195 to 212 with Value 205 oscillate (205 > 190,
            // 212 > 200, 195 <= 200) over a range of 17, so the offset drops by 20; a range of 7
            // drops it by 10, and a range under 5 is left alone.
            if (GetIsOscillating() && _OscillationRange >= 10)
            {
                UpdateOffset(-20);
            }
            else if (GetIsOscillating() && _OscillationRange >= 5)
            {
                UpdateOffset(-10);
            }
            else if (GetIsOscillating() && _OscillationRange < 5)
            {
                return;
            }        
            else if (AllReadingsAboveSetpoint())
            {
                // Reached only when not oscillating: every reading at least 2 above lowers by 10,
                // and every reading at least 2 below raises by only 2.
                UpdateOffset(-10);
            }
            else if (AllReadingsBelowSetpoint())
            {
                UpdateOffset(2);
            }
            else if ((_Controller.Value > _Controller.Setpoint) && (_OscillationRange > 15))
            {
                // Last case: Value above the setpoint with a window spread of more than 15 lowers
                // by 20.
                Debug.WriteLine("Wild Oscillation > 15");
                UpdateOffset(-20);
            }
            else
            {
                return;
            }
        }

        private bool AllReadingsAboveSetpoint()
        {
            // The minimum stands for the whole window: if it is at least setpoint + 2, every
            // reading is.
            return _TemperatureReadingsMin >= _Controller.Setpoint + 2;
        }

        private bool AllReadingsBelowSetpoint()
        {
            return _TemperatureReadingsMax <= _Controller.Setpoint - 2;
        }

        private bool GetIsHeaterCooling(Queue<double> value)
        {
            var count = 0;
            foreach (var reading in value)
            {
              // Readings more than 10 above the setpoint; with 10 readings, 8 (0.8) counts as
              // cooling and 7 (0.7) does not.
              if (reading > _Controller.Setpoint + 10) count++;
            }

            // On an empty queue this is 0/0, which is NaN and fails the comparison.
            var pecentage = (double)count / value.Count();
            if (pecentage >= .75) return true;
            return false;
        }

        private bool GetIsHeaterOn(Queue<double> value)
        {
            var count = 0;
            foreach (var reading in value)
            {
                if (reading < _Controller.Setpoint - 10) count++;
            }

            var pecentage = (double)count / value.Count();
            if (pecentage >= .75) return true;
            return false;
        }

        private bool GetIsOscillating()
        {
            // Oscillating needs Value above setpoint - 10 and a window with a reading above the
            // setpoint and one at or below it.
            if (_Controller.Value > _Controller.Setpoint - 10)
                if ((_TemperatureReadingsMax > _Controller.Setpoint) && (_TemperatureReadingsMin <= _Controller.Setpoint)) return true;

            return false;
        }

        private double GetOscillationRange()
        {
            return _TemperatureReadingsMax - _TemperatureReadingsMin;
        }

        private void UpdateOffset(int offset)
        {
            if (_CountDown != 0) return;
            // Blocks further steps for TemperatureReadingsSize calls; with size 10, the next step
            // can land on the tenth Control call after this one.
            _CountDown = _Controller.TemperatureReadingsSize;
            _Offset += offset;
            // Rebuilds the config with the sum as the second argument, keeping the enabled flag,
            // C2 and C3 from the current config.
            _Controller.SetHeaterConfig(new HeaterConfig(_Controller.HeaterConfig.IsControllerEnabled,
                                                         _Offset, 
                                                         _Controller.HeaterConfig.C2, 
                                                         _Controller.HeaterConfig.C3));
        }
    }
}
