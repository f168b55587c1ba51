using System;
using System.Reflection;
using Prism.Mvvm;

namespace Belrador.MVVM.Models.Base
{
    /// <summary>
    /// object from which all objects are derived from that will be put in a collection
    /// </summary>
    [Serializable()]
    public class CollectionItemBase: BindableBase
    {
        #region Constructor
        public CollectionItemBase()
        {
            _Guid = Guid.NewGuid();
        }
        #endregion // Constructor

        #region Properties

        #region _Guid
        private Guid _Guid;
        /// <summary>
        /// Unique global identifier
        /// </summary>
        public Guid Guid
        {
            get
            {
                return _Guid;
            }
        }
        #endregion // _Guid

        #endregion // Properties

        #region Methods
        public virtual CollectionItemBase ShallowClone()
        {
            var clone = (CollectionItemBase)this.MemberwiseClone();
            var handlerField = typeof(BindableBase).GetField("PropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            handlerField?.SetValue(clone, null);
            return clone;
        }
        #endregion // Methods
    }
}
