/*
 * Sequence states with explicit, unevenly spaced integer values; any code that stores, casts or
 * compares these numbers depends on them staying unchanged.
 */
namespace Belrador.MVVM.Modules.Sequence.Enums
{
    public enum SequenceStatus
    {
        Completed = 0,
        Canceled = 25,
        Running = 50,
        PreHeating = 51,
        Repeat  = 52,
        Queue = 75,
        Equlibrating = 80,
        Cycling = 85,
        Error = 100,
        Blank = 125,
        Skipped = 150,
        NotStarted = 175,
        Ready = 200
    }
}
