/*
 * Holds the change-notifying state shared by every item in a sequence: identity strings, notes,
 * flags, run status, error and warning text, and start and end times. Setters go through
 * SetProperty. When a value actually changes, they also raise notifications for the read-only
 * display strings derived from it, so bound views refresh those strings even though the strings
 * have no setters. IsSelected is kept out of XML serialization. The Guid comes from the base
 * constructor, and ShallowClone hides the base clone with a plain memberwise copy.
 */
using System;
using System.Xml.Serialization;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Modules.Sequence.Enums;

namespace Belrador.MVVM.Modules.Sequence.Models
{
    /// <summary>
    /// object from which all objects are derived that make up the body of a sequence
    /// </summary>
    [Serializable()]
    public abstract class SequenceItemBase: CollectionItemBase
    {
        #region Constructor

        protected SequenceItemBase()
        {
        }
        #endregion // Constructor

        #region Properties

        #region EndTime
        private DateTime? _EndTime;
        public DateTime? EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                // SetProperty returns false when the new value equals the old one, so the derived
                // notifications are raised only on a real change.
                if(SetProperty(ref _EndTime, value))
                {
                    OnPropertyChanged(() => EndTimeString);
                    OnPropertyChanged(() => TotalRunTime);
                }
            }
        }
        /// <summary>
        /// Both null and default(DateTime), which is DateTime.MinValue, give an empty string; any
        /// other value is formatted with the current culture.
        /// </summary>
        public string EndTimeString
        {
            get
            {
                if(EndTime == null || EndTime == default(DateTime))
                    return string.Empty;
                else
                    return EndTime.ToString();
            }
        }
        #endregion // EndTime

        #region Error
        private string _Error;
        public string Error
        {
            get
            {
                return _Error;
            }
            set
            {
                SetProperty(ref _Error, value);
            }
        }
        #endregion // Error

        #region ID
        /// <summary>
        /// sequence item ID
        /// </summary>
        private string _Id;
        /// <summary>
        /// Separate from the Guid inherited from CollectionItemBase; nothing here enforces that it
        /// is unique.
        /// </summary>
        public string ID
        {
            get
            {
                return _Id;
            }
            set
            {
                SetProperty(ref _Id, value);
            }
        }
        #endregion // ID
        
        #region IsEnabled
        private bool _IsEnabled;
        public bool IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                SetProperty(ref _IsEnabled, value);
            }
        }
        #endregion // IsEnabled

        #region IsSelected
        private bool _IsSelected;
        /// <summary>
        /// Left out of XmlSerializer output, so a deserialized item starts with IsSelected false.
        /// </summary>
        [XmlIgnore]
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                SetProperty(ref _IsSelected, value);
            }
        }
        #endregion // IsSelected

        #region Name
        private string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                SetProperty(ref _Name, value);
            }
        }
        #endregion // Name

        #region Notes
        private string _Notes;
        public string Notes
        {
            get
            {
                return _Notes;
            }
            set
            {
                SetProperty(ref _Notes, value);
            }
        }
        #endregion // Notes

        #region SequenceID
        /// <summary>
        /// used so the service can navigate to the correct sequence
        /// </summary>
        private string _SequenceId;
        public string SequenceID
        {
            get
            {
                return _SequenceId;
            }
            set
            {
                SetProperty(ref _SequenceId, value);
            }
        }
        #endregion // SequenceID

        #region StartTime
        private DateTime? _StartTime;
        public DateTime? StartTime
        {
            get
            {
                return _StartTime;
            }
            set
            {
                if(SetProperty(ref _StartTime, value))
                    OnPropertyChanged(() => StartTimeString);
            }
        }
        /// <summary>
        /// Virtual, unlike EndTimeString, so a derived item can change how the start time is shown;
        /// it follows the same null and default rule as EndTimeString.
        /// </summary>
        public virtual string StartTimeString
        {
            get
            {
                if(StartTime == null || StartTime == default(DateTime))
                    return string.Empty;
                else
                    return StartTime.ToString();
            }
        }
        #endregion // StartTime

        #region Status
        private SequenceStatus _Status;
        public SequenceStatus Status
        {
            get
            {
                return _Status;
            }
            set
            {
                if(SetProperty(ref _Status, value))
                    OnPropertyChanged(() => StatusString);
            }
        }
        public string StatusString
        {
            get
            {
                // Blank maps to an empty string; any other value shows the enum member's own name.
                if(_Status == SequenceStatus.Blank)
                    return string.Empty;
                else
                    return Enum.GetName(typeof(SequenceStatus), _Status);
            }
        }
        #endregion // Status

        #region TotalRunTime
        public string TotalRunTime
        {
            get
            {
                // Both times must be set. The difference is given in minutes with two decimals in
                // the current culture: for example, a start of 10:00:00 and an end of 10:30:30
                // give 30.5 minutes, shown as "30.50". An end time before the start time gives a
                // negative value.
                if(StartTime != null && EndTime != null)
                    return ((DateTime)EndTime).Subtract((DateTime)StartTime).TotalMinutes.ToString("N2");      
                else
                    return string.Empty;
            }
        }
        #endregion // TotalRunTime

        #region Warnings
        private string _Warnings;
        public string Warnings
        {
            get
            {
                return _Warnings;
            }
            set
            {
                SetProperty(ref _Warnings, value);
            }
        }
        #endregion // Warnings

        #endregion // Properties

        #region Methods

        /// <summary>
        /// all objects need a way to display their identification in a list of items
        /// </summary>
        public override string ToString()
        {
            // Reads the backing fields directly: ID "7" and Name "Mix" give "ID: 7 Name: Mix", and
            // a null field appears as empty text.
            return string.Format("ID: {0} Name: {1}", _Id, _Name);
        }

        /// <summary>
        /// Declared with new, so it hides the virtual base clone rather than overriding it, and a
        /// call through a CollectionItemBase reference runs the base version instead. The
        /// memberwise copy keeps every field value, including the Guid, so the original and the
        /// clone report the same Guid.
        /// </summary>
        public new SequenceItemBase ShallowClone()
        {
            return (SequenceItemBase)this.MemberwiseClone();
        }
        #endregion // Methods
    }
}
