/*
 * Copies property values by reflection, matching public properties by name and converting each
 * value to the target property's type through ReflectionHelper.TryChangeType. CopyFromSame is the
 * same-type case.
 */
namespace Belrador.Common.Utils {
    using System;
    using System.Diagnostics;

    using Belrador.MVVM.Utils.Reflection;
    
    public static class ClassCopyUtil {
        public static void CopyFromOther<TSource, TTarget>(TSource source, TTarget target)
            where TSource : class
            where TTarget : class {
            
            // Define a single 'if' clause which will simply fail silently if null
            if (source == null || target == null)
                return;

            try {
                // The properties come from the type arguments, not the runtime types, so a derived
                // object passed as its base type copies only the base type's properties.
                var toProperties = typeof(TTarget).GetProperties();
                var fromType = typeof(TSource);

                foreach (var toProperty in toProperties) {
                    if (!toProperty.CanWrite)
                        continue;

                    var fromProperty = fromType.GetProperty(toProperty.Name);
                    // Properties that are missing on the source or have no getter are skipped, so
                    // the target keeps their values.
                    if (fromProperty == null || !fromProperty.CanRead)
                        continue;

                    var fromValue = ReflectionHelper.TryChangeType(fromProperty, source, toProperty.PropertyType);
                    toProperty.SetValue(target, fromValue);
                }
            } catch(Exception ex) {
                // Rethrows after logging, so a failure midway leaves the earlier properties
                // already copied.
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
                throw;
            }
        }

        public static void CopyFromSame<TClass>(TClass source, TClass target) where TClass : class {
            CopyFromOther(source, target);
        }
    }
}
