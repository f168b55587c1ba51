/*
 * Supplies a bool component value bound to UnicardCommunicationEvent, passing the aggregator,
 * board number, key and name to its base; the debugger steps over its code.
 */
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using Prism.Events;
using System.Diagnostics;

namespace Belrador.SL2.Models
{
    [DebuggerStepThrough()]
    internal class UnicardCommunication : ComponentValue<UnicardCommunicationEvent, UnicardCommunicationEventArgs, bool>
    {
        public UnicardCommunication(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            :base(eventAggregator, boardNumber, key, name)
        {}
    }
}
