/*
 * Read-only view model for the eight solenoid valves. The base class holds their states from
 * solenoid events, and each property reads its value by name. Only IValves is passed to the base
 * as the interface type.
 */
using FenbeTia.Infrastructure.Interfaces;
using Belrador.SL2.ViewModels.Base;
using Belrador.SLX.Events;
using Prism.Events;

namespace FenbeTia.Infrastructure.ViewModels
{
    public class ValvesViewModel : 
        ComponentsViewModelBase<SolenoidEvent, SolenoidEventArgs, bool>, 
        IValves,
        IValves16,
        IValves17
    {
        // Constructors
        public ValvesViewModel()
        {
        }

        /// <summary>
        /// The parameterless constructor above is for the designer; this one subscribes the base to
        /// solenoid events.
        /// </summary>
        internal ValvesViewModel(EventAggregator eventAggregator)
            : base(eventAggregator, typeof(IValves), false)
        {
            var test = this.IsDesignTime;
        }

        // Properties
        public bool LoopValve
        {
            // Only getters exist, so valves cannot be switched from this view model.
            get { return GetComponent("LoopValve").Value; }
        }

        public bool Pressurize
        {
            get { return GetComponent("Pressurize").Value; }
        }

        public bool Sample
        {
            get { return GetComponent("Sample").Value; }
        }

        public bool IntStd
        {
            get { return GetComponent("IntStd").Value; }
        }

        public bool BV1
        {
            get { return GetComponent("BV1").Value; }
        }

        public bool BV2
        {
            get { return GetComponent("BV2").Value; }
        }

        public bool BV3
        {
            get { return GetComponent("BV3").Value; }
        }

        public bool BV4
        {
            get { return GetComponent("BV4").Value; }
        }
    }
}
