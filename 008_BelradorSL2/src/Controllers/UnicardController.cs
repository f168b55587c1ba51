/*
 * Drives one Unicard board over a serial port. The constructor builds the Unicard model, its
 * ProcessUnicard translator and the RS232 link, indexes the model's components by name and opens
 * the port. Start primes one exchange and then runs Communicate on a timer thread every 400 ms. In
 * each run, Read pulls a 32-byte frame, hands it to ProcessUnicard, updates the received,
 * processed and communicating flags and raises their events, and Write sends the 16-byte output.
 * Derived classes reach components through the CallerMemberName getters and tune them through the
 * Configure methods, ShutDown drives outputs to off, and Dispose stops the timer and releases the
 * port.
 */
using Belrador.SL2.Lib;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Base;
using Belrador.SL2.Protocols;
using Belrador.SLX.Events.Handlers;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using Belrador.SL2.Interfaces;

namespace Belrador.SL2.Controllers
{
    /// <summary>
    /// Abstract base; Start and Stop are protected, so only a derived controller decides when the
    /// timer runs.
    /// </summary>
    public abstract class UnicardController : IUnicardController, IUnicardDataEvents, IDisposable
    {
        #region Constructor

        /// <summary>
        /// Order matters here. The component dictionaries read from _Unicard, and the event
        /// wrappers take BoardNumber, which itself reads _Unicard, so _Unicard must be created
        /// first. A comport of 0 leaves the port closed and makes Start return without a timer. The
        /// result of Open is not checked, so a missing port shows up only as failed reads and
        /// writes.
        /// </summary>
        public UnicardController(EventAggregator eventAggregator, MapBase map, byte boardNumber, byte comport)
        {
            _Unicard = new Unicard(eventAggregator, map, boardNumber);
            _ProcessUnicard = new ProcessUnicard(_Unicard);
            _RS232 = new RS232(boardNumber, comport);
            InitializeTemperatureZones();
            InitializeSolenoids();
            InitializeAnalogIns();
            InitializeAnalogOuts();
            InitializePressureSensors();
            InitializeCommunicationEvents(eventAggregator);
            InitializeDataEvents(eventAggregator);
            EnableDataEventBroadcasts();
            if (comport != 0) _RS232.Open();
        }
        #endregion

        #region Constants

        /// <summary>
        /// Number of consecutive reads without an accepted frame after which IsCommunicating turns
        /// false; _ComsFailedCount counts those reads and stops at this value.
        /// </summary>
        private const int COMS_FAILED_THRESHOLD = 2;
        private int _ComsFailedCount;

        #endregion

        #region Fields
                       
        /// <summary>
        /// The five dictionaries map component names to the instances the Unicard model returns.
        /// They are built once in the constructor and exposed through the plural Get methods as
        /// value collections.
        /// </summary>
        private Dictionary<string, ICalibration<double>> _AnalogIns;
        private Dictionary<string, IComponentSetValue<byte>> _AnalogOuts;
        /// <summary>
        /// _AutoEvent and _Tmr are created by Start, replaced on each later Start and released in
        /// Dispose.
        /// </summary>
        private AutoResetEvent _AutoEvent;
        private UnicardCommunication _Communication;
        private DataProcessed _DataProcessed;
        private DataReceived _DataReceived;
        private Dictionary<string, ICalibration<double>> _PressureSensors;
        private ProcessUnicard _ProcessUnicard;
        private RS232 _RS232;
        private Dictionary<string, IComponentSetValue<bool>> _Solenoids;
        private Dictionary<string, ITemperatureZone<double>> _TemperatureZones;
        private Timer _Tmr;
        private Unicard _Unicard;
        /// <summary>
        /// Held while a timer tick runs Communicate, so a tick that arrives while another is still
        /// working skips instead of running in parallel.
        /// </summary>
        private readonly object _WorkLock = new object();

        #endregion Fields

        #region Properties

        /// <summary>
        /// BoardNumber and Comport read through to the Unicard model and the RS232 link, which were
        /// built from the same constructor values.
        /// </summary>
        public byte BoardNumber
        {
            get
            {
                return _Unicard.BoardNumber;
            }
        }

        public byte Comport
        {
            get
            {
                return _RS232.Comport;
            }
        }

        /// <summary>
        /// Set only at the end of Read; it becomes false after COMS_FAILED_THRESHOLD reads in a row
        /// without an accepted frame.
        /// </summary>
        public bool IsCommunicating
        {
            get { return _Communication.Value; }
            private set { _Communication.SetValue(value); }
        }

        /// <summary>
        /// Unlike IsDataReceived, this setter raises DataProcessed for false as well as true. When
        /// SetValue returns false, Refresh is called on the wrapper instead.
        /// </summary>
        public bool IsDataProcessed
        {
            get { return _DataProcessed.Value; }
            private set
            {
                RaiseDataProcessed();
                if (!_DataProcessed.SetValue(value)) _DataProcessed.Refresh();
            }
        }

        /// <summary>
        /// Raises DataReceived only when a frame was accepted, then stores the value; when SetValue
        /// returns false, Refresh is called on the wrapper instead.
        /// </summary>
        public bool IsDataReceived
        {
            get { return _DataReceived.Value; }
            private set
            {
                if (value) RaiseDataReceived();
                if (!_DataReceived.SetValue(value)) _DataReceived.Refresh();
            }
        }

        /// <summary>
        /// Set only through SetIsGC6890or7890, which also flips the GC-ready inversion.
        /// </summary>
        public bool IsGC6890or7890 { get; private set; }

        internal MapBase MapBase
        {
            get
            {
                return _Unicard.MapBase;
            }
        }

        protected bool IsGCReadyInversed
        {
            get { return _Unicard.IsGCReadyInversed; }
            set { _Unicard.IsGCReadyInversed = value; }
        }

        protected bool IsSolenoidsInversed
        {
            get { return _Unicard.IsSolenoidsInversed; }
            set { _Unicard.IsSolenoidsInversed = value; }
        }

        /// <summary>
        /// True while _ComsFailedCount is below COMS_FAILED_THRESHOLD.
        /// </summary>
        private bool _IsCommunicatingInternal
        {
            get { return GetIsCommunicatingInternal(); }
        }

        #endregion

        #region Method

        /// <summary>
        /// With CallerMemberName, calling GetAnalogIn() without an argument from a derived property
        /// getter looks the component up by that property's name, so the property must be named
        /// like the component; the other single-item getters work the same way.
        /// </summary>
        public ICalibration<double> GetAnalogIn([CallerMemberName]string name = null)
        {
            return _Unicard.GetAnalogIn(name);
        }

        public Dictionary<string, ICalibration<double>>.ValueCollection GetAnalogIns()
        {
            return _AnalogIns.Values;
        }

        public IComponentSetValue<byte> GetAnalogOut([CallerMemberName]string name = null)
        {
            return _Unicard.GetAnalogOut(name);
        }
                
        public IComponentSetValue<bool> GetAnalogOut(bool isValve, [CallerMemberName]string name = null)
        {
            return _Unicard.GetAnalogOut(name);
        }

        public Dictionary<string, IComponentSetValue<byte>>.ValueCollection GetAnalogOuts()
        {
            return _AnalogOuts.Values;
        }

        public IComponentValue<bool> GetGCIn([CallerMemberName]string name = null)
        {
            return _Unicard.GetGCIn(name);
        }

        public IComponentSetValue<bool> GetGCOut([CallerMemberName]string name = null)
        {
            return _Unicard.GetGCOut(name);
        }

        public IComponentSetValue<bool> GetLED([CallerMemberName]string name = null)
        {
            return _Unicard.GetLED(name);
        }

        public IComponentSetValue<int> GetMultiPositionValve([CallerMemberName]string name = null)
        {
            return _Unicard.GetMultiPositionValve(name);
        }

        public ICalibration<double> GetPressureSensor([CallerMemberName]string name = null)
        {
            return _Unicard.GetPressureSensor(name);
        }

        public Dictionary<string, ICalibration<double>>.ValueCollection GetPressureSensors()
        {
            return _PressureSensors.Values;
        }

        public IComponentSetValue<bool> GetSolenoid([CallerMemberName]string name = null)
        {
            return _Unicard.GetSolenoid(name);
        }

        public Dictionary<string, IComponentSetValue<bool>>.ValueCollection GetSolenoids()
        {
            return _Solenoids.Values;
        }

        public ITemperatureZone<double> GetTemperatureZone([CallerMemberName]string name = null)
        {
            return _Unicard.GetTemperatureZone(name);
        }

        public ITemperatureZone<bool> GetTemperatureZone(bool isValve, [CallerMemberName]string name = null)
        {
            return _Unicard.GetTemperatureZone(name);
        }

        public Dictionary<string, ITemperatureZone<double>>.ValueCollection GetTemperatureZones()
        {
            return _TemperatureZones.Values;
        }

        public ICalibration<double> GetVoltageSensor([CallerMemberName]string name = null)
        {
            return _Unicard.GetVoltageSensor(name);
        }

        public void RefreshComponent(string name)
        {
            _Unicard.RefreshComponent(name);
        }

        public void RefreshIsCommunicating()
        {
            _Communication.Refresh();
        }

        public void RefreshIsDataProcessed()
        {
            _DataProcessed.Refresh();
        }

        public void RefreshIsDataReceived()
        {
            _DataReceived.Refresh();
        }

        public void SaveCalibrationData()
        {
            _Unicard.SaveCalibrationData();
        }

        public void SendLinkActive()
        {
            _Unicard.LinkActive = true;
        }

        /// <summary>
        /// Returns early when nothing changes, so each real change flips IsGCReadyInversed exactly
        /// once; setting true and then false leaves the inversion where it began.
        /// </summary>
        public void SetIsGC6890or7890(bool value)
        {
            if (IsGC6890or7890 == value) return;
            IsGC6890or7890 = value;
            _Unicard.IsGCReadyInversed = !_Unicard.IsGCReadyInversed;
        }

        /// <summary>
        /// Only sets values on the Unicard model; no serial write happens in this method.
        /// </summary>
        public void ShutDown()
        {
            TurnOffSolenoids();
            TurnOffTemperatureZones();
            TurnOffAnalogOuts();
            _Unicard.LED1 = false;
            _Unicard.LED2 = false;
            _Unicard.GCOut1 = false;
            _Unicard.GCOut2 = false;
        }

        internal void TurnOffAnalogOuts()
        {
            foreach (IComponentSetValue<byte> item in GetAnalogOuts()) item.SetValue(0);
        }

        internal void TurnOffSolenoids()
        {
            foreach (IComponentSetValue<bool> item in GetSolenoids()) item.SetValue(false);
        }

        internal void TurnOffTemperatureZones()
        {
            foreach (ITemperatureZone<double> item in GetTemperatureZones())
            {
                item.Controller.SetHeaterMax(0);
                item.Controller.SetSetpoint(0);
            }
        }

        public override string ToString()
        {
            return _Unicard.ToString();
        }

        #region Processing

        /// <summary>
        /// Processes the current input buffer with the received flag false; Start calls it before
        /// the first Write, when no frame has been read yet.
        /// </summary>
        internal void InitialProcess()
        {
            _ProcessUnicard.Process(_RS232.GetInput(), false);
        }

        /// <summary>
        /// Runs on each tick. The received flag is set, raising DataReceived, before processing,
        /// and the processed flag is set after it, so subscribers see them in that order.
        /// ProcessUnicard gets the buffer even when no new frame arrived, together with false.
        /// IsCommunicating is updated last, from the failure count.
        /// </summary>
        internal void Read()
        {
            var dataReceived = _RS232.Read();
            IsDataReceived = dataReceived;
            _ProcessUnicard.Process(_RS232.GetInput(), dataReceived);
            IsDataProcessed = dataReceived;
            UpdateComsFailedCount(dataReceived);
            IsCommunicating = _IsCommunicatingInternal;
        }

        /// <summary>
        /// Sends the 16 bytes that ProcessUnicard builds; RS232.Write drops them when their first
        /// byte is neither the board number nor the board number + 64.
        /// </summary>
        internal void Write()
        {
            _RS232.Write(_ProcessUnicard.GetOutput());
        }

        /// <summary>
        /// Virtual so a derived controller can change the exchange; the base version reads before
        /// it writes.
        /// </summary>
        protected virtual void Communicate()
        {
            Read();
            Write();
        }

        #endregion

        #region ConfigureComponent

        protected IAnalogInConfig ConfigureAnalogIn([CallerMemberName]string name = null)
        {
            return _Unicard.GetAnalogIn(name);
        }

        /// <summary>
        /// The expression overloads take a property expression such as () =&gt; Temperature and
        /// pass the extracted name "Temperature" to the string overload. This lets a component be
        /// configured from outside the property that bears its name.
        /// </summary>
        protected IAnalogInConfig ConfigureAnalogIn<T>(Expression<Func<T>> propertyExpression)
        {
            return ConfigureAnalogIn(PropertySupport.ExtractPropertyName(propertyExpression));
        }

        protected IPressureSensorConfig ConfigurePressureSensor([CallerMemberName]string name = null)
        {
            return _Unicard.GetPressureSensor(name);
        }

        protected IPressureSensorConfig ConfigurePressureSensor<T>(Expression<Func<T>> propertyExpression)
        {
            return ConfigurePressureSensor(PropertySupport.ExtractPropertyName(propertyExpression));
        }

        protected ITemperatureZoneConfig ConfigureTemperatureZone([CallerMemberName]string name = null)
        {
            return _Unicard.GetTemperatureZone(name);
        }

        protected ITemperatureZoneConfig ConfigureTemperatureZone<T>(Expression<Func<T>> propertyExpression)
        {
            return ConfigureTemperatureZone(PropertySupport.ExtractPropertyName(propertyExpression));
        }

        protected IVoltageSensorConfig ConfigureVoltageSensor([CallerMemberName]string name = null)
        {
            return _Unicard.GetVoltageSensor(name);
        }

        protected IVoltageSensorConfig ConfigureVoltageSensor<T>(Expression<Func<T>> propertyExpression)
        {
            return ConfigureVoltageSensor(PropertySupport.ExtractPropertyName(propertyExpression));
        }
        #endregion ConfigureComponent

        /// <summary>
        /// With no port configured, nothing starts. Otherwise one exchange is primed, and any
        /// previous timer and event are disposed before new ones are made, so calling Start twice
        /// still leaves one timer. The timer fires immediately and then every 400 ms.
        /// </summary>
        protected void Start()
        {
            if (_RS232.Comport == 0) return;
            InitialProcess();
            Write();
            if (_Tmr != null) _Tmr.Dispose();
            if (_AutoEvent != null) _AutoEvent.Dispose();
            _AutoEvent = new AutoResetEvent(false);
            _Tmr = new Timer(MainRunTime, _AutoEvent, 0, 400);
        }

        /// <summary>
        /// Requires Start to have created the timer. Change(-1, -1) stops further ticks without
        /// disposing the timer, but a tick already running still completes.
        /// </summary>
        protected void Stop()
        {
            _Tmr.Change(-1, -1);
        }

        #endregion Method

        #region Initialize

        /// <summary>
        /// Dictionary.Add throws ArgumentException when two components share a name, which aborts
        /// the constructor; every Initialize method here follows this rule.
        /// </summary>
        private void InitializeAnalogIns()
        {
            _AnalogIns = new Dictionary<string, ICalibration<double>>();
            foreach (AnalogIn item in _Unicard.GetAnalogIns()) _AnalogIns.Add(item.Name, item);
        }

        private void InitializeAnalogOuts()
        {
            _AnalogOuts = new Dictionary<string, IComponentSetValue<byte>>();
            foreach (AnalogOut item in _Unicard.GetAnalogOuts()) _AnalogOuts.Add(item.Name, item);
        }

        /// <summary>
        /// The wrapper publishes board-specific events through the aggregator, and publishing is
        /// enabled at once.
        /// </summary>
        private void InitializeCommunicationEvents(EventAggregator eventAggregator)
        {
            _Communication = new UnicardCommunication(eventAggregator, BoardNumber, "IsCommunicating", "IsCommunicating");
            _Communication.SetCanPublishEvents(true);
        }

        private void InitializeDataEvents(EventAggregator eventAggregator)
        {
            _DataProcessed = new DataProcessed(eventAggregator, BoardNumber, "DataProcessed", "DataProcessed");
            _DataProcessed.SetCanPublishEvents(true);
            _DataReceived = new DataReceived(eventAggregator, BoardNumber, "DataReceived", "DataReceived");
            _DataReceived.SetCanPublishEvents(true);
        }

        private void InitializePressureSensors()
        {
            _PressureSensors = new Dictionary<string, ICalibration<double>>();
            foreach (PressureSensor item in _Unicard.GetPressureSensors()) _PressureSensors.Add(item.Name, item);
        }

        private void InitializeSolenoids()
        {
            _Solenoids = new Dictionary<string, IComponentSetValue<bool>>();
            foreach (Solenoid item in _Unicard.GetSolenoids()) _Solenoids.Add(item.Name, item);
        }

        private void InitializeTemperatureZones()
        {
            _TemperatureZones = new Dictionary<string, ITemperatureZone<double>>();
            foreach (TemperatureZone item in _Unicard.GetTemperatureZones()) _TemperatureZones.Add(item.Name, item);
        }

        #endregion

        #region MainTimer

        /// <summary>
        /// Runs on a thread-pool thread. TryEnter returns at once while the previous tick is still
        /// communicating, so a slow read or write drops ticks rather than queuing them.
        /// </summary>
        private void MainRunTime(object state)
        {
            AutoResetEvent autoEvent = (AutoResetEvent)state;
            if (!Monitor.TryEnter(_WorkLock)) return;
            try
            {
                Communicate();
            }
            finally
            {
                Monitor.Exit(_WorkLock);
            }
        }

        #endregion MainTimer

        #region IsCommunicating

        /// <summary>
        /// Example: two failed reads in a row take the count from 0 to 2 and make this false; the
        /// next accepted frame resets the count to 0, and this returns true again.
        /// </summary>
        private bool GetIsCommunicatingInternal()
        {
            if (_ComsFailedCount < COMS_FAILED_THRESHOLD) return true;
            return false;
        }

        /// <summary>
        /// The count stops at COMS_FAILED_THRESHOLD, so it cannot overflow no matter how long the
        /// board stays silent.
        /// </summary>
        private void UpdateComsFailedCount(bool dataReceived)
        {
            if (dataReceived) _ComsFailedCount = 0;
            else if (_ComsFailedCount < COMS_FAILED_THRESHOLD) _ComsFailedCount++;
        }

        #endregion IsCommunicating

        #region Events

        internal event DataProcessedEventHandler DataProcessed;
        /// <summary>
        /// The explicit interface events forward to the internal events, so interface subscribers
        /// and internal code share one handler list.
        /// </summary>
        event DataProcessedEventHandler INotifyDataProcessed.DataProcessed
        {
            add { DataProcessed += value; }
            remove { DataProcessed -= value; }
        }

        internal event DataReceivedEventHandler DataReceived;
        event DataReceivedEventHandler INotifyDataReceived.DataReceived
        {
            add { DataReceived += value; }
            remove { DataReceived -= value; }
        }

        /// <summary>
        /// These methods switch publishing on the aggregator wrappers only; the DataReceived and
        /// DataProcessed .NET events are raised regardless.
        /// </summary>
        internal void DisableDataEventBroadcastsInternal()
        {
            _DataReceived.SetCanPublishEvents(false);
            _DataProcessed.SetCanPublishEvents(false);
        }

        internal void EnableDataEventBroadcastsInternal()
        {
            _DataReceived.SetCanPublishEvents(true);
            _DataProcessed.SetCanPublishEvents(true);
        }

        internal void DisableDataEventBroadcasts()
        {
            _DataReceived.SetCanPublishEvents(false);
            _DataProcessed.SetCanPublishEvents(false);
        }

        internal void EnableDataEventBroadcasts()
        {
            _DataReceived.SetCanPublishEvents(true);
            _DataProcessed.SetCanPublishEvents(true);
        }

        /// <summary>
        /// Raised on the timer thread with the local time of the call; handlers run synchronously
        /// inside the tick while _WorkLock is held.
        /// </summary>
        private void RaiseDataProcessed()
        {
            if (DataProcessed != null)
            {
                DataProcessed(this, DateTime.Now);
            }
        }

        private void RaiseDataReceived()
        {
            if (DataReceived != null)
            {
                DataReceived(this, DateTime.Now);
            }
        }

        #endregion Events

        #region IDisposable
        private bool _Disposed = false;

        ~UnicardController()
        {   
            Dispose(false);
        }

        public void Dispose()
        {   
            Dispose(true);   
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The timer and event are released only on the Dispose path, while the RS232 link is
        /// disposed on both paths; _Disposed makes repeat calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;
            if (disposing)
            {   
                if (_Tmr != null)
                {
                    Stop();
                    _Tmr.Dispose();
                }
                if (_AutoEvent != null) _AutoEvent.Dispose();
            }

            if (_RS232 != null) _RS232.Dispose();
            _Disposed = true;
        }

        #endregion IDisposable
    }

    /// <summary>
    /// Map casts the untyped map back to TMap. The constructor accepts any MapBase, so a map of
    /// another type throws InvalidCastException when Map is read, not at construction.
    /// </summary>
    public abstract class UnicardController<TMap> : UnicardController where TMap : MapBase
    {
        public UnicardController(EventAggregator eventAggregator, MapBase map, byte boardNumber, byte comport)
            : base(eventAggregator, map, boardNumber, comport)
        {

        }

        public TMap Map
        {
            get
            {
                return (TMap)(object)MapBase;
            }
        }
    }
}
