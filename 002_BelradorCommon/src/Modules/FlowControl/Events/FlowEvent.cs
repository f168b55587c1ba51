using System;
using Prism.Events;

namespace Belrador.Common.Modules.FlowControl.Events
{
    /// <summary> Manages events related to fluid flow rate control.
    /// -This class is PubsubEvent that allows other objects to subscribe to flow related events.
    /// -The event provides methods to send flow related data to objects that subscribe to the event.
    /// </summary>
    public class FlowEvent : PubSubEvent<FlowChanged> { public FlowEvent() : base() { } }

    public class FlowChanged : EventArgs
    {
        public FlowChanged() : base() { }

        public FlowChanged(FlowData data) { Data = data; }

        public FlowData Data { get; private set; }
    }

    public class FlowData
    {
        public FlowData(bool isFlowing, byte dac, double flowRate, double flowRateSetpoint, double volume, double volumeSetpoint)
        {
            IsFlowing         = isFlowing;
            DAC               = dac;
            FlowRate          = flowRate;
            FlowRateSetpoint  = flowRateSetpoint;
            Volume            = volume;
            VolumeSetpoint    = volumeSetpoint;
        }

        /// <summary> Gets whether the flow events are being generated.</summary>
        public bool IsFlowing { get; private set; }

        /// <summary> Gets the digital analog converted value associated with the known flowRate.</summary>
        public byte DAC { get; private set; }

        /// <summary> Gets the rate of flow of a fluid as it passes through a pipe or tube.</summary>
        public double FlowRate { get; private set; }

        /// <summary> Gets the Flow Rate Setpoint. (The target flow rate.) </summary>
        public double FlowRateSetpoint { get; private set; }

        /// <summary> Gets the calculated amount of fluid that has flowed as calculated by time elapsed * the flow rate. </summary>
        public double Volume { get; private set; }

        /// <summary> Gets the Volume Setpoint. (The targeted volume. Flow events will generate until the volume has been satisfied.) </summary>
        public double VolumeSetpoint { get; private set; }
    }
}
