/*
 * Shows one local player plugin with a connect check box and an options button, and passes both
 * actions to the shared PluginDialogsManager instance. The plugin is always read from a
 * DataContext, so nothing happens when that context is not an ILocalPlayerPluginManaged. The check
 * box is resynced with the plugin's IsConnected each time the control becomes visible.
 */
using CytaRo.Plugins.View;
using ManagedInterfaces;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for LocalPluginControl.xaml
    /// </summary>
    public partial class LocalPluginControl : UserControl
    {
        #region Dependency Properties

        /// <summary>
        /// Defaults to true. Its value is also passed to the options popup when the options button
        /// is clicked.
        /// </summary>
        public static readonly DependencyProperty CanSwitchPluginStateProperty =
            DependencyProperty.Register("CanSwitchPluginState", typeof(bool), typeof(LocalPluginControl), new UIPropertyMetadata(true));

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets whether this plugin source data can be connected/disconnected.
        /// </summary>
        public bool CanSwitchPluginState
        {
            get => (bool)GetValue(CanSwitchPluginStateProperty);
            set => SetValue(CanSwitchPluginStateProperty, value);
        }

        public static readonly DependencyProperty UseTransparentViewProperty =
           DependencyProperty.Register("UseTransparentView", typeof(bool), typeof(LocalPluginControl), new UIPropertyMetadata(false));
        public bool UseTransparentView
        {
            get => (bool)GetValue(UseTransparentViewProperty);
            set => SetValue(UseTransparentViewProperty, value);
        }

        public static readonly DependencyProperty IsOneLinedLayoutProperty =
            DependencyProperty.Register("IsOneLinedLayout", typeof(bool), typeof(LocalPluginControl), new PropertyMetadata(false));
        public bool IsOneLinedLayout
        {
            get => (bool)GetValue(IsOneLinedLayoutProperty);
            set => SetValue(IsOneLinedLayoutProperty, value);
        }

        public static readonly DependencyProperty CanChangePluginOptionsProperty =
            DependencyProperty.Register("CanChangePluginOptions", typeof(bool), typeof(LocalPluginControl), new UIPropertyMetadata(true));
        public bool CanChangePluginOptions
        {
            get => (bool)GetValue(CanChangePluginOptionsProperty);
            set => SetValue(CanChangePluginOptionsProperty, value);
        }

        #endregion

        public LocalPluginControl()
        {
            InitializeComponent();

            this.IsVisibleChanged += LocalPluginControl_IsVisibleChanged;
        }

        /// <summary>
        /// This handler runs on both show and hide, but only a change to visible refreshes the
        /// check box. A connection change made while the control was hidden therefore appears when
        /// it is shown again.
        /// </summary>
        private void LocalPluginControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                if (this.DataContext is ILocalPlayerPluginManaged plugin)
                {
                    this.EnabledCheckBox.IsChecked = plugin.IsConnected;
                }
            }
        }
        /// <summary>
        /// The plugin comes from the clicked button's own DataContext. If that is not an
        /// ILocalPlayerPluginManaged, the cast yields null and null is handed to the popup.
        /// </summary>
        private void pluginOptionsButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            PluginDialogsManager.Instance.ShowPluginOptionsPopup(button.DataContext as ILocalPlayerPluginManaged, button, CanSwitchPluginState, CanSwitchPluginState);
        }

        private void connectOrDisconnectButton_Click(object sender, RoutedEventArgs e)
        {
            if ((sender as CheckBox).DataContext is ILocalPlayerPluginManaged plugin)
            {
                // Requests the opposite of the current connection state, so a connected plugin is
                // asked to disconnect. The call keeps the plugin's autoload setting and uses the
                // default connect mode.
                PluginDialogsManager.Instance.ChangePluginConnectionState(plugin, !plugin.IsConnected, plugin.IsAutoload, default(EnumPluginConnectMode), false);
            }
        }
    }
}
