using System.Windows;

// The default styles of Transition, SpinInput and TextBox are in Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
