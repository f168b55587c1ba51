using System;
using System.Diagnostics;

namespace Belrador.Common.Utils.PerformanceMonitoring {
    public class PerformanceMonitor : IDisposable {
        PerformanceCounter _CPUCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
        PerformanceCounter _MemCounter = new PerformanceCounter("Memory", "Available MBytes");
        bool _Disposed = false;

        public float GetAvailableMemoryMBytes() {
            try {              
                return _MemCounter.NextValue();
            } catch(Exception ex) {
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
            }
            return -99;
        }

        public float GetTotalPercentProcessorTime() {
            try {
                return _CPUCounter.NextValue();
            } catch(Exception ex) {
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
            }
            return -99;
        }

        /// <summary>
        /// Use C# destructor syntax for finalization code.
        /// This destructor will run only if the Dispose method 
        /// does not get called.
        /// It gives your base class the opportunity to finalize.
        /// Do not provide destructors in types derived from this class.
        /// </summary>
        ~PerformanceMonitor() {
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
                // Dispose managed resources.
                _CPUCounter.Dispose();
                _MemCounter.Dispose();
            }

            // Note that this is not thread safe.
            // Another thread could start disposing the object
            // after the managed resources are disposed,
            // but before the disposed flag is set to true.
            // If thread safety is necessary, it must be
            // implemented by the client.
            _Disposed = true;
        }
    }
}
