/*
 * Debug page for viewing and editing per-feature demo usage counters against their limits, and for
 * showing every pre-buy dialog at once. The constructor wires five feature rows through initLimit,
 * each pairing an editable counter box with a read-only limit label. Edits are written back
 * through the FeatureLimitations singleton, and invalid input is replaced by the stored counter.
 */
using TormeraComponents;
using Dialog_API;
using ManagedInterfaces;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.DebuggingTool
{
    /// <summary>
    /// Interaction logic for DemoLimitationsPage.xaml
    /// </summary>
    public partial class DemoLimitationsPage : UserControl
    {
        public DemoLimitationsPage()
        {
            InitializeComponent();

            // InitializeComponent must run first, so the named controls passed here exist.
            initLimit(radioCounterTextBox, radioLimitationTextBlock, EnumTormeraFeatures.Radio);
            initLimit(audioTracksCounterTextBox, audioTracksLimitationTextBlock, EnumTormeraFeatures.AudioTracks);
            initLimit(videoTracksCounterTextBox, videoTracksLimitationTextBlock, EnumTormeraFeatures.VideoTracks);
            initLimit(musicStreamingCounterTextBox, musicStreamingLimitationTextBlock, EnumTormeraFeatures.MusicStreaming);
            initLimit(tvCounterTextBox, tvLimitationTextBlock, EnumTormeraFeatures.TV);
        }

        private void initLimit(TextBox textBox, TextBlock limitTextBlock, EnumTormeraFeatures feature)
        {
            textBox.Text = FeatureLimitations.Instance.getDemoCounter(feature, true).ToString(); // true, to force to get native value and cache it (demo prefs)

            // The limit is shown as a suffix beside the counter, e.g. a limit of 5 reads "/ 5".
            limitTextBlock.Text = $"/ {FeatureLimitations.Instance.getDemoLimit(feature)}";

            // Runs on every text change. "12" stores 12, while "-3", "abc" or an empty box
            // restores the stored counter, and that reassignment raises this handler again.
            textBox.TextChanged += (s, e) =>
            {
                if(int.TryParse(textBox.Text, out int number))
                {
                    // Negative values are rejected before the uint cast, which would otherwise
                    // wrap them to huge counts.
                    if(number >= 0)
                        FeatureLimitations.Instance.setDemoCounter(feature, (uint)number);
                    else
                        textBox.Text = FeatureLimitations.Instance.getDemoCounter(feature, true).ToString();
                }
                else
                    textBox.Text = FeatureLimitations.Instance.getDemoCounter(feature, true).ToString();
            };
        }

        private void buttonShowAllPreBuyNowDialogs_Click(object sender, RoutedEventArgs e)
        {
            bool __;

            // Shows one pre-buy dialog per preBuyNowFeatures value, in enum order, and discards
            // each out result.
            foreach (preBuyNowFeatures feature in Enum.GetValues(typeof(preBuyNowFeatures)))
            {
                DialogAPI.Instance.ShowPreBuyDialog(feature, out __);
            }
        }
    }
}
