/*
 * Lets a component report and switch whether it publishes events.
 */
namespace Belrador.SL2.Interfaces
{
    public interface ICanPublishEvents
    {
        bool CanPublishEvents
        {
            get;
        }

        void SetCanPublishEvents(bool value);
    }
}
