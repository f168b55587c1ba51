namespace Belrador.Common.Utils.PerformanceMonitoring {
    using System;
    using System.Threading;

    public sealed class PerformanceLogger : IDisposable {
        private PerformanceLogHelper _PerformanceLogHelper;
        private PerformanceMonitor _PerformanceMonitor = new PerformanceMonitor();
        private Timer _PerformanceMonitorTmr;
        private bool _Working;
        private readonly object _WorkingLock = new object();
        private bool _Disposed;

        public PerformanceLogger(string logPath) {
            _PerformanceLogHelper = new PerformanceLogHelper(logPath);
        }

        public void StartLogging(int dueTimeMS, int intervalMS) {
            if (_PerformanceMonitorTmr != null)
                _PerformanceMonitorTmr.Dispose();
            _PerformanceMonitorTmr = new Timer(PerformanceMonitoringCallBack,
                null, dueTimeMS, intervalMS);
        }

        void PerformanceMonitoringCallBack(object state) {
            
            lock (_WorkingLock) {
                if (_Working)
                    return;

                _Working = true;
            }
                
            //Save current Timestamp, CPU Usage % and memory Available MB
            string sMessage = string.Format("{0} - CPU%: {1:N1}% | Memory Available: {2} MB",
                DateTime.Now.ToString(),
                _PerformanceMonitor.GetTotalPercentProcessorTime(),
                _PerformanceMonitor.GetAvailableMemoryMBytes());

            //Write message to the log
            _PerformanceLogHelper.PrintOutToLog(sMessage);
            _Working = false;
        }

        /// <summary>
        /// Use C# destructor syntax for finalization code.
        /// This destructor will run only if the Dispose method 
        /// does not get called.
        /// It gives your base class the opportunity to finalize.
        /// Do not provide destructors in types derived from this class.
        /// </summary>
        ~PerformanceLogger() {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Implement IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the 
        /// runtime from inside the finalizer and you should not reference 
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        private void Dispose(bool disposing) {
            // Check to see if Dispose has already been called.
            if (_Disposed)
                return;

            // If disposing equals true, dispose all managed 
            // and unmanaged resources.
            if (disposing) {
                _PerformanceMonitor.Dispose();
                if (_PerformanceMonitorTmr != null)
                    _PerformanceMonitorTmr.Dispose();
            }

            _Disposed = true;
        }
    }
}
