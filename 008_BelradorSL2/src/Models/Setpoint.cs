/*
 * Integer setpoint component that publishes through SetpointOutEvent for a given board, key and
 * name, with no behaviour beyond its ComponentValue base.
 */
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using Prism.Events;

namespace Belrador.SL2.Models
{
    internal class Setpoint : ComponentValue<SetpointOutEvent, SetpointOutEventArgs, int>, IComponentSetValue<int>
    {
        #region Constructor

        public Setpoint(EventAggregator eventAggregator, byte boardNumber, string key, string name) : base(eventAggregator, boardNumber, key, name)
        {
        }

        #endregion Constructor
    }
}
