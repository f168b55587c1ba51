/*
 * Models an analog input that stores each reading unchanged, as a pressure scaled by a sensor
 * range, or as a voltage, depending on two flags that the setters keep from both being true; gain
 * and zero come from ComponentCalibration.
 */
using System;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using Prism.Events;
namespace Belrador.SL2.Models
{
	[System.Diagnostics.DebuggerStepThrough]
	internal class AnalogIn : ComponentCalibration<AnalogInEvent, AnalogInEventArgs, double>, IAnalogInConfig
	{
		public AnalogIn(EventAggregator eventAggregator, byte boardNumber, string key, string name)
			: base(eventAggregator, boardNumber, key, name)
		{
			IsPressureSensor = false;
		}
		public bool IsPressureSensor
		{
			get;
			private set;
		}
		public bool IsVoltageSensor
		{
			get;
			private set;
		}
		/// <summary>
		/// For example, a raw 2048 with SensorRange 100 stores 50; SensorRange starts at 0, so
		/// pressure readings stay 0 until SetSensorRange is called.
		/// </summary>
		private double CalculatePressure(double value)
		{
			return Math.Round((value / 4096) * SensorRange, 4);
		}
		private double CalculateVoltage(double value)
		{
			return Math.Round(value / 1000, 4);
		}
		/// <summary>
		/// The pressure flag is tested first, although the setters already keep both flags from
		/// being true at once.
		/// </summary>
		public override bool SetValue(double value)
		{
			if (IsPressureSensor)
				return base.SetValue(CalculatePressure(value));
			else if (IsVoltageSensor)
				return base.SetValue(CalculateVoltage(value));
			else
				return base.SetValue(value);
		}
		public double SensorRange
		{
			get;
			private set;
		}
		public void SetSensorRange(double value)
		{
			this.SensorRange = value;
		}
			/// <summary>
			/// Setting false clears only this flag and leaves IsVoltageSensor unchanged.
			/// </summary>
			public void SetIsPressureSensor(bool value)
			{
				if(value)
					IsVoltageSensor = false;
				IsPressureSensor = value;
			}

			/// <summary>
			/// Setting false clears only this flag and leaves IsPressureSensor unchanged.
			/// </summary>
			public void SetIsVoltageSensor(bool value)
			{
				if(value)
					IsPressureSensor = false;
				IsVoltageSensor = value;
			}
	}
}
