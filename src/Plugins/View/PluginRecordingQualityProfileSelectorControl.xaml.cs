/*
 * Displays the output encoding summary of the capture profile tied to a plugin's associated source
 * key, and opens the audio encoding profile dialog to change it. Either a local player plugin or a
 * regular plugin can supply the key. The summary text is read on first load and again after the
 * dialog button is used.
 */
using CytaRo.EncodingProfiles;
using SolneTor;
using TormeraComponents;
using ManagedInterfaces;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for PluginRecordingQualityProfileSelectorControl.xaml
    /// </summary>
    public partial class PluginRecordingQualityProfileSelectorControl : UserControl
    {
        public static readonly DependencyProperty RegularPluginProperty = DependencyProperty.Register(nameof(RegularPlugin), typeof(IPluginManaged), typeof(PluginRecordingQualityProfileSelectorControl));

        public IPluginManaged RegularPlugin
        {
            get => (IPluginManaged)GetValue(RegularPluginProperty);
            set => SetValue(RegularPluginProperty, value);
        }

        public static readonly DependencyProperty LocalPlayerPluginProperty = DependencyProperty.Register(nameof(LocalPlayerPlugin), typeof(ILocalPlayerPluginManaged), typeof(PluginRecordingQualityProfileSelectorControl));

        public ILocalPlayerPluginManaged LocalPlayerPlugin
        {
            get => (ILocalPlayerPluginManaged)GetValue(LocalPlayerPluginProperty);
            set => SetValue(LocalPlayerPluginProperty, value);
        }

        public PluginRecordingQualityProfileSelectorControl()
        {
            InitializeComponent();

            Loaded += Control_Loaded;
        }

        /// <summary>
        /// Unsubscribes itself so the summary is read only on the first load. Later changes to the
        /// plugin properties do not refresh the text until the dialog button is used.
        /// </summary>
        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
            Loaded -= Control_Loaded;

            UpdateOutputQualityText();
        }

        /// <summary>
        /// LocalPlayerPlugin takes precedence when both plugin properties are set, and with neither
        /// set an empty string is returned.
        /// </summary>
        private string FindAssociatedSourceKey()
        {
            var sourceKey = "";
            if (LocalPlayerPlugin != null)
            {
                sourceKey = LocalPlayerPlugin.AssociatedSourceKey;
            }
            else if (RegularPlugin != null)
            {
                sourceKey = RegularPlugin.AssociatedSourceKey;
            }
            else
            {
                sourceKey = "";
            }

            return sourceKey;
        }

        private void UpdateOutputQualityText()
        {
            string associatedSourceKey = FindAssociatedSourceKey();
            var encodingSettings = EncodingProfileManagersHolder.Instance.CaptureProfileManager.GetEncodingProfileSettings(
                                        default(SourceType), associatedSourceKey, null, null);
            outputEncodingTextBlock.Text = encodingSettings.OutputSummary;
        }

        /// <summary>
        /// Passes an empty source-type list with the key, then re-reads the summary once the call
        /// returns so a changed profile shows up.
        /// </summary>
        private void outputFormatDialogButton_Click(object sender, RoutedEventArgs e)
        {
            AudioEncodingProfileDialog.ShowAndChangeProfile(new List<SourceType>(), FindAssociatedSourceKey());
            UpdateOutputQualityText();
        }
    }
}
