/*
 * Contract for supplying the group name of a process.
 */
namespace Belrador.MVVM.Process
{
    public interface IProcessGroupNameProvider
    {
        string GetGroupName();
    }
}
