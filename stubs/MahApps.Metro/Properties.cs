// Stand-in for MahApps.Metro (the library is not served): the XAML namespace its controls are known by.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]
