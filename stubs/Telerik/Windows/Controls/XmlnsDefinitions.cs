// Stand-in for the Telerik WPF controls (not served by the package registry here): the XAML namespace that maps
// the telerik: prefix to the controls below.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
