/*
 * Hosts a popup of encoding containers and closes it once a choice is made. The constructor hands
 * CloseAttachedPopup to the child control as its close callback, so the child can close this
 * control's popup without holding a reference to it. IsLimitedView is a bindable flag that
 * defaults to false.
 */
using TormeraComponents;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Interaction logic for EncodingContainerSelectorControl.xaml
    /// </summary>
    public partial class EncodingContainerSelectorControl : UserControl
    {
        public static readonly DependencyProperty IsLimitedViewProperty = DependencyProperty.Register(
            nameof(IsLimitedView), typeof(bool), typeof(EncodingContainerSelectorControl), new UIPropertyMetadata(false));

        public bool IsLimitedView
        {
            get => (bool)GetValue(IsLimitedViewProperty);
            set => SetValue(IsLimitedViewProperty, value);
        }

        public EncodingContainerSelectorControl()
        {
            InitializeComponent();

            // Must come after InitializeComponent, which creates the child control this call
            // reaches.
            encodingContainersControl.SetClosePopupCallback(CloseAttachedPopup);
        }

        public void CloseAttachedPopup()
        {
            UIDispatcher.BeginInvoke(() => { popup.IsOpen = false; });
        }
    }
}
