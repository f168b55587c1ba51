/*
 * A user control that exposes three bindable settings as WPF dependency properties: a custom name,
 * a flag for using it, and a minimum width for a name column. Each CLR wrapper only forwards to
 * GetValue and SetValue, so bindings, styles and code all read the same stored value. None of the
 * properties registers a change callback or validation.
 */
using System.Windows;
using System.Windows.Controls;

namespace Belrador.ThirdParty.Telerik.Controls
{
    /// <summary>
    /// Interaction logic for CalibrationItemView.xaml
    /// </summary>
    public partial class CalibrationItemView : UserControl
    {
        public CalibrationItemView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Until it is set, the value reads back as the literal text "Custom Name".
        /// </summary>
        public static readonly DependencyProperty CustomNameProperty =
            DependencyProperty.Register("CustomName", typeof(string), typeof(CalibrationItemView),
                                        new PropertyMetadata("Custom Name"));

        /// <summary>
        /// False by default. Nothing in this class ties it to CustomName, so any choice between the
        /// two names is left to whatever reads both properties.
        /// </summary>
        public static readonly DependencyProperty UseCustomNameProperty =
            DependencyProperty.Register("UseCustomName", typeof(bool), typeof(CalibrationItemView),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Defaults to 100.0. With no validation callback registered, any double is accepted.
        /// </summary>
        public static readonly DependencyProperty NameColumnMinWidthProperty =
            DependencyProperty.Register("NameColumnMinWidth", typeof(double), typeof(CalibrationItemView),
                                        new PropertyMetadata(100.0));


        public double NameColumnMinWidth
        {
            get
            {
                return (double)GetValue(NameColumnMinWidthProperty);
            }
            set
            {
                SetValue(NameColumnMinWidthProperty, value);
            }
        }

        public string CustomName
        {
            get
            {
                return (string)GetValue(CustomNameProperty);
            }
            set
            {
                SetValue(CustomNameProperty, value);
            }
        }

        public bool UseCustomName
        {
            get
            {
                return (bool)GetValue(UseCustomNameProperty);
            }
            set
            {
                SetValue(UseCustomNameProperty, value);
            }
        }


    }
}
