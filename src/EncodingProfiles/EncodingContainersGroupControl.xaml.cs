/*
 * Code-behind for a group of two container lists, one lossy and one lossless. It declares only
 * dependency properties that bindings can set and read, and has no logic of its own. Each list has
 * its own visibility flag and its own manager, each registered with its own metadata default.
 */
using TormeraComponents;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Interaction logic for EncodingContainersGroupControl.xaml
    /// </summary>
    public partial class EncodingContainersGroupControl : UserControl
    {
        /// <summary>
        /// Defaults to true, so the lossy part shows unless a binding or setter turns it off.
        /// </summary>
        public static readonly DependencyProperty IsLossyVisibleProperty =
            DependencyProperty.Register(nameof(IsLossyVisible), typeof(bool), typeof(EncodingContainersGroupControl),
                                        new PropertyMetadata(true));

        public bool IsLossyVisible
        {
            get => (bool)GetValue(IsLossyVisibleProperty);
            set => SetValue(IsLossyVisibleProperty, value);
        }

        /// <summary>
        /// Also defaults to true. The two flags are independent, so both parts can be hidden at
        /// once.
        /// </summary>
        public static readonly DependencyProperty IsLosslessVisibleProperty =
            DependencyProperty.Register(nameof(IsLosslessVisible), typeof(bool), typeof(EncodingContainersGroupControl),
                                        new PropertyMetadata(true));

        public bool IsLosslessVisible
        {
            get => (bool)GetValue(IsLosslessVisibleProperty);
            set => SetValue(IsLosslessVisibleProperty, value);
        }

        /// <summary>
        /// Null until assigned. Nothing here checks it, so anything that reads it has to handle an
        /// unset manager.
        /// </summary>
        public static readonly DependencyProperty LossyContainerManagerProperty =
            DependencyProperty.Register(nameof(LossyContainerManager), typeof(EncodingContainerManager), typeof(EncodingContainersGroupControl),
                                        new PropertyMetadata(null));

        public EncodingContainerManager LossyContainerManager
        {
            get => (EncodingContainerManager)GetValue(LossyContainerManagerProperty);
            set => SetValue(LossyContainerManagerProperty, value);
        }

        /// <summary>
        /// Has the same null default and the same type as the lossy manager, so either slot can
        /// hold any EncodingContainerManager.
        /// </summary>
        public static readonly DependencyProperty LosslessContainerManagerProperty =
            DependencyProperty.Register(nameof(LosslessContainerManager), typeof(EncodingContainerManager), typeof(EncodingContainersGroupControl),
                                        new PropertyMetadata(null));

        public EncodingContainerManager LosslessContainerManager
        {
            get => (EncodingContainerManager)GetValue(LosslessContainerManagerProperty);
            set => SetValue(LosslessContainerManagerProperty, value);
        }

        public EncodingContainersGroupControl()
        {
            InitializeComponent();
        }
    }
}
