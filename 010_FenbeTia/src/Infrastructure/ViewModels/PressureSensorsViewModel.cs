/*
 * View model that exposes the System and Reservoir pressure readings through their calibration
 * interface. The values come from the base class, which is linked to pressure sensor events and
 * uses IPressureSensors as its interface type.
 */
using FenbeTia.Infrastructure.Interfaces;
using Belrador.SL2.Models.Base;
using Belrador.SL2.ViewModels.Base;
using Belrador.SLX.Events;
using Prism.Events;

namespace FenbeTia.Infrastructure.ViewModels
{
    /// <summary>
    /// Wraps GetComponent so that the view model can be used anywhere IPressureSensors is expected.
    /// </summary>
    public class PressureSensorsViewModel : CalibrationItemViewModelBase<PressureSensorEvent, PressureSensorEventArgs, double>, 
        IPressureSensors
    {
        // Constructors
        public PressureSensorsViewModel()
        {
            var test = this.IsDesignTime;
        }

        /// <summary>
        /// The designer uses the parameterless constructor. This one passes the aggregator, the
        /// interface type and null to the calibration base.
        /// </summary>
        internal PressureSensorsViewModel(EventAggregator eventAggregator)
            : base(eventAggregator, typeof(IPressureSensors), null, false)
        {
            var test = this.IsDesignTime;
        }

        // Properties
        public ICalibration<double> Reservoir => GetComponent("Reservoir");
        public ICalibration<double> System => GetComponent("System");
    }
}
