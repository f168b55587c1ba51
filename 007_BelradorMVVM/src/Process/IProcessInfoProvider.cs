/*
 * Joins the process name and process group name provider contracts into one.
 */
namespace Belrador.MVVM.Process
{
    public interface IProcessInfoProvider : IProcessNameProvider, IProcessGroupNameProvider
    {
    }
}
