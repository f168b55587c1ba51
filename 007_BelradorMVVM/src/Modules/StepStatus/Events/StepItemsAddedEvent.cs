/*
 * Defines a Prism pub/sub event that announces newly added step items, with a payload holding them
 * in an ObservableCollection.
 */
using System.Collections.ObjectModel;
using Prism.Events;
using Belrador.MVVM.Modules.StepStatus.Models;


namespace Belrador.MVVM.Modules.StepStatus.Events
{
    public class StepItemsAddedEvent : PubSubEvent<StepItemsAddedEventArgs>
    {
    }

    public class StepItemsAddedEventArgs : System.EventArgs
    {
        #region Constructor and Destructor
        /// <summary>
        /// Leaves Collection null, so subscribers must check it before use.
        /// </summary>
        public StepItemsAddedEventArgs()
        {

        }

        /// <summary>
        /// Copies the given items into a new collection. A null enumerable throws
        /// ArgumentNullException.
        /// </summary>
        public StepItemsAddedEventArgs(System.Collections.Generic.IEnumerable<StepItem> items)
        {
            Collection = new ObservableCollection<StepItem>(items);
        }

        #endregion

        #region Attributes and Properties
        /// <summary>
        /// Readonly, so it can only be assigned in a constructor.
        /// </summary>
        public readonly ObservableCollection<StepItem> Collection;
        #endregion

    }

}
