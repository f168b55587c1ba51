/*
 * Specialises the generic changed arguments so that the filter is a process name, and adds a
 * process group. This lets subscribers pick out messages meant for one process or for a group of
 * processes.
 */
using Belrador.MVVM.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events.Base
{
    /// <summary>
    /// This is an Abstract class that encapsulates a Value that is filtered for a specific process, process group, etc.  
    /// </summary>
    /// <typeparam name="TValue">Type of value that is being associated with a Process.</typeparam>
    public abstract class ProcessFilteredEventArgsBase<TValue> : GenericChangedEventArgs<TValue, string>
    {
        #region Constructors
        // An Empty constructor since this class will always require an associated process.
        public ProcessFilteredEventArgsBase() : base() { }
        /// <summary>
        /// The process name becomes the inherited Filter; the group is kept separately in
        /// ProcessGroup and may be null.
        /// </summary>
        public ProcessFilteredEventArgsBase(TValue value, string processName, string processGroup, string propertyName, object sender = null)
               : base(value, processName, propertyName, sender)
        {
             ProcessGroup = processGroup;
        }
        #endregion Constructors

        #region Properties           
       public string ProcessGroup { get; private set; }
        #endregion Properties       
    }
}
