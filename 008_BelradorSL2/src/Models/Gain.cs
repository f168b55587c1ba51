/*
 * An int calibration component that also holds a pending Setpoint, a separate component with the
 * same board, key and name. Setpoint edits stay pending until ApplySetpoint copies them into the
 * live value; LoadSetpoint copies the other way.
 */
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;

using Prism.Events;

using System;

namespace Belrador.SL2.Models
{
    internal class Gain : ComponentValue<GainEvent, GainEventArgs, int>, ICalibrationItem<Int32>
    {
        #region Fields

        private Setpoint _Setpoint;

        #endregion Fields

        #region Constructors

        public Gain(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, boardNumber, key, name)
        {
            // 1200 is stored before the Setpoint exists and before publishing is switched on at
            // the end of the constructor.
            SetValue(1200);
            _Setpoint = new Setpoint(eventAggregator, boardNumber, key, name);
            SetCanPublishEvents(true);
        }

        #endregion Constructors

        #region Methods

        public int Setpoint
        {
            get { return _Setpoint.Value; }
            set { if (_Setpoint.SetValue(value)) this.OnPropertyChanged("Setpoint"); }
        }

        public void ApplySetpoint()
        {
            SetValue(_Setpoint.Value);
        }

        public void LoadSetpoint()
        {
            this.Setpoint = Value;
        }
        #endregion Methods
    }
}
