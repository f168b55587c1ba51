/*
 * Models one on/off solenoid channel on a board, identified by board number, key and name. All
 * storage and behavior come from ComponentValue, typed with SolenoidEvent, SolenoidEventArgs and
 * bool.
 */
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using Prism.Events;
using System.Diagnostics;

namespace Belrador.SL2.Models
{
    /// <summary>
    /// Model used to interact with the solenoid component
    /// </summary>
    [DebuggerStepThrough]
    internal class Solenoid : ComponentValue<SolenoidEvent, SolenoidEventArgs, bool>
    {
        #region ***** Constructor *****

        public Solenoid(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, boardNumber, key, name)
        {
        }

        #endregion
    }
}
