/*
 * Read-only view model for the two LEDs. The base class supplies component values by name from LED
 * events, with ILEDs as its interface type. Unlike LEDs, it has no setters, so it only displays
 * the state.
 */
using FenbeTia.Infrastructure.Interfaces;
using Belrador.SL2.ViewModels.Base;
using Belrador.SLX.Events;
using Prism.Events;

namespace FenbeTia.Infrastructure.ViewModels
{

    public class LEDsViewModel : ComponentsViewModelBase<LEDEvent, LEDEventArgs, bool>, 
        ILEDs
    {
        // Constructors
        public LEDsViewModel()
        {
            var test = this.IsDesignTime;
        }

        internal LEDsViewModel(EventAggregator eventAggregator)
            : base(eventAggregator, typeof(ILEDs), false)
        {
            var test = this.IsDesignTime;
        }

        // Properties
        public bool LED1
        {
            get { return GetComponent("LED1").Value; }
        }

        public bool LED2
        {
            get { return GetComponent("LED2").Value; }
        }
    }
}
