/*
 * A bool component published as DataReceivedEvent; the alias picks the Belrador.SLX.Events args
 * type over the System.Diagnostics type of the same name.
 */
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using Prism.Events;
using System.Diagnostics;
using DataReceivedEventArgs = Belrador.SLX.Events.DataReceivedEventArgs;

namespace Belrador.SL2.Models
{
    /// <summary>
    /// The debugger steps over this class's code.
    /// </summary>
    [DebuggerStepThrough]
    internal class DataReceived : ComponentValue<DataReceivedEvent, DataReceivedEventArgs, bool>, IComponentSetValue<bool>, IComponentValue<bool>, IComponentBase
    {
        public DataReceived(EventAggregator eventAggregator, 
                     byte boardNumber,
                     string key,
                     string name) : base(eventAggregator, boardNumber, key, name) { }
    }
}
