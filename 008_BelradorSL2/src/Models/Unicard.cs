/*
 * Models one Unicard board and the components on it. The constructor stores the board number and
 * map, then Initialize fills one dictionary per component kind from Factory, moves the
 * multi-position valve to position 1 and loads calibration values from the board's XML file.
 * Public properties turn a fixed logical name into a dictionary key through
 * MapBase.GetMapItemValue, so the map must be set before anything else. GetComponent searches
 * every dictionary and is shared by RefreshComponent and the calibration loader.
 * SaveCalibrationData writes the calibration of analog inputs, pressure sensors, voltage sensors
 * and temperature zones back to the same file that loading reads.
 */
using Belrador.MVVM.Models;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Utils.Serialization;
using Belrador.SL2.Factories;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using Belrador.SL2.Models.Serializable;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Belrador.SL2.Models
{
    /// <summary>
    /// Model used to interact with a Unicard
    /// </summary>
    internal class Unicard : EventAggregatorBase, IAnalogIns, IAnalogOuts, IGCIns, IGCOuts, ILEDs, IMultiPositionValves, IPressureSensors, ISolenoids, ITemperatureZones, IVoltageSensors
    {
        #region ***** Constructor *****
        public Unicard(EventAggregator eventAggregator, MapBase map, byte boardNumber) : base(eventAggregator)
        {
            // Both values must be assigned before Initialize runs, because every factory call
            // receives them and FileName builds the calibration path from the map and the board
            // number.
            this.BoardNumber = boardNumber;
            this.MapBase = map;

            Initialize();
        }
    
        #endregion

        #region ***** Public Read-Only Fields *****

        /// <summary>
        /// Unicard board number
        /// </summary>
        public readonly byte BoardNumber;
    
        #endregion

        #region ***** Private Fields *****
        /// <summary>
        /// Each dictionary is keyed by the component key the map returns, not by the logical name
        /// used in the public properties. The dictionaries are null until Initialize assigns them.
        /// </summary>
        private Dictionary<string, MultiPositionValve> _MultiPositionValves;
        private Dictionary<string, AnalogIn> _AnalogIns;
        private Dictionary<string, AnalogOut> _AnalogOuts;
        private Dictionary<string, GCIn> _GCIns;
        private Dictionary<string, GCOut> _GCOuts;
        private Dictionary<string, LED> _LEDs;
        private Dictionary<string, PressureSensor> _PressureSensors;
        private Dictionary<string, Solenoid> _Solenoids;
        private Dictionary<string, TemperatureZone> _TemperatureZones;
        private Dictionary<string, VoltageSensor> _VoltageSensors;

        private bool _IsGCReadyInversed;
        internal bool IsGCReadyInversed
        {
            get { return _IsGCReadyInversed; }
            set { _IsGCReadyInversed = value; }
        }

        private bool _IsSolenoidsInversed;
        internal bool IsSolenoidsInversed
        {
            get { return _IsSolenoidsInversed; }
            set { _IsSolenoidsInversed = value; }
        }

        #endregion

        #region ***** Public Interface Properties *****
        /// <summary>
        /// Every getter resolves the logical name through the map again on each access. If the
        /// map's value is not a key of the dictionary, the Dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public ICalibrationSetValue<double> AnalogIn1
        {
            get { return _AnalogIns[this.MapBase.GetMapItemValue("AnalogIn1")]; }
        }

        public ICalibrationSetValue<double> AnalogIn2
        {
            get { return _AnalogIns[this.MapBase.GetMapItemValue("AnalogIn2")]; }
        }

        public ICalibrationSetValue<double> AnalogIn3
        {
            get { return _AnalogIns[this.MapBase.GetMapItemValue("AnalogIn3")]; }
        }

        public ICalibrationSetValue<double> AnalogIn4
        {
            get { return _AnalogIns[this.MapBase.GetMapItemValue("AnalogIn4")]; }
        }

        public ICalibrationSetValue<double> AnalogIn5
        {
            get { return _AnalogIns[this.MapBase.GetMapItemValue("AnalogIn5")]; }
        }

        public ICalibrationSetValue<double> AnalogIn6
        {
            get { return _AnalogIns[this.MapBase.GetMapItemValue("AnalogIn6")]; }
        }

        public IComponentSetValue<byte> AnalogOut1
        {
            get { return _AnalogOuts[this.MapBase.GetMapItemValue("AnalogOut1")]; }
        }

        public IComponentSetValue<byte> AnalogOut2
        {
            get { return _AnalogOuts[this.MapBase.GetMapItemValue("AnalogOut2")]; }
        }

        public IComponentSetValue<byte> AnalogOut3
        {
            get { return _AnalogOuts[this.MapBase.GetMapItemValue("AnalogOut3")]; }
        }

        public IComponentSetValue<byte> AnalogOut4
        {
            get { return _AnalogOuts[this.MapBase.GetMapItemValue("AnalogOut4")]; }
        }

        public IComponentSetValue<byte> AnalogOut5
        {
            get { return _AnalogOuts[this.MapBase.GetMapItemValue("AnalogOut5")]; }
        }

        public IComponentSetValue<byte> AnalogOut6
        {
            get { return _AnalogOuts[this.MapBase.GetMapItemValue("AnalogOut6")]; }
        }

        /// <summary>
        /// Boolean properties read the component's Value and write through SetValue. The bool that
        /// SetValue returns is discarded.
        /// </summary>
        public bool GCIn1
        {
            get { return _GCIns[this.MapBase.GetMapItemValue("GCIn1")].Value; }
            set { _GCIns[this.MapBase.GetMapItemValue("GCIn1")].SetValue(value); }
        }

        public bool GCIn2
        {
            get { return _GCIns[this.MapBase.GetMapItemValue("GCIn2")].Value; }
            set { _GCIns[this.MapBase.GetMapItemValue("GCIn2")].SetValue(value); }
        }

        public bool GCOut1
        {
            get { return _GCOuts[this.MapBase.GetMapItemValue("GCOut1")].Value; }
            set { _GCOuts[this.MapBase.GetMapItemValue("GCOut1")].SetValue(value); }
        }

        public bool GCOut2
        {
            get { return _GCOuts[this.MapBase.GetMapItemValue("GCOut2")].Value; }
            set { _GCOuts[this.MapBase.GetMapItemValue("GCOut2")].SetValue(value); }
        }

        private DateTime? _LastProcess;
        public DateTime? LastProcess
        {
            get { return _LastProcess; }
            internal set { _LastProcess = value; }
        }

        public bool LED1
        {
            get { return _LEDs[this.MapBase.GetMapItemValue("LED1")].Value; }
            set { _LEDs[this.MapBase.GetMapItemValue("LED1")].SetValue(value); }
        }

        public bool LED2
        {
            get { return _LEDs[this.MapBase.GetMapItemValue("LED2")].Value; }
            set { _LEDs[this.MapBase.GetMapItemValue("LED2")].SetValue(value); }
        }

        /// <summary>
        /// The constructor sets this to 1 during Initialize, so the valve component must exist
        /// under the map's "MultiPositionValve" value or construction fails.
        /// </summary>
        public int MultiPositionValve
        {
            get { return _MultiPositionValves[this.MapBase.GetMapItemValue("MultiPositionValve")].Value; }
            set { _MultiPositionValves[this.MapBase.GetMapItemValue("MultiPositionValve")].SetValue(value); }
        }

        public ICalibrationSetValue<double> PressureSensors1
        {
            get { return _PressureSensors[this.MapBase.GetMapItemValue("PressureSensors1")]; }
        }

        public ICalibrationSetValue<double> PressureSensors2
        {
            get { return _PressureSensors[this.MapBase.GetMapItemValue("PressureSensors2")]; }
        }

        public bool Solenoid1
        {
            get { return _Solenoids[this.MapBase.GetMapItemValue("Solenoid1")].Value; }
            set { _Solenoids[this.MapBase.GetMapItemValue("Solenoid1")].SetValue(value); }
        }

        public bool Solenoid2
        {
            get { return _Solenoids[this.MapBase.GetMapItemValue("Solenoid2")].Value; }
            set { _Solenoids[this.MapBase.GetMapItemValue("Solenoid2")].SetValue(value); }
        }

        public bool Solenoid3
        {
            get { return _Solenoids[this.MapBase.GetMapItemValue("Solenoid3")].Value; }
            set { _Solenoids[this.MapBase.GetMapItemValue("Solenoid3")].SetValue(value); }
        }

        public bool Solenoid4
        {
            get { return _Solenoids[this.MapBase.GetMapItemValue("Solenoid4")].Value; }
            set { _Solenoids[this.MapBase.GetMapItemValue("Solenoid4")].SetValue(value); }
        }

        public IComponentSetValue<double> TemperatureZone1
        {
            get { return _TemperatureZones[this.MapBase.GetMapItemValue("TemperatureZone1")]; }
        }

        public IComponentSetValue<double> TemperatureZone2
        {
            get { return _TemperatureZones[this.MapBase.GetMapItemValue("TemperatureZone2")]; }
        }

        public IComponentSetValue<double> TemperatureZone3
        {
            get { return _TemperatureZones[this.MapBase.GetMapItemValue("TemperatureZone3")]; }
        }

        public IComponentSetValue<double> TemperatureZone4
        {
            get { return _TemperatureZones[this.MapBase.GetMapItemValue("TemperatureZone4")]; }
        }

        /// <summary>
        /// TwoPosA and TwoPosB are looked up in the solenoid dictionary rather than in a dictionary
        /// of their own, so they belong to the collection that GetSolenoids returns.
        /// </summary>
        public bool TwoPosA
        {
            get { return _Solenoids[this.MapBase.GetMapItemValue("TwoPosA")].Value; }
            set { _Solenoids[this.MapBase.GetMapItemValue("TwoPosA")].SetValue(value); }
        }

        public bool TwoPosB
        {
            get { return _Solenoids[this.MapBase.GetMapItemValue("TwoPosB")].Value; }
            set { _Solenoids[this.MapBase.GetMapItemValue("TwoPosB")].SetValue(value); }
        }

        public ICalibrationSetValue<double> VoltageSensor1
        {
            get { return _VoltageSensors[this.MapBase.GetMapItemValue("VoltageSensor1")]; }
        }

        public ICalibrationSetValue<double> VoltageSensor2
        {
            get { return _VoltageSensors[this.MapBase.GetMapItemValue("VoltageSensor2")]; }
        }

        public ICalibrationSetValue<double> VoltageSensor3
        {
            get { return _VoltageSensors[this.MapBase.GetMapItemValue("VoltageSensor3")]; }
        }
        #endregion

        #region ***** Public Internal Properties *****

        /// <summary>
        /// Used to indicate if the unicard is active/available on the link
        /// </summary>
        private bool _LinkActive;
        internal bool LinkActive
        {
            get { return _LinkActive; }
            set { _LinkActive = value; }
        }
    
        /// <summary>
        /// Map file used to interact with the Unicard
        /// </summary>
        private MapBase _MapBase;
        /// <summary>
        /// Only the constructor assigns this, because the setter is private. The map must not
        /// change afterwards, since every property lookup and FileName depend on it.
        /// </summary>
        internal MapBase MapBase
        {
            get { return _MapBase; }
            private set { _MapBase = value; }
        }       
    
        #endregion

        #region ***** Private Properties *****
        /// <summary>
        /// No separator is inserted between the path and the file name, so CalibrationPath must end
        /// with one. For example, "Cal\" with board 3 gives "Cal\Unicard3.xml".
        /// </summary>
        private string FileName { get { return String.Format("{0}Unicard{1}.xml", this.MapBase.CalibrationPath, this.BoardNumber); } }
    
    
        #endregion

        #region ***** Public Methods *****
        /// <summary>
        /// Board number 3 gives "Unicard3".
        /// </summary>
        public override string ToString()
        {
            return String.Format("Unicard{0}", this.BoardNumber.ToString());
        }
    
    
        #endregion

        #region ***** Internal Methods *****
        /// <summary>
        /// These getters take the raw dictionary key, already translated by the map, whereas the
        /// public properties take logical names. An unknown key throws KeyNotFoundException instead
        /// of returning null.
        /// </summary>
        internal AnalogIn GetAnalogIn(string componentName) { return _AnalogIns[componentName]; }
        internal AnalogOut GetAnalogOut(string componentName) { return _AnalogOuts[componentName]; }
        internal GCIn GetGCIn(string componentName) { return _GCIns[componentName]; }
        internal GCOut GetGCOut(string componentName) { return _GCOuts[componentName]; }
        internal LED GetLED(string componentName) { return _LEDs[componentName]; }
        internal MultiPositionValve GetMultiPositionValve(string componentName) { return _MultiPositionValves[componentName]; }
        internal PressureSensor GetPressureSensor(string componentName) { return _PressureSensors[componentName]; }
        internal Solenoid GetSolenoid(string componentName) { return _Solenoids[componentName]; }
        internal TemperatureZone GetTemperatureZone(string componentName) { return _TemperatureZones[componentName]; }
        /// <summary>
        /// The ValueCollection returned is a live view of the dictionary, not a copy. Only these
        /// four component kinds expose their whole collection.
        /// </summary>
        internal Dictionary<string, TemperatureZone>.ValueCollection GetTemperatureZones() { return _TemperatureZones.Values; }
        internal Dictionary<string, PressureSensor>.ValueCollection GetPressureSensors() { return _PressureSensors.Values; }
        internal Dictionary<string, AnalogIn>.ValueCollection GetAnalogIns() { return _AnalogIns.Values; }
        internal Dictionary<string, AnalogOut>.ValueCollection GetAnalogOuts() { return _AnalogOuts.Values; }
        internal Dictionary<string, Solenoid>.ValueCollection GetSolenoids() { return _Solenoids.Values; }
        internal VoltageSensor GetVoltageSensor(string componentName) { return _VoltageSensors[componentName]; }

        /// <summary>
        /// Refreshes the component's value if the component is refreshable
        /// </summary>
        internal void RefreshComponent(string componentName)
        {
            // The lookup returns null both when no dictionary holds the name and when the
            // component does not implement IRefreshable. Either way the call does nothing and
            // raises no error.
            var i = GetComponent(componentName) as IRefreshable;
            if (i != null)
                i.Refresh();
        }

        /// <summary>
        /// Saves the calibration data to file
        /// </summary>
        internal void SaveCalibrationData()
        {
            // Only these four kinds are collected, in the order analog inputs, pressure sensors,
            // voltage sensors and temperature zones. Each component supplies its own item through
            // GetCalibrationItem.
            var collection = new CalibrationCollections();
            foreach (var i in _AnalogIns)
                collection.CalibrationItems.Add(i.Value.GetCalibrationItem());
            foreach (var i in _PressureSensors)
                collection.CalibrationItems.Add(i.Value.GetCalibrationItem());
            foreach (var i in _VoltageSensors)
                collection.CalibrationItems.Add(i.Value.GetCalibrationItem());
            foreach (var i in _TemperatureZones)
                collection.CalibrationItems.Add(i.Value.GetCalibrationItem());

            // Directory.CreateDirectory also creates any missing parent folders, so the serializer
            // can write the file on the first save.
            if (!Directory.Exists(MapBase.CalibrationPath))
                Directory.CreateDirectory(MapBase.CalibrationPath);

            var serializationHelper = new BelradorFileSerializationHelper<CalibrationCollections>();
            var serializeResult = serializationHelper.Serialize(FileName, collection);
            collection.CalibrationItems.Clear();
            collection = null;
        }

        
        #endregion

        #region ***** Private Methods *****
        /// <summary>
        /// The dictionaries are searched in a fixed order and the first match wins. If the same key
        /// were in both _AnalogIns and _Solenoids, the AnalogIn would be returned. The method
        /// returns null when no dictionary holds the key.
        /// </summary>
        private object GetComponent(string componentName)
        {
            var o = GetFromDictionary(_AnalogIns, componentName);
            if (o != null)
                return o;

            o = GetFromDictionary(_AnalogOuts, componentName);
            if (o != null)
                return o;
                
            o = GetFromDictionary(_GCIns, componentName);
            if (o != null)
                return o;

            o = GetFromDictionary(_GCOuts, componentName);
            if (o != null)
                return o;

            o = GetFromDictionary(_LEDs, componentName);
            if (o != null)
                return o;

            o = GetFromDictionary(_MultiPositionValves, componentName);
            if (o != null)
                return o;

            o = GetFromDictionary(_Solenoids, componentName);
            if (o != null)
                return o;

            o = GetFromDictionary(_PressureSensors, componentName);
            if (o != null)
                return o;

            o = GetFromDictionary(_TemperatureZones, componentName);
            if (o != null)
                return o;

            o = GetFromDictionary(_VoltageSensors, componentName);
            if (o != null)
                return o;

            return null;
        }

        /// <summary>
        /// The method returns the component as object, or null when the key is absent. This lets
        /// GetComponent chain searches without catching KeyNotFoundException.
        /// </summary>
        private object GetFromDictionary<T>(Dictionary<string, T> dictonary, string componentName)
            where T : IComponentBase
        {
            if (dictonary.Keys.Contains(componentName))
                return dictonary[componentName];
            else
                return null;
        }

        /// <summary>
        /// Each factory receives the shared event aggregator, the board number, the interface type
        /// that lists the component kind, and the map. All dictionaries must be filled before the
        /// valve is set and calibration is loaded, because both steps look components up.
        /// </summary>
        private void Initialize()
        {
            _AnalogIns = Factory.GetAnalogIns(base.EventAggregator, BoardNumber, typeof(IAnalogIns), MapBase);
            _AnalogOuts = Factory.GetAnalogOuts(base.EventAggregator, BoardNumber, typeof(IAnalogOuts), MapBase);
            _GCIns = Factory.GetGCIns(base.EventAggregator, BoardNumber, typeof(IGCIns), MapBase);
            _GCOuts = Factory.GetGCOuts(base.EventAggregator, BoardNumber, typeof(IGCOuts), MapBase);
            _LEDs = Factory.GetLEDs(base.EventAggregator, BoardNumber, typeof(ILEDs), MapBase);
            _MultiPositionValves = Factory.GetMultiPositionValves(base.EventAggregator, BoardNumber, typeof(IMultiPositionValves), MapBase);
            _PressureSensors = Factory.GetPressureSensors(base.EventAggregator, BoardNumber, typeof(IPressureSensors), MapBase);
            _Solenoids = Factory.GetSolenoids(base.EventAggregator, BoardNumber, typeof(ISolenoids), MapBase);
            _TemperatureZones = Factory.GetTemperatureZones(base.EventAggregator, BoardNumber, typeof(ITemperatureZones), MapBase);
            _VoltageSensors = Factory.GetVoltageSensors(base.EventAggregator, BoardNumber, typeof(IVoltageSensors), MapBase);

            // This goes through the public property, so it uses the map's "MultiPositionValve"
            // entry and calls the component's SetValue with 1.
            this.MultiPositionValve = 1;

            //Load the calibration data
            LoadCalibrationData();
        }

        /// <summary>
        /// If the file is missing or cannot be read, the method returns and each component keeps
        /// the values its factory gave it. Otherwise each saved item's Key is translated through
        /// the map and the matching component's Gain and Zero are set.
        /// </summary>
        private void LoadCalibrationData()
        {
            var serializationHelper = new BelradorFileSerializationHelper<CalibrationCollections>();
            var deserializeResult = serializationHelper.Deserialize(FileName);
            
            if (!deserializeResult.WasSuccessful)
                //Eat error. Use defaults.
                return;

            foreach (var i in deserializeResult.DeserializedModel.CalibrationItems)
            {
                // The cast yields null both when no component has the mapped key and when the
                // component found does not implement ICalibration<double>. Such items are skipped
                // and the rest are still applied.
                var component = GetComponent(MapBase.GetMapItemValue(i.Key)) as ICalibration<double>;
                if (component != null)
                {
                    component.Gain.SetValue(i.Gain);
                    component.Zero.SetValue(i.Zero);
                }
                else
                {
                    // Debug.WriteLine runs only in debug builds, so in a release build a skipped
                    // calibration item leaves no trace.
                    Debug.WriteLine(String.Format("{0} - Calibration failed to load.", i.Key));
                }
            }
        }
        #endregion
    }
}
