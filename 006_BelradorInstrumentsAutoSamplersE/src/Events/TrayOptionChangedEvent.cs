/*
 * Prism event that publishes both tray selections, A and B, together in one payload.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Events {
    using System;
    using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
    using Prism.Events;

    public class TrayOptionChangedEvent : PubSubEvent<TrayOptionChangedEventArgs> {}

    public class TrayOptionChangedEventArgs : EventArgs {
        /// <summary>
        /// The parameterless form leaves TrayA and TrayB at the enum's zero value.
        /// </summary>
        public TrayOptionChangedEventArgs() { }
        public TrayOptionChangedEventArgs(TrayOptions trayA, TrayOptions trayB) {
            this.TrayA = trayA;
            this.TrayB = trayB;
        }

        /// <summary>
        /// Private setters mean both values are fixed once the constructor has run.
        /// </summary>
        public TrayOptions TrayA { get; private set; }
        public TrayOptions TrayB { get; private set; }
    }
}
