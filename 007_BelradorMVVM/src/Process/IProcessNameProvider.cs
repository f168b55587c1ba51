/*
 * Contract for supplying the name of a process.
 */
namespace Belrador.MVVM.Process
{
    public interface IProcessNameProvider
    {
        string GetProcessName();
    }
}
