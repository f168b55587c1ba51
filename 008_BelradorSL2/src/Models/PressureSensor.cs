/*
 * A calibrated pressure component that converts each raw reading to pressure before storing it. It
 * scales by SensorRange, which starts at 50 and can be changed through SetSensorRange.
 */
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;

using Prism.Events;

using System;

namespace Belrador.SL2.Models
{
    internal class PressureSensor : ComponentCalibration<PressureSensorEvent, PressureSensorEventArgs, Double>, IPressureSensorConfig, ICanPublishEvents
    {
        #region Constructors

        public PressureSensor(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, boardNumber, key, name)
        {
            SensorRange = 50;
        }

        #endregion Constructors

        #region Methods

        private double Calculate(Double value)
        {
            // The raw value is taken as a fraction of 4096, then multiplied by the range: 1000
            // with range 50 gives 0.244140625 * 50 = 12.20703125, rounded to 12.207.
            return Math.Round(value / 4096 * SensorRange, 4);
        }

        public override bool SetValue(Double value)
        {
            return base.SetValue(Calculate(value));
        }

        #endregion Methods

        #region Properties

        public double SensorRange { get; private set; }

        #endregion Properties

        #region IPressureSensorConfig Members

        public void SetSensorRange(double value)
        {
            this.SensorRange = value;
        }

        #endregion IPressureSensorConfig Members
    }
}
