/*
 * Code-behind of the main window. It sets the title from the entry assembly version, and once
 * loaded it selects the sequence page in the top navigation. When closing, it asks for
 * confirmation, and after a "Yes" it offers to save the sequence table. The two dialog callbacks
 * store their results in fields that the closing handler then reads.
 */
using FenbeTia.Modules.Sequence.Models;
using FenbeTia.Modules.TopNavBar.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using Telerik.Windows.Controls;

namespace FenbeTia
{
    public partial class MainWindow
    {
        #region Public Constructors

        public MainWindow()
        {
            this.InitializeComponent();
            var ver = Assembly.GetEntryAssembly().GetName().Version;
            this.Title = string.Format("{0} - {1}", "Belrador 7650 LX", ver);

            this.Loaded += MainWindow_Loaded;
            this.Closing += MainWindow_Closing;
        }
        #endregion Public Constructors

        #region Private Methods

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Both null checks guard against a menu that is not yet bound.
            if ((this.TopNavMenu != null) && (this.TopNavMenu.DataContext != null))
                (this.TopNavMenu.DataContext as TopNavBarViewModel).TopNavBar.IsSequenceSelected = true;
        }
        
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // The answer is not returned by the call; OnConfirmClosed stores it in
            // onDialogCloseResult, which is read below.
            var message = "Are you sure you want to exit?";
            RadWindow
                .Confirm(new DialogParameters
                    { Header = "Belrador 7650 LX", Content = message,
                        OkButtonContent = "Yes", CancelButtonContent = "No", Closed = this.OnConfirmClosed });

            // Only true lets the window close; false or null from a dismissed dialog falls through
            // to the cancel.
            if (onDialogCloseResult == true)
            {
                message = "Would you like to save the sequence table?";
                RadWindow
                    .Confirm(new DialogParameters
                        { Header = "Belrador 7650 LX", Content = message,
                            OkButtonContent = "Yes", CancelButtonContent = "No", Closed = this.OnConfirmSave });

                // The save runs only on an explicit "Yes". Declining the save still closes the
                // window.
                if (this.onDialogSaveResult == true)
                {
                    (((InstrumentViewModel)this.FindResource("MyInstrumentViewModel")).TabControlViewModel.TabItems.SequenceViewModel as IOViewModelBase<SequenceModel>)
                        .SaveToSelectedFilePath();
                }
            }
            else
            {
                // Cancelling keeps the window open after "No" or a dismissed dialog.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Both branches store e.DialogResult, so the field holds true, false or null exactly as
        /// the dialog returned it.
        /// </summary>
        private void OnConfirmClosed(object sender, WindowClosedEventArgs e)
        {
            if (e.DialogResult == true)
            {
                this.onDialogCloseResult = e.DialogResult;
            }
            else
            {
                this.onDialogCloseResult = e.DialogResult;
            }
        }

        /// <summary>
        /// Stores the save answer the same way, as true, false or null.
        /// </summary>
        private void OnConfirmSave(object sender, WindowClosedEventArgs e)
        {
            if (e.DialogResult == true)
            {
                this.onDialogSaveResult = e.DialogResult;
            }
            else
            {
                this.onDialogSaveResult = e.DialogResult;
            }
        }
        #endregion Private Methods
        private bool? onDialogCloseResult = null;
        private bool? onDialogSaveResult = null;
    }
}
