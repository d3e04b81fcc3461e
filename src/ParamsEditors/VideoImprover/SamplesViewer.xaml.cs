/*
 * Drives a WPF control that lists video samples and their improved results, plus the converters
 * and selectors its markup uses. Handlers look up the nearest ParamsEditorBase ancestor and act
 * only when its BusinessLogic implements IPreviewBsProvider, whose preview supplies frames and
 * receives newly chosen samples. Thumbnails draw either preview frames at a sample time or a
 * plugin's thumbnail file. The previous and next buttons scroll a horizontal list one item at a
 * time. The converters and selectors choose group headers, column counts, templates, styles, a
 * clip rectangle and a loading animation.
 */
using TormeraComponents;
using CytaRo.Converters;
using ImproveFiles.AI;
using ImproveFiles.Preview;
using ImproveFiles.VideoImprover;
using JetBrains.Annotations;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CytaRo.ParamsEditors.VideoImprover
{
    /// <summary>
    /// Interaction logic for SamplesViewer.xaml
    /// </summary>
    public partial class SamplesViewer : UserControl
    {
        public SamplesViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each thumbnail is configured once on load, according to the type of its DataContext. If
        /// no ancestor editor provides a preview, the first case does not apply.
        /// </summary>
        private void ThumbnailControl_Loaded(object sender, RoutedEventArgs e)
        {
            var control = (VideoEditor.ThumbnailControl) sender;

            switch (control.DataContext)
            {
                case SampleItemFromFile item when GUIUtils.FindAncestor<ParamsEditorBase>(this)?.BusinessLogic is IPreviewBsProvider provider:
                {
                    var framesManager = provider.PreviewBs.FramesManager;

                    control.FramesManager = framesManager;
                    // The thumbnail is sized to the full frame size of the preview's video.
                    control.ImageSize = new Size(framesManager.VideoInfo.Width, framesManager.VideoInfo.Height);
                    control.Time = item.Time;
                    break;
                }
                case SampleItemFromPlugin item:
                    control.ImageSize = SizeUtils.ToSize(item.Thumbnail.Size);
                    // The path is resolved against the control's DataContext, so the image follows
                    // the item's Thumbnail.LocalPath.
                    control.SetBinding(VideoEditor.ThumbnailControl.ImagePathProperty, "Thumbnail.LocalPath");
                    break;
            }
        }

        /// <summary>
        /// This is an async void event handler, so exceptions from the dialog or the preview are
        /// not returned to any caller. Nothing changes if there is no preview provider or the
        /// dialog is cancelled.
        /// </summary>
        private async void ChooseSample_Click([NotNull] object sender, [NotNull] RoutedEventArgs e)
        {
            var businessLogic = GUIUtils.FindAncestor<ParamsEditorBase>(this)?.BusinessLogic;

            if (businessLogic is not IPreviewBsProvider provider)
                return;

            var vm = businessLogic.Vm;
            var dlg = new VideoFramePicker
            {
                Owner = Window.GetWindow(this)
            };
            // The video is set and awaited before the dialog is shown, so the picker opens with
            // the video already loaded.
            await dlg.SetVideo(vm.Data.VideoInfo);

            if (!dlg.ShowDialog().GetValueOrDefault())
                return;

            provider.PreviewBs.AddVideoSampleFromFile(dlg.Time, dlg.Duration, true);
        }

        /// <summary>
        /// Finds the last item whose left edge lies left of the viewport and scrolls so that edge
        /// lines up with the viewport's left side. This picks the nearest hidden item only if
        /// FindVisualChildren yields items from left to right.
        /// </summary>
        private void PrevButton_Click([NotNull] object sender, [NotNull] RoutedEventArgs e)
        {
            if (sender is not Button button)
                return;

            var scrollViewer = GUIUtils.FindAncestor<ScrollViewer>(button);

            if (scrollViewer == null)
                return;

            var sp = GUIUtils.FindVisualChild<ScrollContentPresenter>(scrollViewer);

            if (sp == null)
                return;

            var listBox = GUIUtils.FindAncestor<ListBox>(scrollViewer);

            if (listBox == null)
                return;

            var item = GUIUtils.FindVisualChildren<ListBoxItem>(listBox)
                               .LastOrDefault(c => c.TranslatePoint(new Point(), sp)
                                                    .X < 0);

            if (item == null)
                return;

            var margin = -item.TranslatePoint(new Point(), sp)
                              .X;
            // The clamp keeps the offset at or above zero. For example, with the item at X = -120
            // and a current offset of 80, the margin becomes 80 and the list scrolls to 0.
            margin = Math.Min(margin, scrollViewer.HorizontalOffset);

            scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - margin);
        }

        /// <summary>
        /// Finds the first item whose left edge is strictly right of the viewport's left side, so
        /// an item already aligned at 0 is skipped. It then scrolls that item to the left edge.
        /// </summary>
        private void NextButton_Click([NotNull] object sender, [NotNull] RoutedEventArgs e)
        {
            if (sender is not Button button)
                return;

            var scrollViewer = GUIUtils.FindAncestor<ScrollViewer>(button);

            if (scrollViewer == null)
                return;

            var sp = GUIUtils.FindVisualChild<ScrollContentPresenter>(scrollViewer);

            if (sp == null)
                return;

            var listBox = GUIUtils.FindAncestor<ListBox>(scrollViewer);

            if (listBox == null)
                return;

            var item = GUIUtils.FindVisualChildren<ListBoxItem>(listBox)
                               .FirstOrDefault(c => c.TranslatePoint(new Point(), sp)
                                                     .X > 0);

            if (item == null)
                return;

            var margin = item.TranslatePoint(new Point(), sp)
                             .X;
            // The clamp stops at the end of the scroll range. For example, with ScrollableWidth
            // 300, an offset of 250 and the item at X = 200, the margin is 50 and the offset
            // becomes 300.
            margin = Math.Min(margin, scrollViewer.ScrollableWidth - scrollViewer.HorizontalOffset);

            scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + margin);
        }

        /// <summary>
        /// Only senders whose DataContext is an ImprovedItemBase trigger Retry; all other clicks
        /// are ignored.
        /// </summary>
        private void HintControl_ButtonClick(object sender, RoutedEventArgs e)
        {
            if (sender is not FrameworkElement {DataContext: ImprovedItemBase item})
                return;

            item.Retry();
        }
    }

    /// <summary>
    /// Maps a sample source type to a localized group header string. PictureFromFilePath
    /// deliberately gets no header.
    /// </summary>
    public class GetSampleSourceGroupHeaderConverter : Converters.OneWayConverter<SampleItem.SourceTypes>
    {
        protected override object? Convert(SampleItem.SourceTypes value, object? parameter)
        {
            var resourceName = value switch
            {
                SampleItem.SourceTypes.PictureFromPreview => "UpscaleVideo_SampleSource_PictureFromPreview",
                SampleItem.SourceTypes.VideoFromPreview => "UpscaleVideo_SampleSource_VideoFromPreview",
                SampleItem.SourceTypes.PictureFromFile => "UpscaleVideo_SampleSource_PictureFromFile",
                SampleItem.SourceTypes.VideoFromFile => "UpscaleVideo_SampleSource_VideoFromFile",
                SampleItem.SourceTypes.PictureFromFilePath => null,
                _ => throw new InvalidOperationException($"'{value}' is not a valid source type") //should be unreachable 
            };

            return resourceName == null ? null : GUIUtils.GetStringResource(resourceName);
        }
    }
    
    /// <summary>
    /// Expects four inputs: item count, a ratio, available width and available height. Tile height
    /// is tile width divided by values[1], so that value acts as a width-to-height ratio.
    /// </summary>
    public class GetUpscaledItemsColumnsConverter : OneWayMultiConverter
    {
        public override object? Convert(object?[] values, Type targetType, object? parameter, CultureInfo culture)
        {
            // Any missing, unconvertible or non-positive input falls back to two columns.
            if (values.Length < 4
             || TryGetValueDefault(values[0], out int itemCount) == false || itemCount <= 0
             || TryGetValueDefault(values[1], out double maxWidth) == false || maxWidth <= 0
             || TryGetValueDefault(values[2], out double itemsWidth) == false || itemsWidth <= 0
             || TryGetValueDefault(values[3], out double maxHeight) == false || maxHeight <= 0)
                return 2;


            if (itemCount == 1)
                return 1;

            //Looking for the optimal number of columns for the items.
            //For the optimal number: find the arrangement when the most items are wholly visible without scrolling.
            //Optimal may lead to vertical scrolling which is not preferred.
            //In case of mixed heights: Use the height of the biggest ones as heights of all others for calculation simplification  
            //Also ignore the spacing in between the items as both width and height are unaffected because spacing vertical is only reducing the items height; included in selection factor
            var columns = new List<ColumnInfo>();

            // Worked example with 4 items, ratio 1.5, width 900 and height 400. One column gives
            // 900x600 tiles in one row. Two columns give 450x300 tiles, one row, 2 visible, fill
            // 1. Three columns give 300x200 tiles, two rows, 4 visible, fill 0.67. Four columns
            // give 225x150 tiles, two rows, 4 visible, fill 0.5.
            for (var columnCount = 1; columnCount <= itemCount; columnCount++)
            {
                var tileWidth = itemsWidth / columnCount;
                var tileHeight = tileWidth / maxWidth;

                //Number of rows that fit, counting a row that is at least 80% visible
                var height = Math.Max(1, Math.Floor(maxHeight / tileHeight + 0.2));

                // The number of slots in the visible grid: rows times columns.
                var itemSpaceTotal = height * columnCount;

                // Visible tiles cannot exceed the number of items, which lowers fill for grids
                // larger than needed.
                var visibleTiles = Math.Min(height * columnCount, itemCount);

                // Fill is the fraction of visible slots that actually hold an item.
                var fill = visibleTiles / itemSpaceTotal;

                columns.Add(new ColumnInfo(columnCount, tileWidth, tileHeight, visibleTiles, fill));
            }

            columns.RemoveAll(c => c.TileWidth * c.TileHeight < 150 * 150); //Remove images that are too small
            columns.RemoveAll(c => c.TileHeight > maxHeight); //Show at least one row fully, do not allow cutting off the first row

            // The score weights visible items three times as heavily as fill. In the example, the
            // one-column case is removed because 600 exceeds 400. Two columns score 2.5, three
            // score 3.67 and four score 3.5, so three columns win. On equal scores the stable sort
            // keeps the smaller column count. If every candidate was removed, the fallback that
            // follows computes a column count from the available width instead.
            if (columns.Count > 0)
                return columns.OrderByDescending(c => c.Fill + 3 * c.VisibleTiles / itemCount)
                              .First()
                              .NrOfColumns;

            //If everything else failed: fill whole width
            return (int) Math.Ceiling(itemsWidth / maxHeight / maxWidth);
        }

        /// <summary>
        /// An immutable record of one candidate column count and the metrics used to filter and
        /// score it.
        /// </summary>
        private class ColumnInfo
        {
            public ColumnInfo(int nrOfColumns, double tileWidth, double tileHeight, double visibleTiles, double fill)
            {
                NrOfColumns = nrOfColumns;
                TileWidth = tileWidth;
                TileHeight = tileHeight;
                VisibleTiles = visibleTiles;
                Fill = fill;
            }

            public int NrOfColumns { get; }
            public double TileWidth { get; }
            public double TileHeight { get; }
            public double VisibleTiles { get; }
            public double Fill { get; }
        }
    }
    /// <summary>
    /// SampleItemChooseFromVideo entries get the chooser template and everything else gets the
    /// default. Either result is null if that property was not set in markup.
    /// </summary>
    public class SampleTemplateSelector : DataTemplateSelector
    {
        public DataTemplate? DefaultTemplate { get; set; }
        public DataTemplate? ChooseSampleTemplate { get; set; }

        public override DataTemplate? SelectTemplate(object item, DependencyObject container)
        {
            return item is SampleItemChooseFromVideo
                       ? ChooseSampleTemplate
                       : DefaultTemplate;
        }
    }

    public class SampleContainerSelector : StyleSelector
    {
        public Style? DefaultStyle { get; set; }
        public Style? ChooseSampleStyle { get; set; }

        public override Style? SelectStyle(object item, DependencyObject container)
        {
            return item is SampleItemChooseFromVideo
                       ? ChooseSampleStyle
                       : DefaultStyle;
        }
    }

    public class UpscaledItemContainerSelector : StyleSelector
    {
        public Style? DefaultItemStyle { get; set; }
        public Style? OriginalItemStyle { get; set; }

        public override Style? SelectStyle(object item, DependencyObject container)
        {
            // The empty property pattern only requires Plugin to be non-null. Items without a
            // plugin, or of other types, get OriginalItemStyle.
            return item is IPluginImprovedItem {Plugin: { }}
                       ? DefaultItemStyle
                       : OriginalItemStyle;
        }
    }

    public class GetClipRectangleConverter : Converters.OneWayMultiConverter<Size, Thickness>
    {
        public override object? Convert(object?[] values, Type targetType, object? parameter, CultureInfo culture)
        {
            // Delegates to the base class, which unpacks the values into the typed overload below.
            return base.Convert(values, targetType, parameter, culture);
        }

        protected override object? Convert(Size size, Thickness margin, object? parameter)
        {
            try
            {
                // Insets the size by the margin. For example, 100x50 with a margin of 10 on every
                // side gives a rect at (10,10) sized 80x30. A margin wider than the size gives a
                // negative width, which Rect rejects with an exception.
                return new RectangleGeometry(new Rect(
                                                      margin.Left,
                                                      margin.Top,
                                                      size.Width - margin.Left - margin.Right,
                                                      size.Height - margin.Top - margin.Bottom
                                                     )
                                            );
            }
            catch (Exception)
            {
                // An invalid rectangle yields no clip geometry instead of an exception.
                return null;
            }
        }
    }

    public class GetLoadingAnimationConverter : OneWayConverter
    {
        /// <summary>
        /// The bound value is ignored, and every call builds a new Viewbox so the animation scales
        /// to the space it is given.
        /// </summary>
        public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            var viewbox = new Viewbox
            {
                Child = new WPFAnimationLoading()
            };

            return viewbox;
        }
    }
}
