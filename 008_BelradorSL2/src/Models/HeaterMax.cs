/*
 * A byte-valued component tied to HeaterMaxEvent; Heater creates one per heater and forwards its
 * publish switch to it.
 */
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;

using Prism.Events;


namespace Belrador.SL2.Models
{
    [System.Diagnostics.DebuggerStepThrough]
    internal class HeaterMax : ComponentValue<HeaterMaxEvent, HeaterMaxEventArgs, byte>
    {
        #region Constructors

        public HeaterMax(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, boardNumber, key, name)
        { }

        #endregion Constructors
    }
}
