using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using Prism.Events;
using System.Diagnostics;

namespace Belrador.SL2.Models
{
    /// <summary>
    /// Model used to interact with a component's zero value
    /// </summary>
    [DebuggerStepThrough]
    internal class Zero : ComponentValue<ZeroEvent, ZeroEventArgs, int>, ICalibrationItem<int>
    {
        #region ***** Constructor *****

        public Zero(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, boardNumber, key, name)
        {
            //Default constructor sets to 180
            SetValue(180); 
            _Setpoint = new Setpoint(eventAggregator, boardNumber, key, name);

            SetCanPublishEvents(true);
        }

        #endregion

        #region ***** Private Fields *****
        private Setpoint _Setpoint;

        #endregion

        #region ***** Public Properties *****

        /// <summary>
        /// Setpoint for the Zero. Changing this value will update the hardware 
        /// once ApplySetpoint is called.
        /// </summary>
        public int Setpoint
        {
            get { return _Setpoint.Value; }
            set 
            {
                if (_Setpoint.SetValue(value))
                    OnPropertyChanged("Setpoint");
            }
        }

        /// <summary>
        /// Applies the setpoint value to the Zero
        /// </summary>
        public void ApplySetpoint()
        {
            this.SetValue(_Setpoint.Value);
        }

        /// <summary>
        /// Convenience method to load the Zero into the Setpoint
        /// </summary>
        public void LoadSetpoint()
        {
            this.Setpoint = this.Value;
        }

        #endregion

    }
}
