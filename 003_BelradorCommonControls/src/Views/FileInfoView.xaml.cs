/*
 * Carries three bool display options as dependency properties so they can be bound or set from
 * markup: whether to use a short file name, whether to show the file name, and whether to show
 * that a restart is required. Apart from loading its markup, the control has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

// ReSharper disable once CheckNamespace
namespace Belrador.Common.Controls.Views
{
    /// <summary>
    /// Interaction logic for FileInfoView.xaml
    /// </summary>
    public partial class FileInfoView : UserControl
    {
        /// <summary>
        /// Defaults to true, the only one of the three options that starts on.
        /// </summary>
        public static readonly DependencyProperty UseShortFileNameProperty = DependencyProperty.Register(
            "UseShortFileName", typeof(bool), typeof(FileInfoView), new PropertyMetadata(true));

        /// <summary>
        /// Defaults to false and, like ShowRestartRequired, stays off unless a caller sets it.
        /// </summary>
        public static readonly DependencyProperty ShowFileNameProperty = DependencyProperty.Register(
            "ShowFileName", typeof(bool), typeof(FileInfoView), new PropertyMetadata(false));

        public static readonly DependencyProperty ShowRestartRequiredProperty = DependencyProperty.Register(
            "ShowRestartRequired", typeof(bool), typeof(FileInfoView), new PropertyMetadata(false));

        public bool UseShortFileName
        {
            get { return (bool) this.GetValue(UseShortFileNameProperty); }
            set { this.SetValue(UseShortFileNameProperty, value); }
        }

        public bool ShowFileName
        {
            get { return (bool) this.GetValue(ShowFileNameProperty); }
            set { this.SetValue(ShowFileNameProperty, value); }
        }

        public bool ShowRestartRequired
        {
            get { return (bool) this.GetValue(ShowRestartRequiredProperty); }
            set { this.SetValue(ShowRestartRequiredProperty, value); }
        }

        public FileInfoView()
        {
            this.InitializeComponent();
        }
    }
}
