/*
 * Builds a ViewCommands from the given Core.
 */
using FenbeTia.Models.Core;

namespace FenbeTia.Modules.LeftNavBar.Models
{
    static class ViewCommandsFactory
    {
        #region Methods

        internal static ViewCommands Create(Core core)
        {
            return new ViewCommands(core);
        }

        #endregion
    }
}
