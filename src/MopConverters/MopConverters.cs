/*
 * Two WPF multi-value converters for the browser layout. The first splits a parent width among the
 * genre, artist, album, file list and details views using flags on a MOP.MoUIStateViewModel; on
 * the Online tab it packs image views into whole 128-pixel columns plus a 25-pixel margin. The
 * second picks the image to show for an album cover from a path and two fallback images. Neither
 * converts back.
 */
using System;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Windows.Data;

using BelsaTra.Utils;

namespace CytaRo.MopConverters
{
    public class MoUpperViewWidthConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects values[0] as the parent width and values[1] as the UI state, and anything
            // shorter or of another type yields 0. The parameter must be a MOP.MoView, because the
            // cast below unboxes it.
            if ((values.Length < 2) || !(values[1] is MOP.MoUIStateViewModel))
            {
                return 0;
            }

            var parentWidth = GenUtils.ObjectToDouble(values[0]);
            var uiState = values[1] as MOP.MoUIStateViewModel;
            var viewType = (MOP.MoView)parameter;

            return getUpperViewWidth(viewType, parentWidth, uiState);
        }

        /// <summary>
        /// Counts the shown views as image or text views and gives each an equal share. That share
        /// stands unless the tab is Online and the view is genres, artists or albums.
        /// </summary>
        protected double getUpperViewWidth(MOP.MoView viewType, double parentWidth, MOP.MoUIStateViewModel uiState)
        {
            var minImageViewsCount = 0;
            var minTextViewsCount = 0;

            switch (uiState.MoTab)
            {
                case MOP.MoTab.Online:
                case MOP.MoTab.ArtistBrowser:

                    if (uiState.ShowGenresView)
                    {
                        if (uiState.ShowGenreImages)
                            minImageViewsCount++;
                        else
                            minTextViewsCount++;
                    }

                    if (uiState.ShowArtistsView)
                    {
                        if (uiState.ShowArtistImages)
                            minImageViewsCount++;
                        else
                            minTextViewsCount++;
                    }

                    if (uiState.ShowAlbumsView)
                    {
                        if (uiState.ShowAlbumImages)
                            minImageViewsCount++;
                        else
                            minTextViewsCount++;
                    }

                    break;

                // The file list tab always counts two text views, so the divisor is 2 there.
                case MOP.MoTab.FilesList:
                    minTextViewsCount = 2;
                    break;
            }

            var totalViewsCount = minTextViewsCount + minImageViewsCount;

            // With no shown views there is nothing to divide by, so 0 is returned first.
            if (totalViewsCount == 0)
                return 0;

            double averageWidth = parentWidth / totalViewsCount;

            double genreWidth = uiState.ShowGenresView ? averageWidth : 0;
            double artistWidth = uiState.ShowArtistsView ? averageWidth : 0;
            double albumWidth = uiState.ShowAlbumsView ? averageWidth : 0;

            // This is the width reserved for each text view on the Online tab. Example:
            // parentWidth 1000, genres as text and artists and albums as images gives total 3,
            // average 333.33 and border 210 + 333.33/3/3 = 247.04.
            double tooLowWidthBorder = 210.0 + averageWidth / 3 / totalViewsCount;

            switch (viewType)
            {
                case MOP.MoView.Genres:
                case MOP.MoView.Artists:
                case MOP.MoView.Albums:

                    if (uiState.MoTab == MOP.MoTab.Online)
                    {
                        double freeWidth;
                        double imageWidth = 0;

                        if (minImageViewsCount > 0)
                        {
                            // Continuing the example, the free width is 1000 - 247.04 = 752.96,
                            // and (752.96 - 50) / 128 truncates to 5 columns.
                            freeWidth = parentWidth - tooLowWidthBorder * minTextViewsCount;
                            imageWidth = (int)((freeWidth - 25.0 * minImageViewsCount) / (128.0));

                            // At least one column is kept, even when the text views take all the
                            // width.
                            imageWidth = Math.Max(imageWidth, 1);

                            // Snaps the image area to whole columns (5 * 128 + 50 = 690) and gives
                            // the rest, 310, to the text views. From here tooLowWidthBorder holds
                            // the total text width, not a per-view width.
                            freeWidth = imageWidth * 128.0 + 25.0 * minImageViewsCount;
                            tooLowWidthBorder = parentWidth - freeWidth;
                        }
                        else
                        {
                            // With no image views, the text views share the whole parent width.
                            tooLowWidthBorder = parentWidth;
                        }

                        if (minImageViewsCount > 0)
                        {
                            // Splits the columns among the image views, and leftover columns go
                            // one each to artists, then genres, then albums. In the example 5
                            // columns give 2 each with 1 left, so artists get 3 * 128 + 25 = 409
                            // and albums 2 * 128 + 25 = 281.
                            var imageWidthItem = (int)imageWidth / minImageViewsCount;
                            var imageWidthRemainder = (int)imageWidth - imageWidthItem * minImageViewsCount;
                            var imagePadding = 0.0d;

                            // When every shown view is an image view, the width left after
                            // snapping to columns is spread evenly as padding.
                            if (minTextViewsCount == 0)
                            {
                                imagePadding = tooLowWidthBorder / minImageViewsCount;
                            }

                            if (uiState.ShowArtistsView && uiState.ShowArtistImages)
                            {
                                var width = imageWidthItem;

                                if (imageWidthRemainder > 0)
                                {
                                    width++;
                                    imageWidthRemainder--;
                                }

                                artistWidth = (width * 128.0) 
                                    + 25.0 + imagePadding;
                            }

                            if (uiState.ShowGenresView && uiState.ShowGenreImages)
                            {
                                var width = imageWidthItem;

                                if (imageWidthRemainder > 0)
                                {
                                    width++;
                                    imageWidthRemainder--;
                                }

                                genreWidth = (width * 128.0) 
                                    + 25.0 + imagePadding;
                            }

                            if (uiState.ShowAlbumsView && uiState.ShowAlbumImages)
                            {
                                var width = imageWidthItem;

                                if (imageWidthRemainder > 0)
                                {
                                    width++;
                                    imageWidthRemainder--;
                                }

                                albumWidth = (width * 128.0) 
                                    + 25.0 + imagePadding;
                            }
                        }

                        // Text views split the remaining width equally; in the example genres get
                        // 310, and 409 + 281 + 310 = 1000.
                        if (minTextViewsCount > 0)
                        {
                            var widthEach = tooLowWidthBorder / minTextViewsCount;

                            if (uiState.ShowGenresView && !uiState.ShowGenreImages)
                                genreWidth = widthEach;

                            if (uiState.ShowArtistsView && !uiState.ShowArtistImages)
                                artistWidth = widthEach;

                            if (uiState.ShowAlbumsView && !uiState.ShowAlbumImages)
                                albumWidth = widthEach;
                        }
                    }

                    switch (viewType)
                    {
                        case MOP.MoView.Genres:
                            return genreWidth;
                        case MOP.MoView.Artists:
                            return artistWidth;
                        case MOP.MoView.Albums:
                            return albumWidth;
                    }

                    break;

                // The file list and details views split the parent 40/60 and only get width on the
                // file list tab.
                case MOP.MoView.FilesList:
                    if (uiState.MoTab != MOP.MoTab.FilesList)
                        return 0;
                    return parentWidth * 0.4;

                case MOP.MoView.Details:
                    if (uiState.MoTab != MOP.MoTab.FilesList)
                        return 0;
                    return parentWidth * 0.6;
            }

            return 0;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class MoAlbumCoverPathToBitmapImageOrEmptyMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects values[0] as a path, values[1] as the image for an empty path and values[2]
            // as the image for the path "multi". Fewer than three values return null. The work
            // runs inside an HpcHelperNET scope that is disposed on every return.
            using (var pt = new HpcHelperNET("MoAlbumCoverPathToBitmapImageOrEmptyMultiConverter.Convert"))
            {
                if (values.Length < 3)
                    return null;

                BitmapImage bitmapImage = null;

                var imagePath = (values[0] as string);

                if (!String.IsNullOrEmpty(imagePath))
                {
                    // The literal path "multi" selects the prebuilt image in values[2] instead of
                    // loading a file.
                    if (imagePath == "multi")
                    {
                        bitmapImage = values[2] as BitmapImage;
                    }
                    else
                    {
                        // Using BitmapCacheOption.OnLoad isn't efficient because we get a list of different
                        // file names, which are be cached forever even we doesn't need them anymore as soon
                        // as we leave the tab ArtistsBrowser.

                        bitmapImage = ImageUtils.GetImageFromFile(imagePath,
                            BitmapCreateOptions.IgnoreColorProfile | BitmapCreateOptions.IgnoreImageCache);
                    }
                }
                else
                {
                    // A null, empty or non-string path falls back to values[1].
                    bitmapImage = values[1] as BitmapImage;
                }

                return bitmapImage;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
