/*
 * Groups the byte-sized input and output buffer size constants used inside the assembly.
 */
namespace Belrador.SL2.Constants
{
    internal static class InternalConstants
    {
        internal const byte SL2_INPUT_BUFFER_SIZE = 32;
        internal const byte SL2_OUTPUT_BUFFER_SIZE = 16;
    }
}
