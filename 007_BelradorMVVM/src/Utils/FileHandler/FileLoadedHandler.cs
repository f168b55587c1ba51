/*
 * Delegates and a contract for file handlers that announce loading and saving. The loading, saving
 * and saved events carry the file name, while the loaded event carries the typed data model
 * instead.
 */
namespace Belrador.MVVM.Utils.FileHandler
{
    public delegate void FileLoadedHandler<TDataModel> (object sender, TDataModel dataModel);
    public delegate void FileLoadingHandler(object sender, string fileName);

    public delegate void FileSavedHandler(object sender, string fileName);
    public delegate void FileSavingHandler(object sender, string fileName);

    public interface IFileHandler<TDataModel>
    {
        event FileLoadedHandler<TDataModel> FileLoaded;

        event FileLoadingHandler FileLoading;

        event FileSavedHandler FileSaved;

        event FileSavingHandler FileSaving;
    }
}
