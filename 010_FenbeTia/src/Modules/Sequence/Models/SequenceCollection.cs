/*
 * A serializable list of sequence items, with a helper that fills it with a standard set of
 * placeholder entries.
 */
using System;
using Belrador.MVVM.Models.Base;
using FenbeTia.Infrastructure.Enums;
using Belrador.MVVM.Modules.Sequence.Enums;

namespace FenbeTia.Modules.Sequence.Models
{
  /// <summary>
  /// This class represents a collection of SequenceItemModels
  /// </summary>
  [Serializable]
  public class SequenceCollection : CollectionBase<SequenceItem>
  {
    #region Constructor

    /// <summary>
    /// Default Constructor
    /// </summary>
    public SequenceCollection()
      : base()
    {
    }

    #endregion Constructor

    #region Public Methods
    /// <summary>
    /// Creates 100 Sequence Items
    /// </summary>
    public void Add100SingleCanItems()
    {
      // Adds items named 1 to 100 on tray A, all Skipped and with no method. Report data therefore
      // leaves them out, and a run cancels when one of them is the first queued item.
      for (int i = 0; i < 100; i++)
      {
        var newItem =
          new SequenceItem()
          {
            Name = (i + 1).ToString(),
            Status = SequenceStatus.Skipped,
            Tray = TrayTypes.A,
            MethodName = string.Empty,
            IsEnabled = true
          };
        Add(newItem);
      }
    }
    #endregion Public Methods
  }
}
