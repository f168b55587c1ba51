/*
 * Prism message type carrying a ProcessCommandsInjectionEventArgs, obtained through
 * GetEvent<ProcessCommandsInjectionEvent>().
 */
using Prism.Events;

namespace Belrador.MVVM.Modules.CommandInjection.Events
{
    public class ProcessCommandsInjectionEvent : PubSubEvent<ProcessCommandsInjectionEventArgs> { }
}
