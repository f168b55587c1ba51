using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using Prism.Events;
using System.Diagnostics;

namespace Belrador.SL2.Models
{
    /// <summary>
    /// Model used to interact with the voltage sensor component
    /// </summary>
    [DebuggerStepThrough]
    internal class VoltageSensor : ComponentCalibration<VoltageSensorEvent, VoltageSensorEventArgs, double>, IVoltageSensorConfig
    {
        #region ***** Constructor *****

        public VoltageSensor(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, boardNumber, key, name)
        {
            this.ValueMultiple = 1;
        }

        #endregion

        #region ***** Private Fields *****

        private double _ValueMultiple;
        public double ValueMultiple
        {
            get { return _ValueMultiple; }
            private set { _ValueMultiple = value; }
        }

        #endregion

        #region ***** Public Methods *****

        /// <summary>
        /// Sets the value after multipling the value by the value multiplier
        /// </summary>
        public override bool SetValue(double value)
        {
            return base.SetValue(value * ValueMultiple);
        }

        /// <summary>
        /// Sets the value multiple used by SetValue
        /// </summary>
        public void SetValueMultiple(double value)
        {
            ValueMultiple = value;
        }
        #endregion
    }
}
