/*
 * Popup that edits one plugin's recording options, which are bound directly as its DataContext. It
 * also lets the user toggle auto-connect and connect or disconnect the plugin's local player.
 * Changes are persisted through the shared PluginDialogsManager. The auto-connect toggle saves
 * immediately, and closing the popup saves the plugin configuration again and refreshes the
 * multi-plugin view model.
 */
using TormeraCapture.Plugins;
using CytaRo.Plugins.ViewModel;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using static BelsaTra.RSControls.WPFDialog;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for PluginOptionsPopup.xaml
    /// </summary>
    public partial class PluginOptionsPopup : WPFPopup
    {
        /// <summary>
        /// The same instance the caller passed in, so edits made through bindings change the
        /// caller's object directly.
        /// </summary>
        public PluginRecordingOptions RecordingOptions { get; private set; }

        public PluginOptionsPopup(PluginRecordingOptions pluginRecordingOptions)
        {
            InitializeComponent();
            RecordingOptions = pluginRecordingOptions;
            DataContext = RecordingOptions;
        }

        public bool ShowAutoConnect
        {
            get { return (bool)GetValue(ShowAutoConnectProperty); }
            set { SetValue(ShowAutoConnectProperty, value); }
        }

        /// <summary>
        /// Both visibility flags default to true, so the auto-connect row and the connect button
        /// show unless the host turns them off.
        /// </summary>
        public static readonly DependencyProperty ShowAutoConnectProperty =
        DependencyProperty.Register("ShowAutoConnect", typeof(bool), typeof(PluginOptionsPopup), new UIPropertyMetadata(true));


        public bool ShowConnectOrDisconnect
        {
            get { return (bool)GetValue(ShowConnectOrDisconnectProperty); }
            set { SetValue(ShowConnectOrDisconnectProperty, value); }
        }

        public static readonly DependencyProperty ShowConnectOrDisconnectProperty =
        DependencyProperty.Register("ShowConnectOrDisconnect", typeof(bool), typeof(PluginOptionsPopup), new UIPropertyMetadata(true));

        private void Popup_Opened(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saving on close persists every option edited through bindings while the popup was open,
        /// keyed by the plugin's id.
        /// </summary>
        private void Popup_Closed(object sender, EventArgs e)
        {
            PluginDialogsManager.Instance.PluginsViewModel.BusinessLogicBridge.SavePluginConfig(RecordingOptions.Plugin.GetPluginId());
            PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsViewModel.Update(); // Needed to update InputControl if name of plugin changed
        }

        private void AutoConnectPlugin_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var plugin = RecordingOptions.LocalPlayerPlugin;

            // The text and checked state are refreshed only when the row becomes visible and a
            // local player plugin exists. Hiding the row changes nothing.
            if (plugin == null || (bool)e.NewValue != true)
                return;

            // The resource string is a format string; the plugin's name fills its placeholder.
            this.autoConnectPluginTextBlock.Text = string.Format(GUIUtils.GetStringResource("PluginDialogs_InitialisingSucceedDialog_CheckBox_Content"), plugin.GetName());
            this.autoConnectToggleButton.IsChecked = plugin.IsAutoload;
        }

        /// <summary>
        /// Marking the preview event handled keeps the ToggleButton from toggling itself, so the
        /// checked state is flipped only here, in step with the plugin setting. The click is
        /// swallowed even when the button is disabled or there is no local player plugin.
        /// </summary>
        private void AutoConnectToggleButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var toggleButtonSource = sender as ToggleButton;

            if ((toggleButtonSource != null) && toggleButtonSource.IsEnabled)
            {
                var plugin = RecordingOptions.LocalPlayerPlugin;
                if (plugin != null)
                {
                    toggleButtonSource.IsChecked = !toggleButtonSource.IsChecked;
                    // The plugin's IsAutoload follows the new checked state and is saved at once,
                    // not only on close.
                    plugin.IsAutoload = toggleButtonSource.IsChecked.Value;
                    PluginDialogsManager.Instance.PluginsViewModel.BusinessLogicBridge.SavePluginConfig(plugin.GetPluginId());
                }
            }

            e.Handled = true;
        }

        private void connectOrDisconnectButton_Click(object sender, RoutedEventArgs e)
        {
            var plugin = this.RecordingOptions.LocalPlayerPlugin;

            // Requests the opposite of the plugin's current connection state, in local player
            // mode.
            PluginDialogsManager.Instance.ChangePluginConnectionState(plugin, !plugin.IsConnected, false, EnumPluginConnectMode.PCM_LOCAL_PLAYER, false);
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            ClosePopup();
        }

        private void ClosePopup()
        {
            this.IsOpen = false;
        }
    }
}
