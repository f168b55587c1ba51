/*
 * Runs the queued sequence as one process. It clears status and error, checks communication and
 * the first queued item's method, and homes the device. It then keeps taking the first queued item
 * and passing LX items to an LXProcess sub-process while items remain to complete. A single
 * isCancelled flag carries any failure forward, so later stages are skipped, and cleanup and idle
 * setpoints run after the loop.
 */
using System;
using FenbeTia.Modules.Sequence.Models;
using FenbeTia.Modules.LXProcess.Process.Steps;
using FenbeTia.Models.Core;
using Belrador.MVVM.Process;
using Belrador.MVVM.Modules.Sequence.Enums;
using Prism.Events;


namespace FenbeTia.Modules.SequenceProcess.Process
{
  internal sealed class SequenceProcess : ProcessBase
  {
    /// <summary>
    /// Shared with the Homing step and each LXProcess; its SequenceViewModel supplies the queue.
    /// </summary>
    private Core _Core;

    internal SequenceProcess(EventAggregator eventAggregator, Core core)
      : base(eventAggregator, "SequenceProcess", "Default", false)
    {
      _Core = core;
    }

    /// <summary>
    /// The communication check runs first, so a lost connection is reported before a missing method
    /// name; any exception's message becomes the process error and the result is false.
    /// </summary>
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

    private bool IsMethodValid()
    {
      if (string.IsNullOrEmpty(_Core.SequenceViewModel.FirstQuedItem.MethodName))
      {
        throw new Exception(Belrador.Common.Globalization.Dictionaries.ErrorDictionary.GetErrorMessage(109));
      }
      return true;
    }

    private bool IsCommunicating()
    {
      if (!_Core.IsCommunicating)
      {
        throw new Exception(Belrador.Common.Globalization.Dictionaries.ErrorDictionary.GetErrorMessage(2));
      }
      return true;
    }

    protected override bool PerformProcess(object obj)
    {
      bool isCancelled = false;
      SetStatus(string.Empty);
      SetError(string.Empty);

      if (!IsPreRunValid())
      {
        isCancelled = true;
      }

      if (!isCancelled && !PerformWork(new Homing(_Core, ProcessStatusPublisher)))
      {
        isCancelled = true;
      }

      // This is a do-while, so the first queued item is read once even when the pre-run checks or
      // homing have already set isCancelled; a Skipped first item also ends the run.
      do
      {
        SequenceItem sequenceItem = _Core.SequenceViewModel.FirstQuedItem;

        if (sequenceItem.Status == SequenceStatus.Skipped)
        {
          isCancelled = true;
        }

        if (!isCancelled)
        {
          try
          {
            IsMethodValid();
          }
          catch (Exception ex)
          {
            SetError(ex.Message);
            isCancelled = true;
          }
        }

        if (!isCancelled)
        {
          switch (sequenceItem.ExtensionType)
          {
            case Infrastructure.Enums.ExtensionTypes.LX:
              // StartLX's result becomes the cancel flag, so a true result stops the loop; other
              // extension types leave the flag unchanged.
              isCancelled = StartLX(sequenceItem);
              break;
          }
        }
      }
      while (_Core.SequenceViewModel.ItemsToComplete > 0 && !isCancelled);


      CleanUp(isCancelled);
      _Core.IdleSetpoints();
      // Always true; failures show through SetError and the cancel flag instead.
      return true;
    }

    private bool StartLX(SequenceItem item)
    {
      try
      {
        return StartSubProcess(new FenbeTia.Modules.LXProcess.Process.LXProcess(EventAggregator, _Core), item);
      }
      catch (Exception)
      {

        // An exception from the LX sub-process counts as a cancel instead of propagating out of
        // the loop.
        return true;
      }
    }

    private void CleanUp(bool isCancelled)
    {
      CleanUp();
      SetStatus(string.Empty);
    }
  }
}
