/*
 * Supplies sequence rows to report data sources; the DataObject attributes mark the class and its
 * select methods so designers can find them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Belrador.MVVM.Modules.Sequence.Enums;

namespace FenbeTia.Modules.Sequence.Models
{
  [DataObject]
  public class SequenceObjectDataSource : IDisposable
  {
    #region Public Methods
    [DataObjectMethod(DataObjectMethodType.Select)]
    public List<SequenceItem> GetData()
    {
      return new List<SequenceItem>() { 
        new SequenceItem() { ID="1", Name = "1" },
        new SequenceItem() { ID="2", Name = "2" }
      };
    }
    

    [DataObjectMethod(DataObjectMethodType.Select)]
    public List<SequenceItem> GetSequenceData(SequenceModel obj)
    {
      // Without a model, it returns GetData's two fixed rows named 1 and 2.
      if (obj == null)
        return GetData();

      // Skipped items are left out; the result is a new list, but it holds the same item objects.
      List<SequenceItem> data =
        (from t in obj.Collection
         where t.Status != SequenceStatus.Skipped
         select t).ToList();
      return data;
    }
    #endregion

    #region IDisposable
    public void Dispose()
    {
    }
    #endregion
  }
}
