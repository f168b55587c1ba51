/*
 * A byte component for heater power, published as HeaterPowerEvent once publishing is enabled.
 */
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using Prism.Events;
using System.Diagnostics;

namespace Belrador.SL2.Models
{
    [DebuggerStepThrough]
    internal class HeaterPower : ComponentValue<HeaterPowerEvent, HeaterPowerEventArgs, byte>, IComponentSetValue<byte>, IComponentValue<byte>, IComponentBase
    {
        /// <summary>
        /// Passes identity straight to ComponentValue; the value starts at 0.
        /// </summary>
        public HeaterPower(EventAggregator eventAggregator, 
                     byte boardNumber,
                     string key,
                     string name) : base(eventAggregator, boardNumber, key, name) { }
    }
}
