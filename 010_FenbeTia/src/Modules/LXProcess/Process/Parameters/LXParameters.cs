/*
 * Parameter bag for a sample run: the configuration and status publisher go to the base class,
 * whose generic argument makes Method an LXMethodModel.
 */
using FenbeTia.Infrastructure.Models.Base;
using Belrador.MVVM.Process;
using FenbeTia.Modules.Configuration.Models;
using FenbeTia.Modules.Methods.Models.LX;

namespace FenbeTia.Modules.LXProcess.Process.Parameters
{
    class LXParameters : ParametersBase<LXMethodModel>
    {
        #region Constructors

        public LXParameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher)
            : base(configuration, processStatusPublisher)
        {
        }

        #endregion
    }
}
