/*
 * Parameters shared by the bake-out steps: the configuration and status publisher handled by
 * ParametersBase, plus the temperatures model that holds the bake-out and idle setpoints and the
 * bake duration.
 */
using Belrador.MVVM.Process;
using FenbeTia.Infrastructure.Models.Base;
using FenbeTia.Modules.Configuration.Models;
using FenbeTia.Modules.Temperatures.Models;

namespace FenbeTia.Modules.BakeOut.Process.Parameters
{
    internal class ProcessParameters : ParametersBase
    {
        internal ProcessParameters(
            ConfigurationModel configuration,
            IProcessStatusPublisher processStatusPublisher,
            TemperaturesModel temperatures)
            : base(configuration, processStatusPublisher) { TemperaturesModel = temperatures; }

        internal TemperaturesModel TemperaturesModel { get; set; }
    }
}
