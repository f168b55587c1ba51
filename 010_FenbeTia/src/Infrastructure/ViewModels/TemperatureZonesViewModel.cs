/*
 * View model that offers the same eight named temperature zones as TemperatureZones. Each is
 * fetched from the base class by name. It implements the three zone interfaces, but only
 * ITemperatureZones is passed to the base.
 */
using FenbeTia.Infrastructure.Interfaces;
using Belrador.SL2.ViewModels.Base;
using Prism.Events;

namespace FenbeTia.Infrastructure.ViewModels
{
    public class TemperatureZonesViewModel : TemperatureZoneViewModelBase, 
        ITemperatureZones, 
        ITemperatureZones16,
        ITemperatureZones17
    {
        // Constructors
        public TemperatureZonesViewModel()
        {
            var test = this.IsDesignTime;
        }

        /// <summary>
        /// The base receives typeof(ITemperatureZones) even though the class also implements
        /// ITemperatureZones16 and ITemperatureZones17.
        /// </summary>
        internal TemperatureZonesViewModel(EventAggregator eventAggregator)
            : base(eventAggregator, typeof(ITemperatureZones), false)
        {
            var test = this.IsDesignTime;
        }

        // Properties
        public Belrador.SL2.Interfaces.ITemperatureZone<double> Gripper => GetComponent("Gripper");

        public Belrador.SL2.Interfaces.ITemperatureZone<double> TransferLine => GetComponent("TransferLine");

        public Belrador.SL2.Interfaces.ITemperatureZone<double> Oven => GetComponent("Oven");

        public Belrador.SL2.Interfaces.ITemperatureZone<double> Aux1 => GetComponent("Aux1");

        public Belrador.SL2.Interfaces.ITemperatureZone<double> Loop => GetComponent("Loop");

        public Belrador.SL2.Interfaces.ITemperatureZone<double> Junction => GetComponent("Junction");

        public Belrador.SL2.Interfaces.ITemperatureZone<double> TransferLineToGC => GetComponent("TransferLineToGC");

        public Belrador.SL2.Interfaces.ITemperatureZone<double> Aux2 => GetComponent("Aux2");
    }
}
