using System.Windows;
using System.Windows.Controls;


namespace CytaRo
{
    /// <summary>
    /// Interaction logic for CustomWindowChrome.xaml
    /// </summary>
    public partial class CustomWindowChrome : ResourceDictionary
    {
        /// <summary>
        /// The XAML part of this partial class holds the window frame resources; the constructor
        /// adds nothing to them.
        /// </summary>
        public CustomWindowChrome()
        {
        }
    }
}
