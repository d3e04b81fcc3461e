using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using GlobalPlayer;
using MediaManager;
using MediaManager.ItemDisplay;
using BelsaTra.Utils;

namespace CytaRo.ItemDisplay
{
    /// <summary>
    /// Shows an item's cover beside or above its description, and exposes the default subtitle of
    /// the bound item so templates can show it.
    /// </summary>
    public class CoverAndDescription : Control
    {
        private ScrollViewer scrollViewer;

        public CoverAndDescription()
        {
            DataContextChanged += UserControl_DataContextChanged;
        }

        public Style CoverStyle
        {
            get => (Style) GetValue(CoverStyleProperty);
            set => SetValue(CoverStyleProperty, value);
        }
        public static readonly DependencyProperty CoverStyleProperty = DependencyProperty.Register(
            "CoverStyle",
            typeof(Style), typeof(CoverAndDescription));

        /// <summary>
        /// Each new item starts scrolled to the top, and its subtitle is looked up again so it
        /// never shows the previous item's subtitle.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The scroll viewer is null until a template containing PART_ScrollViewer is applied,
            // so the first DataContext change may not scroll.
            scrollViewer?.ScrollToVerticalOffset(0);
            // Fetch and set the current subtitle based on the new DataContext.
            CurrentSubtitle = GetSubtitle(base.DataContext as PlayableItem);
        }

        public GridLength CoverColumnWidth
        {
            get => (GridLength) GetValue(CoverColumnWidthProperty);
            set => SetValue(CoverColumnWidthProperty, value);
        }
        /// <summary>
        /// Defaults to one star, so the cover column shares space proportionally unless a template
        /// or style overrides it.
        /// </summary>
        public static readonly DependencyProperty CoverColumnWidthProperty = DependencyProperty.Register(
            "CoverColumnWidth",
            typeof(GridLength), typeof(CoverAndDescription),
            new PropertyMetadata(new GridLength(1, GridUnitType.Star)));

        public string Description
        {
            get => (string) GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register(
            "Description",
            typeof(string),
            typeof(CoverAndDescription)
        );

        public double DescriptionFontSize
        {
            get => (double) GetValue(DescriptionFontSizeProperty);
            set => SetValue(DescriptionFontSizeProperty, value);
        }

        /// <summary>
        /// The default size is read once from the shared resources when the property is registered,
        /// so later changes to that resource do not reach this default.
        /// </summary>
        public static readonly DependencyProperty DescriptionFontSizeProperty = DependencyProperty.Register(
            "DescriptionFontSize",
            typeof(double), typeof(CoverAndDescription),
            new PropertyMetadata(GUIUtils.GetResource("TormeraFontSizeRegular")));

        public DataTemplate ContentTemplateBeforeDescription
        {
            get => (DataTemplate) GetValue(ContentTemplateBeforeDescriptionProperty);
            set => SetValue(ContentTemplateBeforeDescriptionProperty, value);
        }

        public static readonly DependencyProperty ContentTemplateBeforeDescriptionProperty =
            DependencyProperty.Register(
                "ContentTemplateBeforeDescription",
                typeof(DataTemplate),
                typeof(CoverAndDescription)
            );

        /// <summary>
        /// The setter is private because the value is always derived from the DataContext and never
        /// set from outside.
        /// </summary>
        public SubtitleFile CurrentSubtitle
        {
            get => (SubtitleFile) GetValue(CurrentSubtitleProperty);
            private set => SetValue(CurrentSubtitleProperty, value);
        }

        public static readonly DependencyProperty CurrentSubtitleProperty = DependencyProperty.Register(
            "CurrentSubtitle",
            typeof(SubtitleFile),
            typeof(CoverAndDescription)
        );

        public override void OnApplyTemplate()
        {
            // This method is called by the system after the visual tree for this element has been generated or
            // reconfigured.
            // When the template for the CoverAndDescription control is applied, find the ScrollViewer by name
            // and store a reference to it. This reference is then used in the UserControl_DataContextChanged
            // method, to scroll to the top whenever the DataContext changes.
            base.OnApplyTemplate();

            // Find the ScrollViewer by name and store it
            var svTmp = Template?.FindName("PART_ScrollViewer", this) as ScrollViewer;
            // A template without PART_ScrollViewer is allowed; the previous reference is then kept
            // as it was.
            if (svTmp != null)
            {
                // A newly applied template starts scrolled to the top.
                svTmp.ScrollToVerticalOffset(0);
                scrollViewer = svTmp;
            }
        }
        
        /// <summary>
        /// Gets the subtitle for the playable item.
        /// </summary>
        /// <param name="playingItem"></param>
        /// <returns></returns>
        public static SubtitleFile GetSubtitle(PlayableItem playingItem)
        {
            // Only media file items carry video subtitles; any other display item, or a null item,
            // yields null.
            if (playingItem?.getDisplayItem() is MediaFileItemDisplayData mediaFileItemDisplayData)
            {
                // MediaFileVm may be null, which leaves the subtitles null and skips the lookup.
                var subtitles= mediaFileItemDisplayData.MediaFileVm?.Entity.Video.Subtitles;

                if (subtitles is { Count: > 0 })
                {
                    // Fetch and set the default subtitle or the first subtitle found
                    var subtitle = subtitles.FirstOrDefault(s => s.IsDefault == true) ?? subtitles.FirstOrDefault();
                    // A flagged default subtitle wins; otherwise the first one listed is returned.
                    if (subtitle != null)
                        return subtitle;
                }
            }

            return null;
        }
    }
}
