/*
 * File-selecting process that exposes the chosen file path and its file name.
 */
using Belrador.MVVM.Process.Commands;

namespace Belrador.MVVM.Process
{
    public interface IFileSelectProcess : IFileSelectCommands, IProcessCommands
    {
        string SelectedFile { get; }
        string FileName { get; }
    }
}
