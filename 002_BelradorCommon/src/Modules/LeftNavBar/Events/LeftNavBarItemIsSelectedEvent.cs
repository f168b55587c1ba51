/*
 * Prism event that publishes whether a left nav bar item is selected.
 */
using Prism.Events;

namespace Belrador.Common.Modules.LeftNavBar.Events
{
    public class LeftNavBarItemIsSelectedEvent : PubSubEvent<LeftNavBarItemIsSelectedEventArgs> { }
}
