/*
 * A file-level sequence model that wraps a SequenceCollection through CollectionModelBase and adds
 * typed shallow cloning.
 */
using System;
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Models;


namespace FenbeTia.Modules.Sequence.Models
{
  [Serializable]
  public class SequenceModel : CollectionModelBase<SequenceCollection, SequenceItem>, IFileModel<SequenceModel>, IShallowCloneable<SequenceModel>
  {
    #region Public Methods

    public SequenceModel()
      : base()
    {
    }

    public SequenceModel ShallowClone()
    {
      // Casts the base class's clone result back to SequenceModel to satisfy IShallowCloneable.
      return (SequenceModel)InternalShallowClone();
    }

    public void SetDefaultValues()
    {
    }
    #endregion Public Methods
  }
}
