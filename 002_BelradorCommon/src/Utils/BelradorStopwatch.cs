using System;

namespace Belrador.Common.Utils {

    /// <summary>
    /// This stopwatch is different than the System Stopwatch in several
    /// ways:
    ///  - Unlike the System Stopwatch, BelradorStopwatch will throw no 
    ///  exceptions nor completely fail if misused
    /// </summary>
    public sealed class BelradorStopwatch {
        private DateTimeOffset? _StartTime;
        private DateTimeOffset? _StopTime;

        public BelradorStopwatch() {
            Reset();
        }

        public TimeSpan Elapsed {
            get {
                if (IsRunning) {
                    return DateTimeOffset.UtcNow.Subtract(_StartTime ?? DateTimeOffset.UtcNow);
                } else {
                    return (_StopTime ?? DateTimeOffset.UtcNow).Subtract(_StartTime ?? DateTimeOffset.UtcNow);
                }
            }
        }

        public bool IsRunning {
            get {
                // We're running if we've started but haven't stopped, or started
                // and forgot to stop.
                if (_StartTime.HasValue && !_StopTime.HasValue) {
                    return true;
                } else {
                    return false;
                }
            }
        }
        
        public void Reset() {
            _StartTime = null;
            _StopTime = null;
        }
        
        /// <summary>
        /// Start the stop watch over from scratch
        /// </summary>
        public void Restart() {
            Reset();
            Start();
        }

        public void Start() {
            _StartTime = DateTimeOffset.UtcNow;
            _StopTime = null;
        }

        public void Stop() {
            _StopTime = DateTimeOffset.UtcNow;
        }
    }
}
