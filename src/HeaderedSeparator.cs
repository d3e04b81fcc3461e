/*
 * A templated control whose only own member is a string Header, registered as a dependency
 * property so that styles and bindings can set it.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class HeaderedSeparator : Control
    {
        public static DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(string), typeof(HeaderedSeparator));

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

    }
}
