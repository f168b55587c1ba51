/*
 * Arguments that deliver a BelradorCommand to the process named in Filter, with an optional process
 * group and an optional command label.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events.Base;
using Belrador.MVVM.Commands;

namespace Belrador.MVVM.Modules.CommandInjection.Events
{
    public class CommandInjectionEventArgs : ProcessFilteredEventArgsBase<BelradorCommand>
    {
        #region Constructors
        /// <summary>
        /// This parameterless constructor satisfies the new() constraint that PubBindableBase
        /// places on its argument type.
        /// </summary>
        public CommandInjectionEventArgs() : base() { }
        public CommandInjectionEventArgs(BelradorCommand command, string processName, string processGroup = null, string commandName = null, string propertyName = null, object sender = null)
           : base(command, processName, processGroup, propertyName, sender)
        {
            CommandName = commandName;
        }
        #endregion Constructors

        #region Properties
         public string CommandName { get; private set; }
        #endregion Properties
    }
}
