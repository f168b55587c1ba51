/*
 * Property-change arguments that also implement IPropertyChangedEventArgs.
 */
using System.Runtime.CompilerServices;

namespace Belrador.MVVM.Events
{
    /// <summary>
    /// This class overrides the standard .Net implemenation of PropertyChanged
    /// EventArgs in a way that changes the default constructor to call the overloaded 
    /// constructor with empty string.  
    /// </summary>
    public class PropertyChangedEventArgs : System.ComponentModel.PropertyChangedEventArgs, IPropertyChangedEventArgs
    {
        /// <summary>
        /// A call with no arguments binds here rather than to the optional-parameter overload,
        /// which gives an empty name; bindings treat an empty name as every property having
        /// changed.
        /// </summary>
        public PropertyChangedEventArgs()
            : base(string.Empty)
		{
			
		}

        public PropertyChangedEventArgs([CallerMemberName] string propertyName = null)
            : base(propertyName)
        {
           
        }
    }
}
