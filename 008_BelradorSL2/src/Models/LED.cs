/*
 * A bool-valued component tied to LEDEvent and LEDEventArgs; apart from the constructor, all
 * behavior is inherited from ComponentValue.
 */
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;

using Prism.Events;


namespace Belrador.SL2.Models
{
    [System.Diagnostics.DebuggerStepThrough]
    internal class LED : ComponentValue<LEDEvent, LEDEventArgs, bool>
    {
        #region Constructors

        public LED(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, boardNumber, key, name)
        { }

        #endregion Constructors
    }
}
