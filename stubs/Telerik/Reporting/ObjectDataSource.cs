// Stand-in for Telerik Reporting's ObjectDataSource (not served by the package registry here): the rows returned by
// the method DataMember of DataSource (an object, or a type to create), called with the named Parameters.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Telerik.Reporting
{
    public class ObjectDataSource
    {
        public object DataSource { get; set; }

        public string DataMember { get; set; }

        public ObjectDataSourceParameterCollection Parameters { get; } = new ObjectDataSourceParameterCollection();

        internal object Select()
        {
            var type = DataSource as Type;
            var instance = type == null ? DataSource : Activator.CreateInstance(type);
            if (string.IsNullOrEmpty(DataMember))
                return instance;

            try
            {
                var method = instance.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                    .Where(m => m.Name == DataMember)
                    .OrderByDescending(m => m.GetParameters().Length)
                    .First(m => m.GetParameters().All(p => Parameters.Any(a => a.Name == p.Name && p.ParameterType.IsAssignableFrom(a.Type))));
                return method.Invoke(instance, method.GetParameters().Select(p => Parameters[p.Name].Value).ToArray());
            }
            finally
            {
                if (type != null)
                    (instance as IDisposable)?.Dispose();
            }
        }
    }

    public class ObjectDataSourceParameter
    {
        public ObjectDataSourceParameter(string name, Type type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }

        public string Name { get; }

        public Type Type { get; }

        public object Value { get; set; }
    }

    public class ObjectDataSourceParameterCollection : Collection<ObjectDataSourceParameter>
    {
        public ObjectDataSourceParameter this[string name]
        {
            get { return this.First(parameter => parameter.Name == name); }
        }
    }
}
