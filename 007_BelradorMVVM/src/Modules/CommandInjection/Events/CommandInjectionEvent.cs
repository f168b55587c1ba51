/*
 * Prism message type whose payload is a CommandInjectionEventArgs, obtained through
 * GetEvent<CommandInjectionEvent>().
 */
using Prism.Events;

namespace Belrador.MVVM.Modules.CommandInjection.Events
{
    public class CommandInjectionEvent : PubSubEvent<CommandInjectionEventArgs> { }
}
