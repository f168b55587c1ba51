/*
 * Converts between a Unicard model and the raw frames exchanged with its board. Each Process call
 * copies a 32-byte received frame and rebuilds the 16-byte outgoing frame from the model's
 * outputs; when asked, it also decodes the received bytes back into the model's inputs. Outgoing
 * bytes pack the analog outputs, the solenoid, valve, GC and LED bits, and heater power computed
 * for each temperature zone. Thermocouple readings are smoothed over the last five frames before
 * they are stored. The constructor builds the lookup tables and calls Process once without
 * received data, so GetOutput returns a complete frame before the first reply arrives; GetOutput
 * returns the live buffer, which later Process calls overwrite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Belrador.Common.Functions.Format.Numerics;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Base;
namespace Belrador.SL2.Lib
{
	internal class ProcessUnicard
	{
		private const byte SIXTYFOUR = 64;
		private const byte THIRTEEN = 13;
		private const Int32 V_OFFSET = 1750;
		private const Int32 V_OFFSET2 = 1543;
		private const Int32 V_SCALE = 5000;
		/// <summary>
		/// Sliding windows of up to five thermocouple readings for zones 1 to 4; Process keeps
		/// their counts equal by adding to and removing from all four together.
		/// </summary>
		private Queue<double> _H1Average;
		private Queue<double> _H2Average;
		private Queue<double> _H3Average;
		private Queue<double> _H4Average;
		private byte[] _Input;
		private byte[] _MPOS_WR;
		/// <summary>
		/// Outgoing frame: byte 0 holds the board and link flag, 1-6 the analog outputs, 7 the
		/// solenoids, 8 the valve and GC outputs, 9 the LEDs, 10-13 the heaters, 14 the watchdog
		/// and 15 the terminator.
		/// </summary>
		private byte[] _Output;
		private byte _RelayValve;
		/// <summary>
		/// Table built by InitializeTCCorrection and read by LookupCorrection.
		/// </summary>
		private Int16[] _TC_Correction;
		private Unicard _Unicard;
		public ProcessUnicard(Unicard unicard)
		{
			_Input = new byte[32];
			_Output = new byte[16];
			_Unicard = unicard;
			InitializeTCCorrection();
			InitializeMPOS();
			_H1Average = new Queue<double>(5);
			_H2Average = new Queue<double>(5);
			_H3Average = new Queue<double>(5);
			_H4Average = new Queue<double>(5);
			Process(_Input, false);
		}
		internal byte[] GetOutput()
		{
			return this._Output;
		}
		internal void Process(byte[] input, bool processReceivedData)
		{
			for (int i = 0; i < 32; i++)
				_Input[i] = 0;
			// The passed array must hold at least 32 bytes, or this copy throws
			// IndexOutOfRangeException.
			for (int i = 0; i < 32; i++)
				_Input[i] = input[i];
			// Adding 64 sets bit 6 of byte 0 while the link flag is up; for example, board 3 is
			// sent as 67. Convert.ToByte throws OverflowException for boards above 191.
			if (_Unicard.LinkActive)
				_Output[0] = Convert.ToByte(_Unicard.BoardNumber + 64);
			else
				_Output[0] = _Unicard.BoardNumber;
			// The flag is cleared after every frame, so bit 6 appears only in the first frame
			// built after LinkActive is set true again.
			_Unicard.LinkActive = false;
			//analogs
			_Output[1] = Bytes.Replace((byte)Bytes.LimitToByte(_Unicard.AnalogOut1.Value), (byte)'\r', (byte)'\f');
			_Output[2] = Bytes.Replace((byte)Bytes.LimitToByte(_Unicard.AnalogOut2.Value), (byte)'\r', (byte)'\f');
			_Output[3] = Bytes.Replace((byte)Bytes.LimitToByte(_Unicard.AnalogOut3.Value), (byte)'\r', (byte)'\f');
			_Output[4] = Bytes.Replace((byte)Bytes.LimitToByte(_Unicard.AnalogOut4.Value), (byte)'\r', (byte)'\f');
			_Output[5] = Bytes.Replace((byte)Bytes.LimitToByte(_Unicard.AnalogOut5.Value), (byte)'\r', (byte)'\f');
			_Output[6] = Bytes.Replace((byte)Bytes.LimitToByte(_Unicard.AnalogOut6.Value), (byte)'\r', (byte)'\f');
			// Bytes 7 to 9 pack digital outputs into single bytes; the Generate methods below
			// define the bit layouts.
			_Output[7] = Bytes.Replace((byte)Bytes.LimitToByte(GenerateSolenoids()), (byte)'\r', (byte)'\f');
			_Output[8] = Bytes.Replace((byte)Bytes.LimitToByte(GenerateGCStartAndMPOS()), (byte)'\r', (byte)'\f');
			_Output[9] = Bytes.Replace((byte)Bytes.LimitToByte(GenerateLEDsAndTwoPosValve()), (byte)'\r', (byte)'\f');
			//heaters
			GenerateHeaters();
			_Output[14] = 255; //watchdog
			// Byte 15 is 13, the same value as '\r'; every data byte above goes through
			// Bytes.Replace with '\r' (13) and '\f' (12) before it is stored.
			_Output[15] = 13;
			// The heater bytes above were computed from the previous frame's temperatures, because
			// zone values are only updated below; a call with processReceivedData false changes no
			// model input.
			if (processReceivedData)
			{
				// Setting LastProcess is what lets GenerateHeaters produce non-zero heater bytes
				// from the next call on.
				_Unicard.LastProcess = DateTime.Now;
				_RelayValve = _Input[1];
				// A BitArray built from a byte puts the least significant bit at index 0, so
				// indices 6 and 7 are the two highest bits of input byte 1.
				BitArray bits= new BitArray(new byte[] { _Input[1] });
				_Unicard.GCIn1 = IsGCReadyInverseGate(bits[6]);
				_Unicard.GCIn2 = IsGCReadyInverseGate(bits[7]);
				bits = null;
				// Only H1's count is checked because all four queues always gain and lose an entry
				// together; once it holds five, each queue drops its oldest reading before the new
				// one is added.
				if ((_H1Average.Count >= 5))
				{
					_H1Average.Dequeue();
					_H2Average.Dequeue();
					_H3Average.Dequeue();
					_H4Average.Dequeue();
				}
				// Zone 1 comes from bytes 8 and 9 and zone 4 from bytes 2 and 3, the reverse of
				// the zone numbering; each pair is low byte, then high byte.
				_H1Average.Enqueue(ConvertTC(_Unicard.TemperatureZone1, _Input[8], _Input[9]));
				_H2Average.Enqueue(ConvertTC(_Unicard.TemperatureZone2, _Input[6], _Input[7]));
				_H3Average.Enqueue(ConvertTC(_Unicard.TemperatureZone3, _Input[4], _Input[5]));
				_H4Average.Enqueue(ConvertTC(_Unicard.TemperatureZone4, _Input[2], _Input[3]));
				// Each zone is set to the mean of up to five readings, rounded to a whole number
				// with Math.Round's default to-even rule; for example, 20.4, 20.6 and 21.0 average
				// to 20.67 and store 21.
				_Unicard.TemperatureZone1.SetValue(Math.Round(_H1Average.Average(), 0));
				_Unicard.TemperatureZone2.SetValue(Math.Round(_H2Average.Average(), 0));
				_Unicard.TemperatureZone3.SetValue(Math.Round(_H3Average.Average(), 0));
				_Unicard.TemperatureZone4.SetValue(Math.Round(_H4Average.Average(), 0));
				//analog and voltage inputs
				_Unicard.AnalogIn1.SetValue(ConvertAnalog(_Unicard.AnalogIn1, _Input[10], _Input[11]));
				// Bytes 10 to 31 hold eleven low/high pairs in this order: analog inputs 1 to 6,
				// voltage sensors 3, 1 and 2, then pressure sensors 1 and 2.
				_Unicard.AnalogIn2.SetValue(ConvertAnalog(_Unicard.AnalogIn2, _Input[12], _Input[13]));
				_Unicard.AnalogIn3.SetValue(ConvertAnalog(_Unicard.AnalogIn3, _Input[14], _Input[15]));
				_Unicard.AnalogIn4.SetValue(ConvertAnalog(_Unicard.AnalogIn4, _Input[16], _Input[17]));
				_Unicard.AnalogIn5.SetValue(ConvertAnalog(_Unicard.AnalogIn5, _Input[18], _Input[19]));
				_Unicard.AnalogIn6.SetValue(ConvertAnalog(_Unicard.AnalogIn6, _Input[20], _Input[21]));
				_Unicard.VoltageSensor3.SetValue(ConvertAnalog(_Unicard.VoltageSensor3, _Input[22], _Input[23]));
				_Unicard.VoltageSensor1.SetValue(ConvertAnalog(_Unicard.VoltageSensor1, _Input[24], _Input[25]));
				_Unicard.VoltageSensor2.SetValue(ConvertAnalog(_Unicard.VoltageSensor2, _Input[26], _Input[27]));
				_Unicard.PressureSensors1.SetValue(ConvertAnalog(_Unicard.PressureSensors1, _Input[28], _Input[29]));
				_Unicard.PressureSensors2.SetValue(ConvertAnalog(_Unicard.PressureSensors2, _Input[30], _Input[31]));
			}
		}
		/// <summary>
		/// Returns false before any reading has been queued; after that, true only when all four
		/// averaged windows are exactly 0.
		/// </summary>
		private bool AreAllThermoCouplesReadingZero()
		{
			if ((_H1Average.Count > 0))
			{
				if (((_H1Average.Average() == 0) & (_H2Average.Average() == 0) & (_H3Average.Average() == 0) & (_H4Average.Average() == 0)))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// All arithmetic is integer: the 16-bit raw count is divided by 16 with truncation,
		/// multiplied by Gain, divided by 1000, and then Zero is subtracted. For example, bytes
		/// 0x10 and 0x01 give 272, then 17; with Gain 2000 and Zero 5 the result is 34 - 5 = 29.
		/// The cast throws InvalidCastException if item lacks ICalibrationItems.
		/// </summary>
		private int ConvertAnalog(ICalibrationSetValue<double> item, int lowByte, int HiByte)
		{
			return (((ICalibrationItems)item).Gain.Value * ((lowByte + HiByte * 256) / 16) / 1000 - ((ICalibrationItems)item).Zero.Value);
		}
		/// <summary>
		/// Turns a low/high byte pair into a temperature divided by ten. For example, raw 32768
		/// gives v1 = 5000*32768/65535 ≈ 2500.04; with Gain 1000 and Zero 0 the temperature is
		/// 957.04, returned as 95.704.
		/// </summary>
		private double ConvertTC(object temperatureZone, int lowByte, int HiByte)
		{
			TemperatureZone tz = (TemperatureZone)temperatureZone;
			double valueTC = 0;
			double v1 = 0;
			double temperature = 0;
			valueTC = System.Convert.ToDouble(lowByte + (HiByte * 256));
			v1 = System.Convert.ToDouble((5000 * valueTC)) / 65535;
			temperature = System.Convert.ToDouble(((tz.Gain.Value * (v1 - 1543)) / 1000 - tz.Zero.Value));
			// Zero and negative results are rounded to an integer, to even on ties, and replaced
			// by a table value that is a multiple of -10 down to -2000, so after the division by
			// ten sub-zero results step by 1.0 down to -200.
			if ((temperature <= 0))
				temperature = LookupCorrection(System.Convert.ToInt32(temperature));
			return (System.Convert.ToDouble(temperature / 10));
		}
		/// <summary>
		/// The valve position is masked to 0-31 and used as an index into the 17-entry _MPOS_WR, so
		/// positions 17 to 31 throw IndexOutOfRangeException. The GC outputs then lower the table
		/// value by 1, 2 or 3; for example, position 1 with only GCOut1 on gives 127 - 1 = 126.
		/// </summary>
		private int GenerateGCStartAndMPOS()
		{
			int b = _Unicard.MultiPositionValve & 31;
			b = _MPOS_WR[b];
			if (_Unicard.GCOut1 && _Unicard.GCOut2)
				b -= 3;
			else if (!_Unicard.GCOut1 && _Unicard.GCOut2)
				b -= 2;
			else if (_Unicard.GCOut1 && !_Unicard.GCOut2)
				b -= 1;
			return b;
		}
		/// <summary>
		/// Cryo and Pid zones always get HeaterMax. Valve zones get 255 only when the setpoint is
		/// double.MaxValue and 0 otherwise. Any other zone type gets a power computed from its
		/// setpoint error and its recent readings.
		/// </summary>
		private byte GenerateHeater(object temperatureZone)
		{
			TemperatureZone tz = (TemperatureZone)temperatureZone;
			switch(tz.TemperatureZoneType)
			{
				case Enums.TemperatureZoneTypes.Cryo:
				{
					return Bytes.LimitToByte(tz.HeaterMax);
				}
				case Enums.TemperatureZoneTypes.Pid:
				{
					return Bytes.LimitToByte(tz.HeaterMax);
				}
				case Enums.TemperatureZoneTypes.Valve:
				{
					if (tz.Setpoint == Double.MaxValue)
						return Bytes.LimitToByte(255);
					else
						return Bytes.LimitToByte(0);
				}
				default:
				{
					double temp = 0;
					double iMult = 10;
					double vt2 = tz.HeaterVT2 * iMult;
					double vt1 = tz.Value * iMult;
					double vt = tz.Setpoint * iMult;
					// temp is the scaled setpoint error; forcing 0 to 1 keeps the last term from
					// dividing by zero when the zone sits exactly on its setpoint.
					temp = vt - vt1;
					if (temp == 0)
						temp = 1;
					// Example: setpoint 100, value 90, HeaterVT2 88, C1 0, C2 1 and C3 0 give vt =
					// 1000 and vt1 = 900, so RMB = (640 + 100) / 10 = 74.
					double RMB = (640 + tz.HeaterConfig.C1 + tz.HeaterConfig.C2 * (vt - vt1) - tz.HeaterConfig.C3 * ((vt1 - vt2) / temp)) / iMult;
					// The history shifts only after use: this call read HeaterVT2, the next call's
					// HeaterVT2 will be this call's HeaterVT1, and HeaterVT1 becomes the current
					// value.
					tz.HeaterVT2 = tz.HeaterVT1;
					tz.HeaterVT1 = tz.Value;
					// RMB is capped at HeaterMax, and the power recorded on the zone and the
					// returned byte both come from this capped value.
					if (RMB > tz.HeaterMax)
						RMB = tz.HeaterMax;
					tz.SetHeaterPower(Bytes.LimitToByte(RMB));
					return Bytes.LimitToByte(RMB);
				}
			}
		}
		private void GenerateHeaters()
		{
			// All heaters are held at 0 until a frame has been processed, and whenever every
			// thermocouple average is exactly 0.
			if (!_Unicard.LastProcess.HasValue || AreAllThermoCouplesReadingZero())
			{
				_Output[10] = 0;
				_Output[11] = 0;
				_Output[12] = 0;
				_Output[13] = 0;
			}
			else
			{
				// Heater bytes run in reverse zone order: byte 10 drives zone 4 and byte 13 drives
				// zone 1. Each call advances every zone's heater history once.
				_Output[10] = Bytes.Replace(GenerateHeater(_Unicard.TemperatureZone4), (byte)'\r', (byte)'\f');
				_Output[11] = Bytes.Replace(GenerateHeater(_Unicard.TemperatureZone3), (byte)'\r', (byte)'\f');
				_Output[12] = Bytes.Replace(GenerateHeater(_Unicard.TemperatureZone2), (byte)'\r', (byte)'\f');
				_Output[13] = Bytes.Replace(GenerateHeater(_Unicard.TemperatureZone1), (byte)'\r', (byte)'\f');
			}
		}
		private byte GenerateLEDsAndTwoPosValve()
		{
			// Starts from all ones and clears a bit for each output that is on, so the byte is
			// active-low and bits 3, 5, 6 and 7 stay 1; for example, only TwoPosA on clears bit 1,
			// giving 253.
			BitArray bits = new BitArray(new byte[] { 255 });
			bits.Set(0,!_Unicard.TwoPosB);
			bits.Set(1,!_Unicard.TwoPosA);
			bits.Set(2,!_Unicard.LED2);
			bits.Set(4,!_Unicard.LED1);
			byte[] t = new byte[1];
			bits.CopyTo(t,0);
			var result = t[0];
			return result;
		}
		private byte GenerateSolenoids()
		{
			// Bits 0 to 3 stay 1, and bits 4 to 7 carry solenoids 4 to 1 as given, inverted only
			// when IsSolenoidsInversed is set; for example, all off with no inversion gives 15.
			BitArray bits = new BitArray(new byte[] { 255 });
			bits.Set(4, SolenoidInverseGate(_Unicard.Solenoid4));
			bits.Set(5, SolenoidInverseGate(_Unicard.Solenoid3));
			bits.Set(6, SolenoidInverseGate(_Unicard.Solenoid2));
			bits.Set(7, SolenoidInverseGate(_Unicard.Solenoid1));
			byte[] t = new byte[1];
			bits.CopyTo(t,0);
			var result = t[0];
			return result;
		}
		private void InitializeMPOS()
		{
			// Index 0 is left at 0, and that is the entry valve position 0 selects.
			_MPOS_WR = new byte[17];
			_MPOS_WR[1] = 127;
			_MPOS_WR[2] = 191;
			_MPOS_WR[3] = 63;
			_MPOS_WR[4] = 223;
			_MPOS_WR[5] = 95;
			_MPOS_WR[6] = 159;
			_MPOS_WR[7] = 31;
			_MPOS_WR[8] = 239;
			_MPOS_WR[9] = 111;
			_MPOS_WR[10] = 247;
			_MPOS_WR[11] = 119;
			_MPOS_WR[12] = 183;
			_MPOS_WR[13] = 55;
			_MPOS_WR[14] = 215;
			_MPOS_WR[15] = 87;
			_MPOS_WR[16] = 151;
		}
		private void InitializeTCCorrection()
		{
			//This array computes a temperature(wrt excitation voltage), from the A/D count values.
			_TC_Correction = new short[221];
			// Anchors are set at every tenth index from 0 to 200; the loop then fills the nine
			// entries between each pair of anchors with linear steps.
			short valOne = 0;
			short valtwo = 0;
			int i = 0;
			int j = 0;
			_TC_Correction[200] = -1446;
			_TC_Correction[190] = -1404;
			_TC_Correction[180] = -1362;
			_TC_Correction[170] = -1312;
			_TC_Correction[160] = -1262;
			_TC_Correction[150] = -1204;
			_TC_Correction[140] = -1146;
			_TC_Correction[130] = -1081;
			_TC_Correction[120] = -1016;
			_TC_Correction[110] = -944;
			_TC_Correction[100] = -872;
			_TC_Correction[90] = -795;
			_TC_Correction[80] = -717;
			_TC_Correction[70] = -634;
			_TC_Correction[60] = -551;
			_TC_Correction[50] = -463;
			_TC_Correction[40] = -375;
			_TC_Correction[30] = -283;
			_TC_Correction[20] = -191;
			_TC_Correction[10] = -96;
			_TC_Correction[0] = 0;
			for (i = 0; i <= 199; i += 10)
			{
				valOne = _TC_Correction[i];
				valtwo = _TC_Correction[i + 10];
				// Integer division truncates the step toward zero; for example, between 0 and -96
				// the step is -9, so entries 1 to 9 are -9 to -81 and entry 10 stays -96. Entries
				// above 200 are never filled or read.
				short step = System.Convert.ToInt16((valtwo - valOne) / 10);
				for (j = 1; j <= 9; j++)
				{
					_TC_Correction[i + j] = System.Convert.ToInt16(valOne + j * step);
				}
			}
		}
		/// <summary>
		/// Returns the input unchanged unless IsGCReadyInversed is set; in that case it returns the
		/// negation.
		/// </summary>
		private bool IsGCReadyInverseGate(bool value)
		{
			//when used switch logic
			if (_Unicard.IsGCReadyInversed == false)
			{
				return value;
			}
			else if (value == true)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		/// <summary>
		/// Scans from index 200 down to 1 and returns -10 times the first index whose entry is at
		/// or above the input; inputs below -1446 give -2000. For example, -100 fails at index 11
		/// (-105) and matches at 10 (-96), giving -100; 0, or any input above -9, matches nothing
		/// and returns 0.
		/// </summary>
		private int LookupCorrection(int lAdjustedVal)
		{
			int lookIndex = 200;
			double tempCorrection = 0;
			if (lAdjustedVal < - 1446)
			{
				return - 2000;
			}
			else
			{
				while (lookIndex > 0)
				{
					if (lAdjustedVal <= _TC_Correction[lookIndex])
					{
						tempCorrection = - 1 * lookIndex * 10;
						break;
					}
					lookIndex -= 1;
				}
				return System.Convert.ToInt32(tempCorrection);
			}
		}
		/// <summary>
		/// The same switch as IsGCReadyInverseGate, controlled by IsSolenoidsInversed.
		/// </summary>
		private bool SolenoidInverseGate(bool value)
		{
			//when used switch logic
			if (_Unicard.IsSolenoidsInversed == false)
			{
				return value;
			}
			else if (value == true)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
	}
}
