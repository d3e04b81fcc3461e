/*
 * Content control carrying a CoverStyle dependency property, a Style defaulting to null.
 * TopLineParent moves instances of it between hosts.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ItemDisplay
{
    public class TopLineControl : ContentControl
    {        public Style CoverStyle
        {
            get { return (Style)GetValue(CoverStyleProperty); }
            set { SetValue(CoverStyleProperty, value); }
        }

        public static readonly DependencyProperty CoverStyleProperty =
            DependencyProperty.Register("CoverStyle", typeof(Style), typeof(TopLineControl));
    }
}
