/*
 * A calibrated temperature component that keeps a rolling window of recent readings, 20 by
 * default, and the slope between the oldest and newest of them. SetValue adds the reading to the
 * window and recomputes the slope before the base stores the value.
 */
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;

using Prism.Events;

using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Belrador.SL2.Models
{
    internal class ThermoCouple : ComponentCalibration<ThermoCoupleEvent, ThermoCoupleEventArgs, double>
    {
        private Queue<double> _Readings;
        private readonly int _DefaultReadingsSize = 20;

        #region Constructors

        public ThermoCouple(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, boardNumber, key, name)
        {
            _Readings = new Queue<double>(_DefaultReadingsSize);
            TemperatureReadingsSize = _DefaultReadingsSize;
        }

        #endregion Constructors

        #region Methods

        public double? Slope { get; private set; }
        public double? Rise { get; private set; }
        public double? Run { get; private set; }
        public int TemperatureReadingsSize { get; private set; }
        public void SetTemperatureReadingsSize(int value)
        {
            this.TemperatureReadingsSize = value;
        }
        public override bool SetValue(double value)
        {
            AddValue(value);
            GetSlope();
            return base.SetValue(value);
        }

        private void AddValue(double value)
        {
            // Trims until there is room for one more reading, so the count ends equal to the size.
            // Shrinking the size drops several old readings at once, and a size of zero or less
            // keeps only the new reading.
            while (_Readings.Count > 0 && _Readings.Count >= TemperatureReadingsSize)
                _Readings.Dequeue();
            _Readings.Enqueue(value);
        }

        private void GetSlope()
        {
            // Slope, Rise and Run keep their previous values, null at first, until the window is
            // full.
            if (_Readings.Count < TemperatureReadingsSize)
                return;

            // X is the reading index, so the slope is change per reading: 20 readings from 100 to
            // 119 give rise 19, run 19 and slope 1.
            var p0 = new Point(0, _Readings.First());
            var p1 = new Point(_Readings.Count - 1, _Readings.Last());

            this.Slope = CalcSlope(p0, p1);
        }

        private double CalcSlope(Point p1, Point p2)
        {
            this.Rise = p2.Y - p1.Y;
            this.Run = p2.X - p1.X;

            if (this.Rise == 0) return 0; //if rise is 0, slope = 0
            else return this.Rise.Value / Run.Value; //Rise over run
        }

        internal Queue<double> TemperatureReadings()
        {
            // Returns a copy, so changes to it leave the window untouched.
            return new Queue<double>(_Readings.ToArray());
        }

        #endregion Methods
    }
}
