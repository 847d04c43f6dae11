using System.Windows;

// ImgRadioBtn's default style (its DefaultStyleKey) is looked up in this assembly's
// Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
