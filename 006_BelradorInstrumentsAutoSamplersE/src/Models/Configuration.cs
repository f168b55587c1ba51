/*
 * Plain IConfiguration implementation with auto-properties and no change notification. It holds
 * the same settings as ConfigurationBase, which adds notification, without any binding overhead.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Models {
    using Belrador.Instruments.AutoSamplers.E7650.Enums;
    using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
    using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;

    public class Configuration : IConfiguration {
        public bool DontTurnOff4way2wayValves { get; set; }
        public bool IsFixedCEnabled { get; set; }
        public bool IsFixedDEnabled { get; set; }
        public bool IsGC6890or7890 { get; set; }
        public OvenTypes OvenType { get; set; }
        public int RunCurrentX { get; set; }
        public int RunCurrentY { get; set; }
        public TrayOptions TrayA { get; set; }
        public TrayOptions TrayB { get; set; }
        public int ZAxis125ml { get; set; }
        public int ZAxis1400ml { get; set; }
        public int ZAxis1400mlTov { get; set; }
        public int ZAxis1400mlTovOven { get; set; }
        public int ZAxis20ml { get; set; }
        public int ZAxis250ml { get; set; }
        public int ZAxis40ml { get; set; }
        public int ZAxis500ml { get; set; }
        public int ZAxis50mlHDS { get; set; }
        public int ZAxis60ml { get; set; }
        public int ZAxisF1 { get; set; }
        public int ZAxisFixedCD { get; set; }
        public int ZAxisNoSample { get; set; }
        public int ZAxisOven { get; set; }

        /// <summary>
        /// Every property is a bool, an int or an enum value, so this memberwise copy shares no
        /// state with the original; changing the clone never affects the source.
        /// </summary>
        public Configuration ShallowClone() {
            return (Configuration)this.MemberwiseClone();
        }
    }
}
