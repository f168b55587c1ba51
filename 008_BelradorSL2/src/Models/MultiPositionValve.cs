/*
 * An int component for a multi-position valve, published as MultiPositionValveEvent once
 * publishing is enabled.
 */
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using Prism.Events;

namespace Belrador.SL2.Models
{
    internal class MultiPositionValve : ComponentValue<MultiPositionValveEvent, MultiPositionValveEventArgs, int>, IComponentSetValue<int>, IComponentValue<int>, IComponentBase
    {
        /// <summary>
        /// Without DebuggerStepThrough, the debugger enters this class's code; the value starts at
        /// 0.
        /// </summary>
        public MultiPositionValve(EventAggregator eventAggregator, 
                           byte boardNumber,
                           string key,
                           string name) : base(eventAggregator, boardNumber, key, name) { }
    }
}
