using System;
using System.Linq;
using System.Reflection;

namespace Belrador.MVVM.Utils.Reflection
{
    public static class ReflectionHelper
    {
        #region Methods

        #region Public

        public static bool ImplementsIConvertible(Type type)
        {
            if (type == null) return false;

            return type.GetInterfaces().Contains(typeof(IConvertible));
        }

        public static void SetValue<TValue>(PropertyInfo propertyToSet, object targetObject, TValue value)
        {
            if(propertyToSet == null) throw new ArgumentNullException("propertyToSet cannot be null");
            if(targetObject == null) throw new ArgumentNullException("targetObject cannot be null");

            if(propertyToSet.CanWrite == false) return;
            object valueTryCast = TryChangeType(value, propertyToSet.PropertyType);
            propertyToSet.SetValue(targetObject, valueTryCast);

        }

        /// <summary>
        /// Converts the `value` to `conversionType` if the property type implements IConvertible
        /// the value returned needs to be cast to the correct type value
        /// </summary>
        public static object TryChangeType(PropertyInfo propInfo, object valueSource, Type conversionType)
        {
            if (propInfo == null) throw new ArgumentNullException("propInfo");
            if (valueSource == null) throw new ArgumentNullException("valueSource");
            if (conversionType == null) throw new ArgumentNullException("conversionType");

            var valueFromSource = propInfo.GetValue(valueSource);
            if (valueFromSource == null) return valueFromSource;

            if (ImplementsIConvertible(propInfo.PropertyType))
            {
                return Convert.ChangeType(valueFromSource, Nullable.GetUnderlyingType(conversionType) ?? conversionType);
            }

            return valueFromSource;
        }
        
        /// <summary>
        /// Converts the `value` to `conversionType` if the value's type implements IConvertible
        /// the value returned needs to be cast to the correct type value
        /// </summary>
        public static object TryChangeType(object value, Type conversionType)
        {
            if (value == null) return value;
            if (conversionType == null) throw new ArgumentNullException("conversionType");

            var type = value.GetType();
            if (value == null) return value;

            if (ImplementsIConvertible(type))
            {
                return Convert.ChangeType(value, Nullable.GetUnderlyingType(conversionType) ?? conversionType);
            }

            return value;
        }

        #endregion



        #endregion
    }
}
