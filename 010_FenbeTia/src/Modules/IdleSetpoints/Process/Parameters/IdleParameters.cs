/*
 * Parameter bag for the idle run: the base class holds the configuration and status publisher, and
 * this class adds the temperature model that supplies the idle setpoints. The temperatures arrive
 * through the constructor and can be replaced afterwards through the setter.
 */
using Belrador.MVVM.Process;
using FenbeTia.Modules.Configuration.Models;
using FenbeTia.Infrastructure.Models.Base;
using FenbeTia.Modules.Temperatures.Models;

namespace FenbeTia.Modules.IdleSetpoints.Process.Parameters
{
    class IdleParameters : ParametersBase
    {
        #region Constructors

        internal IdleParameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher, TemperaturesModel temperatures)
            : base(configuration, processStatusPublisher)
        {
            Temperatures = temperatures;
        }

        #endregion

        #region Properties

        internal TemperaturesModel Temperatures
        {
            get;
            set;
        }

        #endregion
    }
}
