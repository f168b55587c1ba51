/*
 * Lets a byte-valued analog output be driven and read as on/off through the bool interfaces. A
 * bool write is converted to a byte and stored by the base SetValue. When that call returns true,
 * a SolenoidEvent is published with the stored byte read back as a bool, plus the board number,
 * name and key.
 */
using Belrador.Common.Functions.Converters;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;

using Prism.Events;


namespace Belrador.SL2.Models
{
    [System.Diagnostics.DebuggerStepThrough]
    internal class AnalogOut : ComponentValue<AnalogOutEvent, AnalogOutEventArgs, byte>, IComponentSetValue<bool>, IComponentValue<bool>
    {
        #region Constructors

        public AnalogOut(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, boardNumber, key, name)
        { }

        #endregion Constructors

        #region IComponentSetValue<bool> Members

        bool IComponentSetValue<bool>.SetValue(bool value)
        {
            bool result = base.SetValue(ConvertTo.BoolToByte(value));
            if (result)EventAggregator.GetEvent<SolenoidEvent>().Publish(new SolenoidEventArgs(ConvertTo.ByteToBool(Value),BoardNumber, Name, Key));
            
            return result;
        }

        bool IComponentValue<bool>.Value
        {
            get { return ConvertTo.ByteToBool(this.Value); }
        }

        #endregion IComponentSetValue<bool> Members
    }
}
