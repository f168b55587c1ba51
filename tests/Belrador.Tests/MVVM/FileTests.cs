/*
 * Checks saving and loading a versioned model through the two file view model bases, in a
 * temporary folder made for each test. The IO base writes the model with its current version. Once
 * compatibility checking is on, it loads only files whose version is current or was added as
 * compatible. The file view model base sets the saved name's extension from its default. A failed
 * load reports an error message that names the path.
 */
using System;
using System.IO;
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.ViewModels.Base;
using Xunit;

namespace Belrador.Tests.MVVM
{
    /// <summary>
    /// xUnit creates one instance per test and calls Dispose after it, so every test runs in its
    /// own empty folder, which is then removed with its contents.
    /// </summary>
    public class FileTests : IDisposable
    {
        public class CountModel : IVersionable
        {
            public string Version { get; set; }
            public int Count { get; set; }
        }

        private class CountViewModel : IOViewModelBase<CountModel>
        {
            public CountViewModel(string currentVersion) { CurrentVersion = currentVersion; }
            protected override CountModel Model { get; set; } = new CountModel();
            public CountModel Current => Model;
            /// <summary>
            /// The version test below needs both steps: one registers the extra version, and the
            /// other turns the comparison on.
            /// </summary>
            public void CheckVersions(string compatibleVersion)
            {
                AddCompatibleVersion(compatibleVersion);
                EnableFileVersionCompatiblityChecking();
            }
            public void UseExtension(string extension) { DefaultExtension = extension; }
        }

        private class CountFileViewModel : BelradorFileViewModelBase<CountModel>
        {
            public CountFileViewModel() { SetDefaultExtensionAndExportFormat("cnt"); }
            public CountModel Current => Model;
        }

        private readonly string _Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public FileTests() { Directory.CreateDirectory(_Folder); }

        public void Dispose() { Directory.Delete(_Folder, true); }

        [Fact]
        public void AModelIsSavedWithTheCurrentVersionAndLoadedBack()
        {
            var path = Path.Combine(_Folder, "counts.xml");
            // The version passed here is written into the file and read back as the model's
            // Version.
            var saver = new CountViewModel("2");
            saver.Current.Count = 5;

            Assert.True(saver.SaveToPath(path));

            var loader = new CountViewModel("2");
            Assert.True(loader.LoadFromPath(path));
            Assert.Equal(5, loader.Current.Count);
            Assert.Equal("2", loader.Current.Version);
            Assert.Equal(path, loader.FileName);
            Assert.True(loader.IsFileLoaded);
        }

        [Theory]
        [InlineData("3", true)]
        [InlineData("2", true)]
        [InlineData("1", false)]
        public void OnlyTheCurrentAndCompatibleFileVersionsLoad(string fileVersion, bool loads)
        {
            var path = Path.Combine(_Folder, "counts.xml");
            // The saving view model's own version is the one the file carries, so each case writes
            // a file of the version under test.
            new CountViewModel(fileVersion).SaveToPath(path);
            var loader = new CountViewModel("3");
            // The loader takes 3 as its current version and 2 as compatible; version 1 is
            // rejected, and its error message names the file.
            loader.CheckVersions("2");

            Assert.Equal(loads, loader.LoadFromPath(path));
            if (!loads) Assert.Contains(path, loader.FileErrorMessage);
        }

        [Fact]
        public void AFileViewModelSavesUnderTheNameItReportsAndLoadsItBack()
        {
            var saver = new CountFileViewModel();
            saver.Current.Count = 7;

            // The doubled extension is collapsed: saving to counts.cnt.cnt stores counts.cnt.
            // FileName reports that name, and the loader then opens it.
            Assert.True(saver.SaveToPath(Path.Combine(_Folder, "counts.cnt.cnt")));
            Assert.Equal(Path.Combine(_Folder, "counts.cnt"), saver.FileName);

            var loader = new CountFileViewModel();
            Assert.True(loader.LoadFromPath(saver.FileName));
            Assert.Equal(7, loader.Current.Count);
        }

        [Fact]
        public void AFileInAFolderNamedLikeItsExtensionIsSavedUnderTheChosenName()
        {
            // The folder name also ends in .cnt, so the extension handling must leave the
            // directory part alone; both view models keep the chosen path exactly.
            var path = Path.Combine(Directory.CreateDirectory(Path.Combine(_Folder, "data.cnt")).FullName, "counts.cnt");
            var viewModel = new CountViewModel("1");
            viewModel.SelectedExportFormat = "Counts";
            viewModel.UseExtension("cnt");
            var fileViewModel = new CountFileViewModel();

            Assert.True(viewModel.SaveToPath(path));
            Assert.Equal(path, viewModel.FileName);
            Assert.True(fileViewModel.SaveToPath(path));
            Assert.Equal(path, fileViewModel.FileName);
        }

        [Fact]
        public void AFileViewModelReportsTheHandlersErrorWhenALoadFails()
        {
            var path = Path.Combine(_Folder, "missing.cnt");
            var loader = new CountFileViewModel();

            // A file that does not exist makes LoadFromPath return false instead of throwing, with
            // the path in the error message.
            Assert.False(loader.LoadFromPath(path));
            Assert.Contains(path, loader.FileErrorMessage);
        }
    }
}
