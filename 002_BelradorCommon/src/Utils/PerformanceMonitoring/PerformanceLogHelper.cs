/*
 * Appends text lines to a log file, opening and closing the file on every call.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Belrador.Common.Utils.PerformanceMonitoring {
    class PerformanceLogHelper {
        string _LogPath;

        internal PerformanceLogHelper(string logPath) {
            if (string.IsNullOrWhiteSpace(logPath)) 
                throw new ArgumentNullException("Log path must have a value");

            _LogPath = logPath;
        }

        internal void PrintOutToLog(string line) {
            try {                
                // The true argument means append, and the file is created if it does not exist.
                using (StreamWriter writer = new StreamWriter(_LogPath,true)) {
                    writer.WriteLine(line);                    
                }
            } catch(Exception ex) {
                // Write failures are traced and swallowed, so callers never see them and the line
                // is lost.
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
            
        }
    }
}
