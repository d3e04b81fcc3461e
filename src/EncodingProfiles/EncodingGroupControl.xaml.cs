/*
 * Code-behind for an encoding group view that exposes one bindable flag, IsTransparentView, with a
 * default of false; the class has no other logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Interaction logic for EncodingGroupControl.xaml
    /// </summary>
    public partial class EncodingGroupControl : UserControl
    {
        /// <summary>
        /// Registered with UIPropertyMetadata, so the default of false applies until a value is
        /// set.
        /// </summary>
        public static readonly DependencyProperty IsTransparentViewProperty =
            DependencyProperty.Register(nameof(IsTransparentView), typeof(bool), typeof(EncodingGroupControl),
                new UIPropertyMetadata(false));

        public bool IsTransparentView
        {
            get =>(bool) GetValue(IsTransparentViewProperty);
            set => SetValue(IsTransparentViewProperty, value);
        }
        
        public EncodingGroupControl()
        {
            InitializeComponent();
        }
    }
}
