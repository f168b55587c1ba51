/*
 * Gathers the commands the view navigation bar needs from Core. These are the sequence, bake-out
 * and idle-setpoint processes as IProcessCommands, plus the clear-error command. Each is read once
 * in the constructor, so later changes to those Core properties are not seen here.
 */
using Belrador.MVVM.Process.Commands;
using FenbeTia.Models.Core;
using Belrador.MVVM.Commands;

namespace FenbeTia.Modules.LeftNavBar.Models
{
    public class ViewCommands : IViewCommands
    {
        #region Constructors

        internal ViewCommands(Core core)
        {
            SequenceCommands = core.SequenceProcess;
            BakeOutCommands = core.BakeOutProcess;
            IdleSetpointsCommands = core.IdleSetpointsProcess;
            ClearErrorCommand = core.ClearErrorCommand;
        }

        #endregion

        #region Properties

        public IProcessCommands SequenceCommands
        {
            get;
            private set;
        }

        public IProcessCommands BakeOutCommands
        {
            get;
            private set;
        }

        public IProcessCommands IdleSetpointsCommands
        {
            get;
            private set;
        }
        public BelradorCommand ClearErrorCommand
        {
            get;
            private set;
        }
        #endregion
    }
}
