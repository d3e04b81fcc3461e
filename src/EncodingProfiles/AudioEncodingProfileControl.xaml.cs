/*
 * A WPF user control that exposes two bindable dependency properties, IsTransparentView and
 * ProfileManager, and whose constructor only loads its XAML layout. Neither property is registered
 * with metadata, so there are no change callbacks and the defaults are false and null.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using CytaRo.Converters;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Логика взаимодействия для AudioEncodingProfileControl.xaml
    /// </summary>
    public partial class AudioEncodingProfileControl : UserControl
    {
        /// <summary>
        /// Registered with no metadata, so the value stays false until set or bound.
        /// </summary>
        public static readonly DependencyProperty IsTransparentViewProperty =
            DependencyProperty.Register("IsTransparentView",
                typeof(bool), typeof(AudioEncodingProfileControl));

        public bool IsTransparentView
        {
            get { return (bool)GetValue(IsTransparentViewProperty); }
            set { SetValue(IsTransparentViewProperty, value); }
        }


        /// <summary>
        /// Expected to receive an EncodingProfileManagerBase through binding. It is null until one
        /// is set.
        /// </summary>
        public static readonly DependencyProperty ProfileManagerProperty =
            DependencyProperty.Register("ProfileManager",
                typeof(EncodingProfileManagerBase), typeof(AudioEncodingProfileControl));

        public EncodingProfileManagerBase ProfileManager
        {
            get { return (EncodingProfileManagerBase)GetValue(ProfileManagerProperty); }
            set { SetValue(ProfileManagerProperty, value); }
        }


        public AudioEncodingProfileControl()
        {
            InitializeComponent();
        }
    }
}
