/*
 * Defines a Prism pub/sub event that announces a change in a step's status, with a payload
 * carrying the step id, the new status and an optional group id. Each constructor that is not
 * given a value sets it to a default.
 */
using System;
using Prism.Events;

namespace Belrador.MVVM.Modules.StepStatus.Events
{
    public class StepChangedEvent : PubSubEvent<StepChangedEventArgs>
    {
    }

    public class StepChangedEventArgs : EventArgs
    {
        #region Constructor and Destructor
        /// <summary>
        /// When no id is given, the id and group id are empty strings and the status is Visible.
        /// </summary>
        public StepChangedEventArgs()
        {
            GroupdId = string.Empty;
            Id = string.Empty;
            Status = Enums.StepStatusTypes.Visible;
        }
        
        /// <summary>
        /// When only an id is given, the status defaults to Running.
        /// </summary>
        public StepChangedEventArgs(string id)
        {
            GroupdId = string.Empty;
            Id = id;
            Status = Enums.StepStatusTypes.Running;
        }

        public StepChangedEventArgs(string id, Enums.StepStatusTypes status)
        {

            GroupdId = string.Empty;
            Id = id;
            Status = status;
        }

        /// <summary>
        /// This is the only constructor that sets a group id. The others leave it as an empty
        /// string.
        /// </summary>
        public StepChangedEventArgs(string id, Enums.StepStatusTypes status, string groupdId)
        {
            GroupdId = groupdId;
            Id = id;
            Status = status;
        }
        #endregion

        #region Attributes and Properties
        public string GroupdId { get; private set; }
        public string Id { get; private set; }
        public Enums.StepStatusTypes Status { get; private set; }
        #endregion
    }
}
