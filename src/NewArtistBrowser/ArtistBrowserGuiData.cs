/*
 * Holds view state for an artist browser: the zoom level, the canvas center and a line-width cap,
 * plus the click, double-click, right-click and drag callbacks and the pinned-state control given
 * at construction. setSize derives half extents and the center from a canvas size.
 * getLineWidth4CurrentZoom turns a similarity into a stroke width scaled by zoom-specific resource
 * factors. getImageSizeMultiplier4CurrentZoom gives an image scale per zoom level.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using BelsaTra.Utils;


namespace NewArtistBrowser
{
    public class ArtistBrowserGuiData : GuiData
    {

        public ArtistBrowserZoomLevel currentZoomLevel = ArtistBrowserZoomLevel.Middle;
        public System.Windows.Point center = new Point(0, 0);
        double maxLineWidth4CurrentCanvasSize = 0;


        public ArtistBrowserGuiData(FrameworkElement pinnedStateControl, Action<ArtistControls> actionOnClick, Action<ArtistControls> actionOnDoubleClick, Action<ArtistControls> actionOnRightClick, Action<ArtistControls> actionOnDragging)
        {
            this.ActionOnClick = actionOnClick;
            this.ActionOnDoubleClick = actionOnDoubleClick;
            this.ActionOnRightClick = actionOnRightClick;
            this.PinnedStateControl = pinnedStateControl;
            this.ActionOnDragging = actionOnDragging;
        }



        public Action<ArtistControls> ActionOnClick { get; }
        public Action<ArtistControls> ActionOnDoubleClick { get; }
        public Action<ArtistControls> ActionOnRightClick { get; }
        public Action<ArtistControls> ActionOnDragging { get; }
        public FrameworkElement PinnedStateControl { get; }

      

        public void setSize(double x, double y)
        {
            // SizeX and SizeY hold half the given dimensions, the distance from the center to each
            // edge.
            SizeX = x / 2;
            SizeY = y / 2;
            center.X = x / 2;
            center.Y = y / 2;


            double maxSize = SizeX > SizeY ? SizeX : SizeY;

            // Capped at 15; e.g. a 1200x800 canvas gives maxSize 600 and 600/30 = 20, so the
            // result is 15.
            maxLineWidth4CurrentCanvasSize = Math.Min(15, maxSize / 30);
        }

        public double getLineWidth4CurrentZoom(double similarity)
        {
            // Resources are unboxed straight to double, so each key must hold a double value.
            double minLineWidth = (double)GUIUtils.GetResource("VAB_minLineWidth");
            double maxLineWidth = (double)GUIUtils.GetResource("VAB_maxLineWidth");
          
            
                // Any unlisted zoom value takes the default branch and shares the Minimum factor.
                switch (currentZoomLevel)
                {
                    case ArtistBrowserZoomLevel.Minimum:
                    default:
                        maxLineWidth = maxLineWidth * (double)GUIUtils.GetResource("VAB_ArtistBrowserZoomLevel_Minimum");
                        break;
                    case ArtistBrowserZoomLevel.Middle:
                        maxLineWidth = maxLineWidth * (double)GUIUtils.GetResource("VAB_ArtistBrowserZoomLevel_Middle");
                        break;
                    case ArtistBrowserZoomLevel.Maximum:
                        maxLineWidth = maxLineWidth * (double)GUIUtils.GetResource("VAB_ArtistBrowserZoomLevel_Maximum");
                        break;
                }
                // Linear interpolation with no clamping: with min 1 and scaled max 5, similarity
                // 0.5 gives 3.
                return minLineWidth + (maxLineWidth - minLineWidth) * similarity;
            
        }

        public double getImageSizeMultiplier4CurrentZoom()
        {
            switch (currentZoomLevel)
            {
                case ArtistBrowserZoomLevel.Minimum:
                    return 1.1;
                case ArtistBrowserZoomLevel.Middle:
                    return 1.0;
                case ArtistBrowserZoomLevel.Maximum:
                    return 0.9;
            }
            // Unlisted zoom values get the same 1.1 as Minimum.
            return 1.1;
        }
    }
}
