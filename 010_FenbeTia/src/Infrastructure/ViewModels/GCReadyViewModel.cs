/*
 * Read-only view model for the two GC ready inputs. It reads component values through the base
 * class and is built with IIsGCReady as its interface type.
 */
using FenbeTia.Infrastructure.Interfaces;
using Belrador.SL2.ViewModels.Base;
using Belrador.SLX.Events;
using Prism.Events;

namespace FenbeTia.Infrastructure.ViewModels
{
    public class GCReadyViewModel : ComponentsViewModelBase<GCInEvent, GCInEventArgs, bool>, IIsGCReady
    {
        // Constructors
        public GCReadyViewModel()
        {
            var test = this.IsDesignTime;
        }

        /// <summary>
        /// The parameterless constructor is for the designer. This one links the base to the event
        /// aggregator, with IIsGCReady as the type it serves.
        /// </summary>
        internal GCReadyViewModel(EventAggregator eventAggregator)
            : base(eventAggregator, typeof(IIsGCReady), false)
        {
            var test = this.IsDesignTime;
        }

        // Properties
        public bool IsGCReadyA
        {
            // GetComponent is looked up by this string, which must match the controller's input
            // name.
            get { return GetComponent("IsGCReadyA").Value; }
        }
        public bool IsGCReadyB
        {
            get { return GetComponent("IsGCReadyB").Value; }
        }
    }
}
