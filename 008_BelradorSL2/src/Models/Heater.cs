/*
 * Models a heater as a double-valued component that can also be switched and read as on/off
 * through the bool interfaces. A bool write that changes the value publishes a SolenoidEvent if
 * publishing is on. It owns HeaterMax and HeaterPower sub-components built with the same
 * aggregator, board, key and name, and keeps their publish switch in step with its own. Controller
 * settings are read through IHeaterConfig from a replaceable config object. VT1 and VT2 are plain
 * storage.
 */
using Belrador.Common.Functions.Converters;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;

using Prism.Events;


namespace Belrador.SL2.Models
{
    internal class Heater : ComponentValue<HeaterEvent, HeaterEventArgs, double>, IComponentSetValue<bool>, IComponentValue<bool>, IHeaterConfig
    {
        #region Fields

        private HeaterConfig _HeaterConfig;
        private HeaterMax _HeaterMax;
        private HeaterPower _HeaterPower;
        private double _HeaterVT1;
        private double _HeaterVT2;
        #endregion Fields

        #region Constructors

        public Heater(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, boardNumber, key, name)
        {
            // This default config stays in use until SetHeaterConfig replaces it.
            _HeaterConfig = new HeaterConfig(false, 300, 50, 5);
            this.HeaterMax = new HeaterMax(eventAggregator, boardNumber, key, name);
            this.HeaterPower = new HeaterPower(eventAggregator, boardNumber, key, name);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Without this forwarding, HeaterMax and HeaterPower would keep their own switch when the
        /// heater's switch is changed.
        /// </summary>
        public override void SetCanPublishEvents(bool value)
        {
            base.SetCanPublishEvents(value);
            this.HeaterMax.SetCanPublishEvents(value);
            this.HeaterPower.SetCanPublishEvents(value);
        }

        #endregion Methods

        #region Properties

        public HeaterMax HeaterMax
        {
            get { return _HeaterMax; }
            private set { _HeaterMax = value; }
        }

        public HeaterPower HeaterPower
        {
            get { return _HeaterPower; }
            private set { _HeaterPower = value; }
        }

        #endregion Properties

        #region IComponentSetValue<bool> Members
        
        bool IComponentSetValue<bool>.SetValue(bool value)
        {
            // The bool goes through BoolToDouble; the event then carries Value converted back with
            // DoubleToBool, so subscribers see what was actually stored.
            bool result = base.SetValue(ConvertTo.BoolToDouble(value));
            if (result && CanPublishEvents)
                EventAggregator
                    .GetEvent<SolenoidEvent>()
                    .Publish(new SolenoidEventArgs(
                        ConvertTo.DoubleToBool(this.Value),
                        BoardNumber,
                        Name,
                        Key));
            return result;
        }

        bool IComponentValue<bool>.Value
        {
            get { return ConvertTo.DoubleToBool(this.Value); }
        }

        #endregion IComponentSetValue<bool> Members
        #region IHeaterConfig Members
        
        internal void SetHeaterConfig(HeaterConfig value)
        {
            // Replaces the whole config; IsControllerEnabled and C1 to C3 read from the new one on
            // their next access.
            _HeaterConfig = value;
        }
        internal IHeaterConfig HeaterConfig
        {
            get { return _HeaterConfig; }
        }
        public bool IsControllerEnabled
        {
            get { return _HeaterConfig.IsControllerEnabled; }
            
        }
        public double C1
        {
            get { return _HeaterConfig.C1; }
        }

        public double C2
        {
            get { return _HeaterConfig.C2; }
        }

        public double C3
        {
            get { return _HeaterConfig.C3; }
        }
        #endregion IHeaterConfig Members

        internal double HeaterVT1
        {
            get { return _HeaterVT1; }
            // There is no validation or change notification; TemperatureZone reads and writes
            // these through its own HeaterVT1 and HeaterVT2.
            set { _HeaterVT1 = value; }
        }

        internal double HeaterVT2
        {
            get { return _HeaterVT2; }
            set { _HeaterVT2 = value; }
        }
    }
}
