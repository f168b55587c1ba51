/*
 * Shared timing helper that writes to the debug output: Start restarts the stopwatch and prints
 * its ticks, and WriteTicks and WriteMS print the time elapsed since then, doing nothing before
 * the first Start.
 */
using System.Diagnostics;

namespace Belrador.SL2
{
    public static class MyStopWatch
    {
        #region Fields

        /// <summary>
        /// Static, so all callers share one measurement, and any Start resets it for everyone.
        /// </summary>
        private static Stopwatch _Stp;

        #endregion

        #region Method

        public static void Start()
        {
            _Stp = Stopwatch.StartNew();
            Debug.WriteLine(_Stp.ElapsedTicks.ToString());
        }

        public static void WriteTicks()
        {
            if (_Stp != null) Debug.WriteLine(_Stp.ElapsedTicks.ToString());
        }

        public static void WriteMS()
        {
            if (_Stp != null) Debug.WriteLine(_Stp.ElapsedMilliseconds.ToString());
        }

        #endregion
    }
}
