/*
 * Base for the core and its steps. It is a timer that owns access to the instrument's hardware
 * wrappers and the shared event aggregator. A root core is built from the aggregator and the
 * instrument with its own "Core" status publisher. Child cores and steps copy the instrument and
 * the aggregator from a parent core, so all of them drive the same hardware. Disposing any of them
 * turns off zones, valves and the mixing oven.
 */
using FenbeTia.Infrastructure.Models;
using FenbeTia.Models.Instruments;
using Belrador.Instruments.AutoSamplers.E7650.Controllers;
using Belrador.MVVM.Modules.ApplicationStatus.Publishers;
using Belrador.MVVM.Process;
using Belrador.MVVM.Timers;
using Prism.Events;
using System;

namespace FenbeTia.Models.Core.Base
{
    // Base
    internal abstract class CoreBase : TimerBase, IDisposable
    {
        // Variables
        private CoreBase _Core;
        /// <summary>
        /// Shared with child cores, which copy it from their parent so that all publish on the same
        /// aggregator.
        /// </summary>
        private EventAggregator _EventAggregator;
        private Instrument _Instrument;


        // Constructors
        internal CoreBase(EventAggregator eventAggregator, Instrument network)
            : base(new ProcessStatusPublisher(eventAggregator, "Core", "Default"), 500)
        {
            this._Instrument = network;
            this._EventAggregator = eventAggregator;
        }

        /// <summary>
        /// Child constructor. It reuses the parent's instrument and aggregator and passes its own
        /// publisher, with the same 500 as the root, to TimerBase.
        /// </summary>
        internal CoreBase(CoreBase core, IProcessStatusPublisher processStatusPublisher)
            : base(processStatusPublisher,500)
        {
            this._Instrument = core._Instrument;
            this._EventAggregator = core._EventAggregator;
            this._Core = core;
        }

        // Properties
        public bool IsCommunicating => this._Instrument.IsCommunicating;

        /// <summary>
        /// These properties forward to the shared instrument without caching, so they always
        /// reflect its current objects.
        /// </summary>
        protected RobotCommands Robot => this._Instrument.Robot;

        protected GCReady GCReady => this._Instrument.GCReady;

        protected LEDs LEDs => this._Instrument.LEDs;

        protected MixingOvenController MixingOven => this._Instrument.MixingOven;

        protected PressureSensors PressureSensors => this._Instrument.PressureSensors;

        protected TemperatureZones TemperatureZones => this._Instrument.TemperatureZones;

        protected Valves Valves => this._Instrument.Valves;

        protected EventAggregator EventAggregator => this._EventAggregator;

        protected void SaveCalibrationData()
        {
            this._Instrument.SaveCalibrationData();
        }

        /// <summary>
        /// The elapsed value is recorded before the link signal is sent to the instrument.
        /// </summary>
        protected virtual void SendLinkActive()
        {
            this.SetElapsed(base.Elapsed);
            this._Instrument.SendLinkActive();
        }

        #region IDisposable Support
        private bool _Disposed = false;
        /// <summary>
        /// The shutdown steps run only once per object, but base.Dispose is called on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this._Disposed)
            {
                if (disposing)
                {
                    // The order is heaters off first, then all valves closed, then mixing stopped.
                    // Because the instrument is shared, disposing a child core also shuts down the
                    // parent's hardware.
                    this._Instrument.TemperatureZones.TurnOffAllZones();
                    this._Instrument.Valves.TurnOffAllValves();
                    this._Instrument.MixingOven.Stop();
                }
                this._Disposed = true;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
