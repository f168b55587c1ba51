
namespace Belrador.Common.Modules.NavBar.Models
{
    public abstract class ButtonMapBase<TButton>
    {
        #region Accessor Methods        
        /// <summary>
        /// Gets the type of button.
        /// </summary>
        public TButton Button { get; private set; }

        /// <summary>
        /// Gets the index of this button to determine its order.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Gets the name of the property that confirms whether the button is selected.
        /// </summary>
        public string Name { get; private set; }
        #endregion Accessor Methods        
        #region Constructors
        /// <summary>
        /// Creates a <see cref="ButtonMapBase{TButton}"/> for the given <typeparamref name="TButton"/>.
        /// </summary>
        /// <param name="button">The <typeparamref name="TButton"/> type of button.</param>
        /// <param name="index">The index of the button.</param>
        /// <param name="name">The name of the property that confirms whether the button is selected.</param>
        public ButtonMapBase(TButton button, int index, string name)
        {
            Button = button;
            Index = index;
            Name = name;
        }
        #endregion Constructors
    }
}
