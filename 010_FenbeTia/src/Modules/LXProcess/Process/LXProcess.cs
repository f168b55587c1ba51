/*
 * Runs one queued sample through the analysis. It announces the step list, checks that the first
 * queued item names a method, and builds an LXParameters from the default temperature and
 * configuration files plus that method. It then executes steps S01 to S08 in order through
 * PerformWork. Every step gets the same Core and the same parameters object, so they share its
 * models and the queued sequence item. The first failing step stops the chain, and the item's end
 * time and final Completed or Error status are written before the result is returned.
 */
using System;
using Belrador.Common.Globalization.Dictionaries;
using Belrador.MVVM.Modules.Sequence.Enums;
using Belrador.MVVM.Modules.StepStatus.Events;
using Belrador.MVVM.Process;
using Prism.Events;
using FenbeTia.Modules.Configuration.Models;
using FenbeTia.Modules.Configuration.ViewModels;
using FenbeTia.Models.Core;
using FenbeTia.Modules.LXProcess.Process.Parameters;
using FenbeTia.Modules.LXProcess.Process.Steps;
using FenbeTia.Modules.LXProcess.Process.Steps.Base;
using FenbeTia.Modules.Methods.ViewModels.LX;
using FenbeTia.Modules.Temperatures.ViewModels;

namespace FenbeTia.Modules.LXProcess.Process
{
    internal sealed class LXProcess : ProcessBase
    {
        /// <summary>
        /// Supplies the sequence view model whose first queued item is processed, and is passed on
        /// to every step.
        /// </summary>
        private Core _Core;

        #region Constructors

        internal LXProcess(EventAggregator eventAggregator, Core core)
            : base(eventAggregator, "LXProcess", "Default")
        {
            this._Core = core;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true when a check or step failed and false when all steps succeeded.
        /// IsMethodValid throws rather than returning false, so an empty method name ends the call
        /// before any parameters are built or any status is changed.
        /// </summary>
        protected override bool PerformProcess(object obj)
        {
            bool isError = false;

            PublishStepItems();

            if (!IsMethodValid())
                isError = true;

            // CreateParameters reads the first queued item's method name, so it must come after
            // IsMethodValid has confirmed that name is not empty.
            LXParameters parameters = CreateParameters();

            if (!IsAnalysisValidDueToMethod(parameters))
                isError = true;

            // The item is marked Running and disabled only when both checks passed.
            if (!isError)
            {
                parameters.SequenceItem.Status = SequenceStatus.Running;
                parameters.SequenceItem.IsEnabled = false;
            }

            // Each later step tests isError first, so once one PerformWork returns false the
            // remaining steps are neither constructed nor run. If S03 fails, S04 to S08 are
            // skipped and the item ends as Error.
            if (!isError && !PerformWork(new S01(this._Core, parameters)))
                isError = true;

            if (!isError && !PerformWork(new S02(this._Core, parameters)))
                isError = true;

            if (!isError && !PerformWork(new S03(this._Core, parameters)))
                isError = true;

            if (!isError && !PerformWork(new S04(this._Core, parameters)))
                isError = true;

            if (!isError && !PerformWork(new S05(this._Core, parameters)))
                isError = true;

            if (!isError && !PerformWork(new S06(this._Core, parameters)))
                isError = true;

            if (!isError && !PerformWork(new S07(this._Core, parameters)))
                isError = true;

            if (!isError && !PerformWork(new S08(this._Core, parameters)))
                isError = true;

            // This runs on success and on step failure alike, so a failed run still records an end
            // time alongside its start time.
            parameters.SequenceItem.EndTime = DateTime.Now;

            if (!isError)
                parameters.SequenceItem.Status = SequenceStatus.Completed;
            else
                parameters.SequenceItem.Status = SequenceStatus.Error;

            parameters = null;

            return isError;
        }

        private void CleanUp(bool isCancelled)
        {
            base.CleanUp();

            base.SetStatus(string.Empty);
        }

        /// <summary>
        /// Loads fresh view models from the default files and loads the method using the first
        /// queued item's method name as a path. Only each model's ShallowCloneOfUnderLyingModel
        /// result is kept in the parameters.
        /// </summary>
        private LXParameters CreateParameters()
        {
            TemperaturesViewModel temperaturesViewModel = new TemperaturesViewModel();
            temperaturesViewModel.LoadDefaultFile();

            ConfigurationViewModel configViewModel = new ConfigurationViewModel(null);
            configViewModel.LoadDefaultFile();

            LXMethodViewModel methodViewModel = new LXMethodViewModel();
            methodViewModel.LoadFromPath(this._Core.SequenceViewModel.FirstQuedItem.MethodName);

            ConfigurationModel config = configViewModel.ShallowCloneOfUnderLyingModel();

            LXParameters parameters = new LXParameters(config, ProcessStatusPublisher);

            parameters.Temperatures = temperaturesViewModel.ShallowCloneOfUnderLyingModel();

            // This is the queued item object itself, so status, times and errors written through
            // the parameters appear on the sequence entry. The start time is stamped here, before
            // the analysis check and before the Running status is set.
            parameters.SequenceItem = this._Core.SequenceViewModel.FirstQuedItem;
            parameters.SequenceItem.StartTime = DateTime.Now;
            parameters.Method = methodViewModel.ShallowCloneOfUnderLyingModel();

            temperaturesViewModel = null;
            configViewModel = null;
            methodViewModel = null;

            return parameters;
        }

        private bool IsAnalysisValidDueToMethod(LXParameters parameters)
        {
            return true;
        }

        private bool IsCommunicating()
        {
            if (this._Core.IsCommunicating)
                return true;

            throw new Exception(ErrorDictionary.GetErrorMessage(2));
        }

        private bool IsMethodValid()
        {
            if (!string.IsNullOrEmpty(this._Core.SequenceViewModel.FirstQuedItem.MethodName))
                return true;

            throw new Exception(ErrorDictionary.GetErrorMessage(109));
        }

        private bool IsPositionValid(LXParameters parameters)
        {
            return true;
        }

        private bool IsPreRunValid()
        {
            try
            {
                IsCommunicating();
                IsMethodValid();
            }
            catch (Exception ex)
            {
                SetError(ex.Message);
                return false;
            }

            return true;
        }

        private void OnCallBack(object obj)
        {
            LXStepBase step = (LXStepBase)obj;
        }

        /// <summary>
        /// Sends the full step list for the status display, then marks step "0" as current so a new
        /// run starts from the first entry. With no event aggregator, nothing is published.
        /// </summary>
        private void PublishStepItems()
        {
            if (EventAggregator == null)
                return;

            EventAggregator.GetEvent<StepItemsAddedEvent>().Publish(new StepItemsAddedEventArgs(LXStepItemFactory.Create()));
            EventAggregator.GetEvent<StepChangedEvent>().Publish(new StepChangedEventArgs("0"));
        }

        #endregion
    }
}
