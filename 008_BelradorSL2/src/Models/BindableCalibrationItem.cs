
/*
 * Holds a named calibration value for data binding. Value raises change notification when it
 * changes and can only be set inside the assembly. Gain and Zero are separate calibration
 * components keyed and named by the same name.
 */
using Belrador.SL2.Models.Base;

using Prism.Mvvm;

using System;

namespace Belrador.SL2.Models
{
    public class BindableCalibrationItem<TValue> : BindableBase, ICalibration<TValue>
    {
        #region Calibration<TValue> Members
        public ICalibrationItem<Int32> Gain { get; private set; }
        public string Name { get; private set; }
        private TValue _Value;
        public TValue Value
        {
            get { return _Value; }
            internal set { SetProperty(ref _Value, value); }
        }
        public ICalibrationItem<Int32> Zero { get; private set; }
        #endregion

        #region Constructors
        public BindableCalibrationItem(string name)
        {
            this.Name = name;
            // default(EventAggregator) is null, so both components are created with no aggregator
            // and board 0.
            this.Gain = new Gain(default(Prism.Events.EventAggregator), 0, name, name);
            this.Zero = new Zero(default(Prism.Events.EventAggregator), 0, name, name);
        }
        #endregion

        public void Refresh()
        {
            throw new NotSupportedException();
        }
    }
}
