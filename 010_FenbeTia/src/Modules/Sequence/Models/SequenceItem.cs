/*
 * Holds one queued sample: its tray, position, method path and optional injection time. The run
 * type and extension type both come from how the method name ends, PositionName joins tray and
 * position, and InjectTimeString follows InjectTime through a change notification.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using FenbeTia.Infrastructure.Directories;
using FenbeTia.Infrastructure.Enums;
using Belrador.MVVM.Modules.Sequence.Models;

namespace FenbeTia.Modules.Sequence.Models
{
  [Serializable]
  public class SequenceItem : SequenceItemBase
  {
    #region Variables
    private DateTime? _InjectTime;
    private string _MethodName;
    private string _Position; 
    private TrayTypes _Tray;
    #endregion

    #region Properties

    public ExtensionTypes ExtensionType
    {
      get
      {
        if (string.IsNullOrEmpty(MethodName))
          return ExtensionTypes.NONE;

        // The suffix test ignores case: a method named Run1.lx gives LX, and any other name, empty
        // or null, gives NONE.
        if (MethodName.ToUpper().EndsWith("LX"))
          return ExtensionTypes.LX;

        return ExtensionTypes.NONE;
      }
    }

    public DateTime? InjectTime
    {
      get
      {
        return _InjectTime;
      }
      set
      {
        if (SetProperty(ref _InjectTime, value))
        {
          // InjectTimeString is computed, so its change is raised here, and only when SetProperty
          // reports that InjectTime changed.
          OnPropertyChanged(() => InjectTimeString);
        }
      }
    }

    public string InjectTimeString
    {
      get
      {
        // MinValue counts as no time and shows as empty; a null InjectTime also gives an empty
        // string through Nullable's ToString.
        if(InjectTime.HasValue && InjectTime.GetValueOrDefault() == DateTime.MinValue)
          return string.Empty;
        return InjectTime.ToString();
      }
    }

    public string MethodName
    {
      get { return _MethodName; }
      set { if (SetProperty(ref _MethodName, value)) OnPropertyChanged(() => MethodAlias); }
    }

    /// <summary>
    /// Not serialized because it comes from MethodName. A name that contains the methods directory
    /// path, compared in upper case, is cut to its last backslash segment, so a full path ending in
    /// \Run1.lx shows as Run1.lx.
    /// </summary>
    [XmlIgnore]
    public string MethodAlias
    {
      get
      {
        if (_MethodName.ToUpper().Contains(Paths.GetPaths("C:\\").Methods.ToString().ToUpper()))
          return _MethodName.Split('\\').Last();
        else
          return _MethodName;
      }
    }

    public string Position
    {
      get { return _Position; }
      set { SetProperty(ref _Position, value); }
    }

    public string PositionName
    {
      get
      {
        // Tray A with position 12 gives A12.
        return string.Format("{0}{1}", Tray, Position);
      }
    }

    public string RunType
    {
      get
      {
        if (string.IsNullOrEmpty(MethodName))
          return string.Empty;

        if (MethodName.ToUpper().EndsWith("LX"))
          return "LX";

        return string.Empty;
      }
    }

    public TrayTypes Tray
    {
      get { return _Tray; }
      set { SetProperty(ref _Tray, value); }
    }
    #endregion


    public SequenceItem()
      : base()
    {
      Initialize();
    }

    /// <summary>
    /// MemberwiseClone runs no constructor, so Initialize is not repeated for the copy.
    /// </summary>
    public SequenceItem ShallowClone()
    {
      return (SequenceItem)this.MemberwiseClone();
    }

    private void Initialize()
    {
      MethodName = string.Empty;
      ID = string.Empty;
      // New items default to tray B; Add100SingleCanItems overrides this with tray A.
      Tray = TrayTypes.B;
      Position = string.Empty;
      Warnings = string.Empty;
      Notes = string.Empty;

      this.PropertyChanged += new PropertyChangedEventHandler(SequenceItemModel_PropertyChanged);
    }

    void SequenceItemModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    }
  }
}
