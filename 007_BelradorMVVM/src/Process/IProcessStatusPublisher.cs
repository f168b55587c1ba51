/*
 * Contract for a named, grouped process status holder whose elapsed time, error and status can
 * each be set, returning a bool, or cleared one at a time or all together.
 */
using System;

namespace Belrador.MVVM.Process
{
    public interface IProcessStatusPublisher
    {
        TimeSpan Elapsed { get; }
        string Error { get; }
        string Status { get; }

        string ProcessName { get; }
        string ProcessGroup { get; }

        void ClearAll();
        void ClearElapsed();
        void ClearError();
        void ClearStatus();

        bool SetElapsed ( TimeSpan value );
        bool SetError ( string value );
        bool SetStatus ( string value );
    }
}
