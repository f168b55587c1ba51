/*
 * Holds a display-side copy of a temperature zone for binding. Heater max, heater power, the
 * safety flag and the setpoint are set inside the assembly and raise change notification. Status
 * shows the value and setpoint as whole numbers. Status has no field of its own, so the class
 * raises "Status" itself: when Setpoint changes, and through a handler on its own PropertyChanged
 * when Value changes. Dispose removes that handler.
 */
using System;
using System.ComponentModel;

using Belrador.SL2.Interfaces;

namespace Belrador.SL2.Models
{
    [System.Diagnostics.DebuggerStepThrough]
    public partial class TemperatureZoneItem : BindableCalibrationItem<Double>, ITemperatureZone<Double>
    {
        #region ITemperatureZone Members

        public ITemperatureZoneController<Double> Controller
        {
            // Throws on every access; this item holds data only and has no controller.
            get { throw new NotSupportedException(); }
        }

        private byte _HeaterMax;
        public byte HeaterMax
        {
            get { return _HeaterMax; }
            internal set { SetProperty(ref _HeaterMax, value); }
        }

        private byte _HeaterPower;
        public byte HeaterPower
        {
            get { return _HeaterPower; }
            internal set { SetProperty(ref _HeaterPower, value); }
        }

        private bool _IsSafetyTripped;
        public bool IsSafetyTripped
        {
            get { return _IsSafetyTripped; }
            internal set { SetProperty(ref _IsSafetyTripped, value); }
        }

        private double _Setpoint;
        public double Setpoint
        {
            get { return _Setpoint; }
            internal set
            {
                // Status is announced only when the setpoint actually changed, because SetProperty
                // returns false for an equal value.
                if (SetProperty(ref _Setpoint, value))
                    OnPropertyChanged("Status");
            }
        }

        public string Status
        {
            get
            {
                // Value 98.7 and setpoint 100 give "99 (100)".
                return string.Format(
                    "{0} ({1})",
                    Value.ToString("N0"),
                    _Setpoint.ToString("N0"));
            }
        }
        #endregion
    }

    public partial class TemperatureZoneItem
    {
        #region Constructors

        public TemperatureZoneItem(string name)
            : base(name)
        {
            // Subscribing here means Status follows Value from construction on.
            SubscribeToEvents();
        }

        #endregion Constructors
    }

    public partial class TemperatureZoneItem : IDisposable
    {
        #region Fields

        private bool _Disposed;

        #endregion Fields

        #region Destructors

        ~TemperatureZoneItem()
        {
            // The finalizer path skips unsubscribing and only marks the item disposed.
            Dispose(false);
        }

        #endregion Destructors

        #region Methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Further Dispose calls do nothing.
            if (_Disposed) return;
            if (disposing)
            {
                UnsubscribeFromEvents();
            }
            _Disposed = true;
        }

        #endregion Methods
    }

    public partial class TemperatureZoneItem//EventHandling
    {
        #region Methods

        private void SubscribeToEvents()
        {
            PropertyChanged += TemperatureZoneItem_PropertyChanged;
        }

        private void TemperatureZoneItem_PropertyChanged(
            object sender,
            PropertyChangedEventArgs e)
        {
            // This string must match the base Value property's name, which its setter raises
            // through SetProperty.
            if (e.PropertyName == "Value")
                OnPropertyChanged("Status");
        }

        private void UnsubscribeFromEvents()
        {
            PropertyChanged -= TemperatureZoneItem_PropertyChanged;
        }

        #endregion Methods
    }
}
