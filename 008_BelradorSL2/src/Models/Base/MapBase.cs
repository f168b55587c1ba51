/*
 * Builds a lookup from interface property names to the names of the members that claim them.
 * Initialize seeds the dictionary with every property name of the ten component interfaces, each
 * mapped to itself. UpdateMap then reads every property of every interface the concrete type
 * implements, only for the getters' side effects. A getter that calls SetMapItemKey with one of
 * those names rebinds that name to the getter's own name through CallerMemberName.
 */
using System;
using System.Collections.Generic;



namespace Belrador.SL2.Models.Base
{
    public abstract class MapBase
    {
        #region Properties

        public abstract string CalibrationPath { get; }
        
        #endregion

        #region _MapItems

        /// <summary>
        /// Key is an interface property name; the value is the key itself until claimed, then the
        /// name of the claiming member.
        /// </summary>
        private Dictionary<string, string> _MapItems;

        #endregion

        #region Constructors

        public MapBase()
        {
            this.Initialize();
        }

        #endregion

        #region Methods

        /// <summary>
        /// With no argument, the caller's member name is the key; an unknown key throws
        /// KeyNotFoundException from the dictionary.
        /// </summary>
        internal string GetMapItemValue([System.Runtime.CompilerServices.CallerMemberName]string key = "")
        {
            return _MapItems[key];
        }

        internal IEnumerable<string> GetMapItemValues()
        {
            return _MapItems.Values;
        }

        [Obsolete("Use SetMapItemKey")]
        protected T MapItem<T>(string key, [System.Runtime.CompilerServices.CallerMemberName] string componentName = null)
        {
            if (_MapItems[key] != key)
                throw new Exception(string.Format("{0} Key is already mapped.", key));
            _MapItems[key] = componentName;
            return default(T);
        }
        /// <summary>
        /// Maps the component value to component name.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key">The component value.</param>
        /// <param name="componentName">The name of the component via propertyname.</param>
        /// <returns></returns>
        protected T SetMapItemKey<T>(string key, [System.Runtime.CompilerServices.CallerMemberName] string componentName = null)
        {
            // A key can be claimed once: after its value differs from the key, a second claim
            // throws. A name not seeded by Initialize throws KeyNotFoundException before this
            // check.
            if (_MapItems[key] != key)
                throw new Exception(string.Format("{0} Key is already mapped.", key));
            _MapItems[key] = componentName;
            return default(T);
        }
        protected void UpdateMap()
        {
            string interfaceName;
            string propertyName;
            // This runs from the base constructor, so derived getters execute before any derived
            // constructor body has run.
            foreach (var @interface in this.GetType().GetInterfaces())
            {
                interfaceName = @interface.Name;
                foreach (var prop in @interface.GetProperties())
                {
                    propertyName = prop.Name;
                    prop.GetValue(this);
                }
            }
        }

        private void AddMapItem(Type type)
        {
            foreach (var p in type.GetProperties())
                _MapItems.Add(p.Name, p.Name);
        }

        private void Initialize()
        {
            _MapItems = new Dictionary<string, string>();
            AddMapItem(typeof(Interfaces.IAnalogIns));
            AddMapItem(typeof(Interfaces.IAnalogOuts));
            AddMapItem(typeof(Interfaces.IGCIns));
            AddMapItem(typeof(Interfaces.IGCOuts));
            AddMapItem(typeof(Interfaces.ILEDs));
            AddMapItem(typeof(Interfaces.IPressureSensors));
            AddMapItem(typeof(Interfaces.ISolenoids));
            AddMapItem(typeof(Interfaces.ITemperatureZones));
            AddMapItem(typeof(Interfaces.IVoltageSensors));
            AddMapItem(typeof(Interfaces.IMultiPositionValves));
            UpdateMap();
        }


        #endregion
    }
}
