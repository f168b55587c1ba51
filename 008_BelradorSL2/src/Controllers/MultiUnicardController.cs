/*
 * Presents several UnicardController boards as one IUnicardController. A derived class registers
 * each board with AddUnicard, which indexes the board by BoardNumber and maps each of its
 * component names to that board in _MasterMap. It also merges the board's solenoids, temperature
 * zones, pressure sensors and analog inputs into combined dictionaries. Start then runs a timer
 * whose callback reads every board and then writes every board. Named getters route through
 * _MasterMap to the owning board, while event subscriptions and the IsDataProcessed and
 * IsDataReceived flags go to one shared MultiUnicardDataEvents. _WorkLock is held by each timer
 * tick and by Dispose while the boards are disposed.
 */
using Belrador.MVVM.Models.Base;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events.Handlers;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using DataReceivedEventHandler = Belrador.SLX.Events.Handlers.DataReceivedEventHandler;

namespace Belrador.SL2.Controllers
{
    public abstract class MultiUnicardController : EventAggregatorBase, IDisposable, IUnicardController, INotifyDataProcessed, INotifyDataReceived
    {
        #region - Fields -

        /// <summary>
        /// Combined analog inputs of all added boards, keyed by each item's ToString(); a key
        /// already added by an earlier board makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, ICalibration<double>> _AnalogIns;
        /// <summary>
        /// Combined pressure sensors of all boards, keyed by ToString() under the same
        /// duplicate-key rule as _AnalogIns.
        /// </summary>
        private Dictionary<string, ICalibration<double>> _PressureSensors;
        /// <summary>
        /// Combined solenoids of all boards, keyed by ToString() under the same duplicate-key rule.
        /// </summary>
        private Dictionary<string, IComponentSetValue<bool>> _Solenoids;
        /// <summary>
        /// Combined temperature zones of all boards, keyed by ToString() under the same
        /// duplicate-key rule.
        /// </summary>
        private Dictionary<string, ITemperatureZone<double>> _TemperatureZones;
        /// <summary>
        /// Added boards keyed by BoardNumber; adding a second board with the same number throws
        /// before any other state changes.
        /// </summary>
        private Dictionary<byte, UnicardController> _Unicards;
        /// <summary>
        /// Component name to board number. The first board to declare a name keeps it, so the same
        /// name on a later board is never routed to that board.
        /// </summary>
        private Dictionary<string, byte> _MasterMap;
        private MultiUnicardCommunication _MultiUnicardCommunication;
        private MultiUnicardDataEvents _MultiUnicardDataEvents;
        private bool _Disposed;
        /// <summary>
        /// Created only in Start, so it stays null until then, which is why Dispose checks it.
        /// </summary>
        private Timer _Tmr;
        private AutoResetEvent _AutoEvent;
        /// <summary>
        /// Lets a timer tick skip its work when the previous tick still holds the lock, and makes
        /// Dispose wait for a running Communicate.
        /// </summary>
        private readonly object _WorkLock = new object();

        #endregion - Fields -

        #region - Ctor/Dtor -

        /// <summary>
        /// Every collection is created here, so before any board is added the aggregate getters
        /// return empty collections and the named getters throw "Not Found".
        /// </summary>
        public MultiUnicardController(EventAggregator eventAggregator)
            : base(eventAggregator)
        {
            _Unicards = new Dictionary<byte, UnicardController>();
            _MasterMap = new Dictionary<string, byte>();
            _MultiUnicardCommunication = new MultiUnicardCommunication(eventAggregator);
            _MultiUnicardDataEvents = new MultiUnicardDataEvents(eventAggregator);
            _TemperatureZones = new Dictionary<string, ITemperatureZone<double>>();
            _Solenoids = new Dictionary<string, IComponentSetValue<bool>>();
            _PressureSensors = new Dictionary<string, ICalibration<double>>();
            _AnalogIns = new Dictionary<string, ICalibration<double>>();
        }

        #endregion - Ctor/Dtor -

        #region - INotifyDataProcessedEvent -

        /// <summary>
        /// Gives derived classes the DataProcessed event without a cast; it routes through the
        /// explicit interface event to the shared MultiUnicardDataEvents.
        /// </summary>
        protected event DataProcessedEventHandler DataProcessed
        {
            add { ((INotifyDataProcessed)this).DataProcessed += value; }
            remove { ((INotifyDataProcessed)this).DataProcessed -= value; }
        }

        /// <summary>
        /// Handlers are stored on _MultiUnicardDataEvents, which raises DataProcessed once every
        /// added board has processed its data.
        /// </summary>
        event DataProcessedEventHandler INotifyDataProcessed.DataProcessed
        {
            add 
            {
                if (_MultiUnicardDataEvents != null)
                    _MultiUnicardDataEvents.DataProcessed += value;
            }
            remove 
            {
                if (_MultiUnicardDataEvents != null)
                    _MultiUnicardDataEvents.DataProcessed -= value;
            }
        }

        #endregion - INotifyDataProcessedEvent -

        #region - INotifyDataReceivedEvent -

        /// <summary>
        /// Gives derived classes the DataReceived event without a cast, routing it to the same
        /// shared aggregate.
        /// </summary>
        protected event DataReceivedEventHandler DataReceived
        {
            add { ((INotifyDataReceived)this).DataReceived += value; }
            remove { ((INotifyDataReceived)this).DataReceived -= value; }
        }

        /// <summary>
        /// Handlers are stored on _MultiUnicardDataEvents, which raises DataReceived only in a
        /// cycle where every board reports received data.
        /// </summary>
        event DataReceivedEventHandler INotifyDataReceived.DataReceived
        {
            add 
            { 
                if (_MultiUnicardDataEvents != null)
                    _MultiUnicardDataEvents.DataReceived += value; 
            }

            remove 
            { 
                if (_MultiUnicardDataEvents != null)
                    _MultiUnicardDataEvents.DataReceived -= value; 
            }
        }

        #endregion - INotifyDataReceivedEvent -

        #region - IUnicardController -

        public bool IsCommunicating
        {
            get { return _MultiUnicardCommunication.IsCommunicating; }
        }

        /// <summary>
        /// True only when every added board reports processed data; with no boards added,
        /// Enumerable.All over the empty list yields true.
        /// </summary>
        public bool IsDataProcessed
        {
            get { return _MultiUnicardDataEvents.IsDataProcessed; }
        }

        /// <summary>
        /// Uses the same every-board rule as IsDataProcessed, including true when no boards are
        /// added.
        /// </summary>
        public bool IsDataReceived
        {
            get { return _MultiUnicardDataEvents.IsDataReceived; }
        }

        /// <summary>
        /// [CallerMemberName] lets a property named after a component call this without arguments.
        /// The name selects a board number in _MasterMap and that board answers; an unknown name
        /// throws NotImplementedException with "Component {name} Not Found."
        /// </summary>
        public ICalibration<double> GetAnalogIn([CallerMemberName]string name = null)
        {
            if (_MasterMap.ContainsKey(name))
                return _Unicards[_MasterMap[name]].GetAnalogIn(name);

            throw new NotImplementedException(string.Format("Component {0} Not Found.", name));
        }

        /// <summary>
        /// Returns a live view of the combined dictionary, so it also shows inputs from boards
        /// added later.
        /// </summary>
        public Dictionary<string, ICalibration<double>>.ValueCollection GetAnalogIns()
        {
            return _AnalogIns.Values;
        }

        /// <summary>
        /// The isValve overload returns a bool setter and uses the same name-to-board routing and
        /// not-found exception as GetAnalogIn.
        /// </summary>
        public IComponentSetValue<bool> GetAnalogOut(bool isValve, [CallerMemberName]string name = null)
        {
            if (_MasterMap.ContainsKey(name))
                return _Unicards[_MasterMap[name]].GetAnalogOut(isValve, name);

            throw new NotImplementedException(string.Format("Component {0} Not Found.", name));
        }

        /// <summary>
        /// Byte-valued overload, routed to the owning board by name.
        /// </summary>
        public IComponentSetValue<byte> GetAnalogOut([CallerMemberName]string name = null)
        {
            if (_MasterMap.ContainsKey(name))
                return _Unicards[_MasterMap[name]].GetAnalogOut(name);

            throw new NotImplementedException(string.Format("Component {0} Not Found.", name));
        }

        public IComponentValue<bool> GetGCIn([CallerMemberName]string name = null)
        {
            if (_MasterMap.ContainsKey(name))
                return _Unicards[_MasterMap[name]].GetGCIn(name);

            throw new NotImplementedException(string.Format("Component {0} Not Found.", name));
        }

        public IComponentSetValue<bool> GetGCOut([CallerMemberName]string name = null)
        {
            if (_MasterMap.ContainsKey(name))
                return _Unicards[_MasterMap[name]].GetGCOut(name);

            throw new NotImplementedException(string.Format("Component {0} Not Found.", name));
        }

        public IComponentSetValue<bool> GetLED([CallerMemberName]string name = null)
        {
            if (_MasterMap.ContainsKey(name))
                return _Unicards[_MasterMap[name]].GetLED(name);

            throw new NotImplementedException(string.Format("Component {0} Not Found.", name));
        }

        /// <summary>
        /// This getter lacks [CallerMemberName], so callers must pass the name; the default null
        /// makes Dictionary.ContainsKey throw ArgumentNullException.
        /// </summary>
        public IComponentSetValue<int> GetMultiPositionValve(string name = null)
        {
            if (_MasterMap.ContainsKey(name))
                return _Unicards[_MasterMap[name]].GetMultiPositionValve(name);

            throw new NotImplementedException(string.Format("Component {0} Not Found.", name));
        }

        public ICalibration<double> GetPressureSensor([CallerMemberName]string name = null)
        {
            if (_MasterMap.ContainsKey(name))
                return _Unicards[_MasterMap[name]].GetPressureSensor(name);

            throw new NotImplementedException(string.Format("Component {0} Not Found.", name));
        }

        public Dictionary<string, ICalibration<double>>.ValueCollection GetPressureSensors()
        {
            return _PressureSensors.Values;
        }

        public IComponentSetValue<bool> GetSolenoid([CallerMemberName]string name = null)
        {
            if (_MasterMap.ContainsKey(name))
                return _Unicards[_MasterMap[name]].GetSolenoid(name);

            throw new NotImplementedException(string.Format("Component {0} Not Found.", name));
        }

        public Dictionary<string, IComponentSetValue<bool>>.ValueCollection GetSolenoids()
        {
            return _Solenoids.Values;
        }

        /// <summary>
        /// The isValve overload returns a bool-typed zone from the owning board.
        /// </summary>
        public ITemperatureZone<bool> GetTemperatureZone(bool isValve, [CallerMemberName]string name = null)
        {
            if (_MasterMap.ContainsKey(name))
                return _Unicards[_MasterMap[name]].GetTemperatureZone(isValve, name);

            throw new NotImplementedException(string.Format("Component {0} Not Found.", name));
        }

        public ITemperatureZone<double> GetTemperatureZone([CallerMemberName]string name = null)
        {
            if (_MasterMap.ContainsKey(name))
                return _Unicards[_MasterMap[name]].GetTemperatureZone(name);

            throw new NotImplementedException(string.Format("Component {0} Not Found.", name));
        }

        public Dictionary<string, ITemperatureZone<double>>.ValueCollection GetTemperatureZones()
        {
            return _TemperatureZones.Values;
        }

        public ICalibration<double> GetVoltageSensor([CallerMemberName]string name = null)
        {
            if (_MasterMap.ContainsKey(name))
                return _Unicards[_MasterMap[name]].GetVoltageSensor(name);

            throw new NotImplementedException(string.Format("Component {0} Not Found.", name));
        }

        /// <summary>
        /// Each board refreshes its communicating, received and processed flags first. The two
        /// aggregates then refresh, so their published summaries read the boards' refreshed state.
        /// </summary>
        public virtual void Refresh()
        {
            foreach (var unicard in _Unicards.Values)
            {
                unicard.RefreshIsCommunicating();
                unicard.RefreshIsDataReceived();
                unicard.RefreshIsDataProcessed();
            }
            _MultiUnicardCommunication.Refresh();
            _MultiUnicardDataEvents.Refresh();
        }

        /// <summary>
        /// Unlike the getters, this method returns nothing, but an unknown name throws the same
        /// not-found exception.
        /// </summary>
        public void RefreshComponent(string name)
        {
            if (_MasterMap.ContainsKey(name))
                _Unicards[_MasterMap[name]].RefreshComponent(name);
            else
                throw new NotImplementedException(string.Format("Component {0} Not Found.", name));
        }

        /// <summary>
        /// Fans out to every board in dictionary enumeration order; an exception from one board
        /// stops the remaining boards.
        /// </summary>
        public void SaveCalibrationData()
        {
            foreach (var kvPair in _Unicards)
                kvPair.Value.SaveCalibrationData();
        }

        public void SendLinkActive()
        {
            foreach (var kvPair in _Unicards)
                kvPair.Value.SendLinkActive();
        }

        /// <summary>
        /// Virtual so that derived controllers can extend it; the base version passes the same flag
        /// to every board.
        /// </summary>
        public virtual void SetIsGC6890or7890(bool value)
        {
            foreach (var kvpair in _Unicards)
                kvpair.Value.SetIsGC6890or7890(value);
        }

        public void ShutDown()
        {
            foreach (var kvPair in _Unicards)
                kvPair.Value.ShutDown();
        }

        #endregion - IUnicardController -

        #region - Protected Methods -

        /// <summary>
        /// Registers a board and wires it into every aggregate; call it once per board number.
        /// </summary>
        protected void AddUnicard(UnicardController unicardController)
        {
            // A duplicate BoardNumber throws ArgumentException here, before the map or any
            // aggregate is touched.
            _Unicards.Add(unicardController.BoardNumber, unicardController);

            // Names already owned by an earlier board are skipped, not reassigned.
            foreach (var name in unicardController.MapBase.GetMapItemValues())
                if (!_MasterMap.ContainsKey(name))
                    _MasterMap.Add(name, unicardController.BoardNumber);

            // Set the ComponentAggregator Values.
            InitializeSolenoids(unicardController);
            // The Initialize* calls use Dictionary.Add, so a component key already supplied by
            // another board throws ArgumentException at this step.
            InitializeTemperatureZones(unicardController);
            InitializePressureSensors(unicardController);
            InitializeAnalogIns(unicardController);

            // The board's own data event broadcasts are disabled before its InitialProcess call.
            unicardController.DisableDataEventBroadcastsInternal();

            unicardController.InitialProcess();

            // Add to MultiunicardCommunication. 
            _MultiUnicardCommunication.Add(unicardController.BoardNumber);

            // Add to MultiunicardDataEvents. 
            _MultiUnicardDataEvents.Add(unicardController);
        }

        /// <summary>
        /// All boards finish Read before any board starts Write. The method runs on the timer
        /// thread while _WorkLock is held; overrides run under the same lock.
        /// </summary>
        protected virtual void Communicate()
        {
            foreach (UnicardController d in _Unicards.Values)
                d.Read();
            foreach (UnicardController d in _Unicards.Values)
                d.Write();
        }

        /// <summary>
        /// MultiUnicardDataEvents starts with broadcasts off, so the aggregate publishes nothing
        /// until EnableDataEventBroadcasts is called.
        /// </summary>
        protected void DisableDataEventBroadcasts()
        {
            if (_MultiUnicardDataEvents != null)
                _MultiUnicardDataEvents.DisableDataEventBroadcasts();
        }

        protected void EnableDataEventBroadcasts()
        {
            if (_MultiUnicardDataEvents != null)
                _MultiUnicardDataEvents.EnableDataEventBroadcasts();
        }

        /// <summary>
        /// Starts the communication timer. This needs to be started after
        /// the unicards are added.
        /// </summary>
        protected virtual void Start()
        {
            // The timer receives this event as its callback state.
            _AutoEvent = new AutoResetEvent(false);
            // With a due time of 0 the first tick runs at once on a thread-pool thread, and
            // further ticks follow every 400 ms.
            _Tmr = new Timer(MainRunTime, _AutoEvent, 0, 400);
        }

        #endregion - Protected Methods -

        #region - Private Methods -

        /// <summary>
        /// Copies the board's analog inputs into the combined dictionary, using each item's
        /// ToString() as the key.
        /// </summary>
        private void InitializeAnalogIns(UnicardController unicardController)
        {
            foreach (var item in unicardController.GetAnalogIns())
                _AnalogIns.Add(item.ToString(), item);
        }

        /// <summary>
        /// Copies the board's pressure sensors into the combined dictionary, keyed by ToString().
        /// </summary>
        private void InitializePressureSensors(UnicardController unicardController)
        {
            foreach (var item in unicardController.GetPressureSensors())
                _PressureSensors.Add(item.ToString(), item);
        }

        /// <summary>
        /// Copies the board's solenoids into the combined dictionary, keyed by ToString().
        /// </summary>
        private void InitializeSolenoids(UnicardController unicardController)
        {
            foreach (var item in unicardController.GetSolenoids())
                _Solenoids.Add(item.ToString(), item);
        }

        /// <summary>
        /// Copies the board's temperature zones into the combined dictionary, keyed by ToString().
        /// </summary>
        private void InitializeTemperatureZones(UnicardController unicardController)
        {
            foreach (var item in unicardController.GetTemperatureZones())
                _TemperatureZones.Add(item.ToString(), item);
        }

        private void MainRunTime(Object state)
        {
            var autoEvent = (AutoResetEvent)state;
            // TryEnter does not block. If Communicate from an earlier tick is still running, for
            // example because it took longer than 400 ms, this tick only writes "Recursion" to
            // debug output and does no work.
            if (!Monitor.TryEnter(_WorkLock))
                Debug.WriteLine("Recursion");
            else
            {
                try
                {
                    Communicate();
                }
                finally
                {
                    // Runs in finally, so an exception from Communicate still releases the lock
                    // for later ticks and for Dispose.
                    Monitor.Exit(_WorkLock);
                }
            }
        }

        #endregion - Private Methods -

        #region - IDisposable -

        /// <summary>
        /// Runs only when Dispose was never called; Dispose(false) just sets the disposed flag and
        /// touches no other object.
        /// </summary>
        ~MultiUnicardController()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the first call does anything, because later calls return on _Disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;

            if (disposing)
            {
                // The timer is disposed first so no new ticks are scheduled. Timer.Dispose() does
                // not wait for a callback that is already running.
                if (_Tmr != null)
                    _Tmr.Dispose();
                if (_AutoEvent != null)
                    _AutoEvent.Dispose();

                // The lock waits for any tick still inside Communicate, so no board is disposed in
                // the middle of a Read or Write.
                lock (_WorkLock)
                {
                    foreach (var kvp in _Unicards)
                    {
                        kvp.Value.Dispose();
                    }
                }
            }

            _Disposed = true;
        }

        #endregion - IDisposable -
    }
}
