/*
 * Holds a named value for binding; the setter raises PropertyChanged under the item's Name, not
 * "Value", and only when the value actually changes.
 */
using Prism.Mvvm;

namespace Belrador.SL2.Models
{
    [System.Diagnostics.DebuggerStepThrough]
    public class BindableItem<TValue> : BindableBase
    {
        public BindableItem(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        private TValue _Value;

        public TValue Value
        {
            get { return _Value; }
            set { SetProperty(ref _Value, value, Name); }
        }
    }
}
