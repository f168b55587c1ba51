/*
 * Exposes six analog output channels as read-only properties. Each property returns a byte-valued
 * component object rather than a bare value.
 */
using Belrador.SL2.Models.Base;
namespace Belrador.SL2.Interfaces
{
    internal interface IAnalogOuts
    {
        IComponentSetValue<byte> AnalogOut1
        {
            get;
        }
        IComponentSetValue<byte> AnalogOut2
        {
            get;
        }
        IComponentSetValue<byte> AnalogOut3
        {
            get;
        }
        IComponentSetValue<byte> AnalogOut4
        {
            get;
        }
        IComponentSetValue<byte> AnalogOut5
        {
            get;
        }
        IComponentSetValue<byte> AnalogOut6
        {
            get;
        }
    }
}
