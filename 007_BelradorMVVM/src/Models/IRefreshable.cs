/*
 * Contract for objects that can refresh themselves on demand.
 */
namespace Belrador.MVVM.Models
{
    public interface IRefreshable
    {
        void Refresh();
    }
}
