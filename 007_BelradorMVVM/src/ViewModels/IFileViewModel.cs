/*
 * Contract for view models that load a default file and return a shallow clone of their underlying
 * model.
 */
namespace Belrador.MVVM.ViewModels
{
    public interface IFileViewModel<TModel>
    {
        void LoadDefaultFile();

        TModel ShallowCloneOfUnderLyingModel();
    }
}
