/*
 * Lets callers ask type and value questions as extension methods on object and Type. Each method
 * hands its argument straight to the matching Functions.Information method and returns its result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Belrador.Common.Extensions.Information
{
    public static class InformationExtensions
    {
        /// <summary>
        /// A null obj is passed on unchecked, since C# allows calling an extension method on a null
        /// reference.
        /// </summary>
        public static bool IsNumeric(this object obj)
        {
            return Functions.Information.IsNumeric(obj);
        }

        public static bool IsTypeNumeric(this Type type)
        {
            return Functions.Information.IsTypeNumeric(type);
        }

        public static bool IsTypeByte(this Type type)
        {
            return Functions.Information.IsTypeByte(type);
        }

        public static IEnumerable<PropertyInfo> GetPublicProperties(this Type type)
        {
            return Functions.Information.GetPublicProperties(type);
        }

        public static bool IsNullableType(this Type type)
        {
            return Functions.Information.IsNullableType(type);
        }
    }
}
