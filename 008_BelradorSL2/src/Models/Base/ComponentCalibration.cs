/*
 * Base for calibrated components: it adds a Gain item and a Zero item, built with the same
 * aggregator, board, key and name as the component, and can produce a CalibrationItem holding
 * their current values. Equality compares name, board and value only.
 */
using System;
using Belrador.MVVM.Events;
using Belrador.SL2.Models.Serializable;
using Prism.Events;
namespace Belrador.SL2.Models.Base
{
	internal abstract class ComponentCalibration<TEvent, TEventArgs, TValue> : ComponentValue<TEvent, TEventArgs, TValue>, IEquatable<ComponentCalibration<TEvent, TEventArgs, TValue>>, ICalibrationSetValue<TValue>
		where TEvent : PubSubEvent<TEventArgs>, new() 
		where TEventArgs : GenericChangedEventArgs<TValue>, IPropertyChangedEventArgs, new()

	{
		private Zero _Zero;
		private Gain _Gain;
		//Default constructor is needed for SOAP
		public ComponentCalibration() { }
		public ComponentCalibration(EventAggregator eventAggregator, byte boardNumber, string key, string name)
			: base(eventAggregator, boardNumber, key, name)
		{
			// Only this constructor creates the calibration items; after the parameterless
			// constructor, Gain and Zero stay null and GetCalibrationItem throws
			// NullReferenceException.
			_Gain = new Gain(eventAggregator, boardNumber, key, name);
			_Zero = new Zero(eventAggregator, boardNumber, key, name);
		}
		public virtual bool Equals(ComponentCalibration<TEvent, TEventArgs, TValue> other)
		{
			// Key, Gain and Zero are not compared, and a null other throws NullReferenceException.
			if (this.Name == other.Name && this.BoardNumber == other.BoardNumber && this.Value.Equals(other.Value))
				return true;
			return false;
		}

		internal CalibrationItem GetCalibrationItem()
		{
			// The snapshot copies the current integer values, so later calibration changes do not
			// alter an item already returned.
			CalibrationItem calibrationItem = new CalibrationItem();
			calibrationItem.Key = Key;
			calibrationItem.BoardNumber = this.BoardNumber;
			calibrationItem.Gain = this.Gain.Value;
			calibrationItem.Zero = this.Zero.Value;

			return calibrationItem;
		}

		public ICalibrationItem<Int32> Gain
		{
			get { return _Gain; }
		}

		public ICalibrationItem<Int32> Zero
		{
			get { return _Zero; }
		}
	}
}
