/*
 * Chooses which of four ControlTemplates a CoverAndDescription shows, checking in order: a
 * subtitle on the globally playing item, an empty description area, then the window's item display
 * position setting.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using CytaRo.Converters;
using GlobalPlayer;

namespace CytaRo.ItemDisplay
{
    public class GetCoverAndDescriptionTemplateConverter : OneWayMultiConverter<CoverAndDescription>
    {
        public ControlTemplate CoverOnlyTemplate { get; set; }
        public ControlTemplate CoverAndSubtitleTemplate { get; set; }
        public ControlTemplate VerticalTemplate { get; set; }
        public ControlTemplate HorizontalTemplate { get; set; }

        protected override object Convert(CoverAndDescription parent, object _)
        {
            var playingItem = GlobalPlayerControlsDataModel.Instance.CurrentPlayingItem;
            // The subtitle check uses the player's current item rather than this control's
            // DataContext, and applies only while that item is playing or paused.
            if (playingItem is { IsPlayingOrPaused: true } && CoverAndDescription.GetSubtitle(playingItem) != null)
                return CoverAndSubtitleTemplate;
            if (parent.ContentTemplateBeforeDescription == null && string.IsNullOrEmpty(parent.Description))
                return CoverOnlyTemplate;
            // In Auto, a 900x300 control (ratio 3) gets the horizontal template, while 600x300
            // (ratio exactly 2) stays vertical; a zero height skips the division and gives
            // vertical. Positions other than Auto and Below fall through to horizontal.
            return MainWndStatus.Instance.ItemDisplayPosition switch
            {
                MainWndStatus.eItemDisplayPosition.Auto => parent.ActualHeight > 0 &&
                                                           parent.ActualWidth / parent.ActualHeight > 2
                    ? HorizontalTemplate
                    : VerticalTemplate,
                MainWndStatus.eItemDisplayPosition.Below => VerticalTemplate, _ => HorizontalTemplate
            };
        }
    }
}
