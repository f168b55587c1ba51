/*
 * Default limits for rotary valve control: caps on attempts and cycles, motor steps per full turn,
 * and a voltage cap.
 */
namespace Belrador.IMS.Constants {
    public static class IMSConstants {
        public const byte ROTARY_VALVE_DEFAULT_MAX_ATTEMPTS = 4;
        public const byte ROTARY_VALVE_DEFAULT_MAX_CYCLES = 10;
        public const int ROTARY_VALVE_DEFAULT_STEPS_PER_FULL_ROTATION = 1375000;
        public const double ROTARY_VALVE_DEFAULT_VOLTAGE_CAP = 4.0;
    }
}
