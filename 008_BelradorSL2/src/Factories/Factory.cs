/*
 * Builds, for one kind of board component at a time, a dictionary of model objects by reading the
 * public properties of a given type through reflection. Each property name is a key, the map turns
 * that key into a component name, and a component is constructed with the shared event aggregator
 * and the board number. The ten builder methods follow the same steps and differ only in the
 * component class they create. The returned dictionaries are keyed by the mapped name rather than
 * the property name, so callers look components up by name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Belrador.Common.Functions;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Base;
using Prism.Events;
namespace Belrador.SL2.Factories
{
	internal static class Factory
	{
		/// <summary>
		/// Each public property of type becomes one AnalogIn, and every item gets the same
		/// eventAggregator and boardNumber.
		/// </summary>
		internal static Dictionary<string, AnalogIn> GetAnalogIns(EventAggregator eventAggregator, byte boardNumber, Type type, MapBase mapBase)
		{
			Information.IsTypeInterface(type);
			Dictionary<string, AnalogIn> items = new Dictionary<string, AnalogIn>();
			// type.GetProperties returns public properties only, in no guaranteed order, so
			// callers should not rely on dictionary order; a type with no public properties yields
			// an empty dictionary.
			foreach(PropertyInfo pi in type.GetProperties())
			{
				string key = pi.Name;
				// The map lookup is the only source of the component name; when it returns the key
				// itself, the component keeps its property name.
				string name = GetComponentNameFromKey(mapBase, key);
				AnalogIn item = new AnalogIn(eventAggregator, boardNumber, key, name);
				// Publishing is switched on only when the map gave a different name; otherwise
				// SetCanPublishEvents is not called and the item keeps whatever its constructor
				// set.
				if (key != name)
					item.SetCanPublishEvents(true);
				// Add throws ArgumentException if two properties map to the same name, so map
				// values must be unique within one type.
				items.Add(name, item);
			}
			return items;
		}
		/// <summary>
		/// Same steps as GetAnalogIns, producing AnalogOut items.
		/// </summary>
		internal static Dictionary<string, AnalogOut> GetAnalogOuts(EventAggregator eventAggregator, byte boardNumber, Type type, MapBase mapBase)
		{
			Information.IsTypeInterface(type);
			Dictionary<string, AnalogOut> items = new Dictionary<string, AnalogOut>();
			foreach(PropertyInfo pi in type.GetProperties())
			{
				string key = pi.Name;
				string name = GetComponentNameFromKey(mapBase, key);
				AnalogOut item = new AnalogOut(eventAggregator, boardNumber, key, name);
				if (key != name)
					item.SetCanPublishEvents(true);
				items.Add(name, item);
			}
			return items;
		}
		/// <summary>
		/// Same steps as GetAnalogIns, producing GCIn items.
		/// </summary>
		internal static Dictionary<string, GCIn> GetGCIns(EventAggregator eventAggregator, byte boardNumber, Type type, MapBase mapBase)
		{
			Information.IsTypeInterface(type);
			Dictionary<string, GCIn> items = new Dictionary<string, GCIn>();
			foreach(PropertyInfo pi in type.GetProperties())
			{
				string key = pi.Name;
				string name = GetComponentNameFromKey(mapBase, key);
				GCIn item = new GCIn(eventAggregator, boardNumber, key, name);
				if (key != name)
					item.SetCanPublishEvents(true);
				items.Add(name, item);
			}
			return items;
		}
		/// <summary>
		/// Same steps as GetAnalogIns, producing GCOut items.
		/// </summary>
		internal static Dictionary<string, GCOut> GetGCOuts(EventAggregator eventAggregator, byte boardNumber, Type type, MapBase mapBase)
		{
			Information.IsTypeInterface(type);
			Dictionary<string, GCOut> items = new Dictionary<string, GCOut>();
			foreach(PropertyInfo pi in type.GetProperties())
			{
				string key = pi.Name;
				string name = GetComponentNameFromKey(mapBase, key);
				GCOut item = new GCOut(eventAggregator, boardNumber, key, name);
				if (key != name)
					item.SetCanPublishEvents(true);
				items.Add(name, item);
			}
			return items;
		}
		/// <summary>
		/// Same steps as GetAnalogIns, producing LED items.
		/// </summary>
		internal static Dictionary<string, LED> GetLEDs(EventAggregator eventAggregator, byte boardNumber, Type type, MapBase mapBase)
		{
			Information.IsTypeInterface(type);
			Dictionary<string, LED> items = new Dictionary<string, LED>();
			foreach(PropertyInfo pi in type.GetProperties())
			{
				string key = pi.Name;
				string name = GetComponentNameFromKey(mapBase, key);
				LED item = new LED(eventAggregator, boardNumber, key, name);
				if (key != name)
					item.SetCanPublishEvents(true);
				items.Add(name, item);
			}
			return items;
		}
		/// <summary>
		/// Same steps as GetAnalogIns, producing MultiPositionValve items.
		/// </summary>
		internal static Dictionary<string, MultiPositionValve> GetMultiPositionValves(EventAggregator eventAggregator, byte boardNumber, Type type, MapBase mapBase)
		{
			Information.IsTypeInterface(type);
			Dictionary<string, MultiPositionValve> items = new Dictionary<string, MultiPositionValve>();
			foreach(PropertyInfo pi in type.GetProperties())
			{
				string key = pi.Name;
				string name = GetComponentNameFromKey(mapBase, key);
				MultiPositionValve item = new MultiPositionValve(eventAggregator, boardNumber, key, name);
				if (key != name)
					item.SetCanPublishEvents(true);
				items.Add(name, item);
			}
			return items;
		}
		/// <summary>
		/// Same steps as GetAnalogIns, producing PressureSensor items.
		/// </summary>
		internal static Dictionary<string, PressureSensor> GetPressureSensors(EventAggregator eventAggregator, byte boardNumber, Type type, MapBase mapBase)
		{
			Information.IsTypeInterface(type);
			Dictionary<string, PressureSensor> items = new Dictionary<string, PressureSensor>();
			foreach(PropertyInfo pi in type.GetProperties())
			{
				string key = pi.Name;
				string name = GetComponentNameFromKey(mapBase, key);
				PressureSensor item = new PressureSensor(eventAggregator, boardNumber, key, name);
				if (key != name)
					item.SetCanPublishEvents(true);
				items.Add(name, item);
			}
			return items;
		}
		/// <summary>
		/// Same steps as GetAnalogIns, producing Solenoid items.
		/// </summary>
		internal static Dictionary<string, Solenoid> GetSolenoids(EventAggregator eventAggregator, byte boardNumber, Type type, MapBase mapBase)
		{
			Information.IsTypeInterface(type);
			Dictionary<string, Solenoid> items = new Dictionary<string, Solenoid>();
			foreach(PropertyInfo pi in type.GetProperties())
			{
				string key = pi.Name;
				string name = GetComponentNameFromKey(mapBase, key);
				Solenoid item = new Solenoid(eventAggregator, boardNumber, key, name);
				if (key != name)
					item.SetCanPublishEvents(true);
				items.Add(name, item);
			}
			return items;
		}
		/// <summary>
		/// Same steps as GetAnalogIns, producing TemperatureZone items.
		/// </summary>
		internal static Dictionary<string, TemperatureZone> GetTemperatureZones(EventAggregator eventAggregator, byte boardNumber, Type type, MapBase mapBase)
		{
			Information.IsTypeInterface(type);
			Dictionary<string, TemperatureZone> items = new Dictionary<string, TemperatureZone>();
			foreach(PropertyInfo pi in type.GetProperties())
			{
				string key = pi.Name;
				string name = GetComponentNameFromKey(mapBase, key);
				TemperatureZone item = new TemperatureZone(eventAggregator, boardNumber, key, name);
				if (key != name)
					item.SetCanPublishEvents(true);
				items.Add(name, item);
			}
			return items;
		}
		/// <summary>
		/// Same steps as GetAnalogIns, producing VoltageSensor items.
		/// </summary>
		internal static Dictionary<string, VoltageSensor> GetVoltageSensors(EventAggregator eventAggregator, byte boardNumber, Type type, MapBase mapBase)
		{
			Information.IsTypeInterface(type);
			Dictionary<string, VoltageSensor> items = new Dictionary<string, VoltageSensor>();
			foreach(PropertyInfo pi in type.GetProperties())
			{
				string key = pi.Name;
				string name = GetComponentNameFromKey(mapBase, key);
				VoltageSensor item = new VoltageSensor(eventAggregator, boardNumber, key, name);
				if (key != name)
					item.SetCanPublishEvents(true);
				items.Add(name, item);
			}
			return items;
		}
		/// <summary>
		/// Passes the property name straight to MapBase.GetMapItemValue; a null mapBase throws
		/// NullReferenceException on the first property.
		/// </summary>
		private static string GetComponentNameFromKey(MapBase mapBase, string key)
		{
			return mapBase.GetMapItemValue(key);
		}
	}
}
