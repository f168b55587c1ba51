/*
 * Answers reflection and value questions: it validates interface types, collects properties
 * including those inherited through interfaces, and decides whether a type or an object counts as
 * numeric. Nullable wrappers are unwrapped before the type-code checks, and booleans count as
 * numeric in both the type check and the value check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Belrador.Common.Functions
{
    public static class Information
    {
        /// <summary>
        /// Never returns false: null throws ArgumentNullException and a non-interface type throws
        /// ArgumentException, so the method works only as a guard.
        /// </summary>
        public static bool IsTypeInterface(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            if (type.IsInterface == false)
                throw new ArgumentException("Only inteface types supported.");

            return type.IsInterface;
        }

        /// <summary>
        /// GetProperties on an interface omits the members of the interfaces it extends, so for
        /// interfaces this flattens the type and every base interface; for IB : IA it yields the
        /// properties of both IB and IA.
        /// </summary>
        public static IEnumerable<PropertyInfo> GetPublicProperties(Type type)
        {
            if (!type.IsInterface)
                return type.GetProperties();

            return (new Type[] { type }).Concat(type.GetInterfaces()).SelectMany(i => i.GetProperties());
        }

        public static bool IsNumeric(object obj)
        {
            return InternalIsNumeric(obj);
        }

        public static bool IsNullableType(Type type)
        {
            // Only Nullable<T> passes this check, so int? is true and int is false.
            return type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(Nullable<>));
        }

        public static bool IsTypeByte(Type type)
        {
            if (type == null)
                return false;

            // An enum reports its underlying type code, so an enum backed by byte also returns
            // true.
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                    return true;

                case TypeCode.Object:
                    // Nullable<T> has TypeCode.Object, so T is unwrapped and checked recursively;
                    // byte? returns true.
                    if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                        return IsTypeByte(Nullable.GetUnderlyingType(type));
                    return false;
            }

            return false;
        }

        public static bool IsTypeNumeric(Type type)
        {
            if (type == null)
                return false;

            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                // Boolean counts as numeric here.
                case TypeCode.Boolean:
                    return true;

                case TypeCode.Object:
                    if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                        return IsTypeNumeric(Nullable.GetUnderlyingType(type));
                    return false;
            }

            return false;
        }

        private static bool InternalIsNumeric(object obj)
        {
            if (obj == null || obj is DateTime)
                return false;

            // byte, sbyte and the unsigned types are not listed, so they reach the parse below,
            // where their text parses as a double.
            if (obj is short || obj is int || obj is long || obj is decimal || obj is float || obj is double || obj is bool)
                return true;

            try
            {
                if (obj is string)
                {
                    double d;
                    // TryParse uses the current culture and does not throw, so "abc" gives false
                    // and "1.5" gives true.
                    return double.TryParse(obj.ToString(), out d);
                }
                // Other objects are judged by their ToString text; a failed parse throws, and the
                // catch turns that into false.
                Double.Parse(obj.ToString());
                return true;
            }
            catch (Exception) { return false; }
        }
    }
}
