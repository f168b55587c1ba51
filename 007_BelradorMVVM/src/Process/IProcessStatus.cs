/*
 * Read-only view of a process's status text, error, elapsed time and busy flag.
 */
using System;

namespace Belrador.MVVM.Process
{
    public interface IProcessStatus
    {
        string Status { get; }
        string Error { get; }
        TimeSpan Elapsed { get; }
        bool IsBusy { get; }
    }
}
