/*
 * Root of the component contracts here, giving each component a readable name.
 */
namespace Belrador.SL2.Models.Base
{
    public interface IComponentBase
    {
        string Name { get; }
    }
}
