/*
 * Drives the heated zones to their idle temperatures. It publishes a step list, builds
 * IdleParameters from the default configuration and temperature files, and runs the single
 * S01_IdleSetpoints step through PerformWork. It then clears the process status text and reports
 * true whether or not the step failed.
 */
using Belrador.MVVM.Modules.StepStatus.Events;
using Belrador.MVVM.Process;
using Prism.Events;
using FenbeTia.Modules.Configuration.ViewModels;
using FenbeTia.Models.Core;
using FenbeTia.Modules.IdleSetpoints.Process.Parameters;
using FenbeTia.Modules.IdleSetpoints.Process.Steps;
using FenbeTia.Modules.Temperatures.ViewModels;


namespace FenbeTia.Modules.IdleSetpoints.Process
{
    internal sealed class IdleSetpointsProcess : ProcessBase
    {
        private Core _Core;


        #region Constructors

        internal IdleSetpointsProcess(EventAggregator eventAggregator, Core core)
            : base(eventAggregator, "IdleSetpointsProcess", "Default")
        {
            this._Core = core;
        }

        #endregion

        #region Methods

        /// <summary>
        /// isCancelled is not read; this always runs the base cleanup and then empties the status
        /// text.
        /// </summary>
        private void CleanUp(bool isCancelled)
        {
            base.CleanUp();

            base.SetStatus(string.Empty);
        }

        /// <summary>
        /// Sends the idle step list and marks step "0" as current; without an event aggregator it
        /// does nothing.
        /// </summary>
        private void PublishStepItems()
        {
            if (EventAggregator == null)
                return;

            EventAggregator.GetEvent<StepItemsAddedEvent>().Publish(new StepItemsAddedEventArgs(IdleStepItemFactory.Create()));
            EventAggregator.GetEvent<StepChangedEvent>().Publish(new StepChangedEventArgs("0"));
        }

        private IdleParameters CreateParameters()
        {
            TemperaturesViewModel temperaturesViewModel = new TemperaturesViewModel();
            temperaturesViewModel.LoadDefaultFile();

            ConfigurationViewModel configViewModel = new ConfigurationViewModel(null);
            configViewModel.LoadDefaultFile();

            // The parameters take the ShallowCloneOfUnderLyingModel results, so the step reads the
            // temperatures as loaded from the default file at the start of this run.
            IdleParameters parameters = new IdleParameters(configViewModel.ShallowCloneOfUnderLyingModel(), ProcessStatusPublisher, temperaturesViewModel.ShallowCloneOfUnderLyingModel());

            return parameters;
        }

        protected override bool PerformProcess(object obj)
        {
            bool isError = false;

            PublishStepItems();

            IdleParameters parameters = CreateParameters();

            if (!isError && !PerformWork(new S01_IdleSetpoints(this._Core, parameters)))
                isError = true;

            parameters = null;

            CleanUp(isError);

            return true;
        }

        /// <summary>
        /// Calls PerformProcess directly and discards its result.
        /// </summary>
        internal void Start(object obj)
        {
            PerformProcess(obj);
        }

        #endregion
    }
}
