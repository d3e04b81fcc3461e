/*
 * A base WPF control for one item on the music-universe canvas, wrapping a MusicUniverseBaseItem
 * that also serves as its DataContext. Whenever the control loads or changes size, it asks its
 * data model to recompute its canvas size and position. The press, touch and double-click handlers
 * reach the parent MusicUniverseCanvas through the visual tree and drive selection and playback
 * there. They leave events unhandled so the canvas still receives them, for example to start a
 * drag. Hovering an artist lifts it to the top z-order, and leaving restores the ZIndex stored in
 * the model.
 */
using System;
using System.Windows.Controls;
using TormeraComponents;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace CytaRo.MusicUniverse
{
    public class MusicUniverseItem : ContentControl
    {
        public MusicUniverseItem(MusicUniverseBaseItem dataModel)
        {
            DataContext = dataModel;
            DataModel = dataModel;

            this.Loaded += new RoutedEventHandler(MusicUniverseItem_Loaded);
            this.SizeChanged += SizeChangedMethod;

            MoveItemIfMouseOverAndZoom = false;
        
           
        }

        void SizeChangedMethod(object sender, SizeChangedEventArgs e)
        {
            DataModel.UpdateCanvasSizeAndPosition();
        }

        void MusicUniverseItem_Loaded(object sender, RoutedEventArgs e)
        {
            DataModel.UpdateCanvasSizeAndPosition();
        }


        public MusicUniverseBaseItem DataModel
        {
            get;
            private set;
        }


        /// <summary>
        /// Overrides the default style key so the control takes its template from a theme style
        /// keyed to this type.
        /// </summary>
        static MusicUniverseItem()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MusicUniverseItem), new FrameworkPropertyMetadata(typeof(MusicUniverseItem)));
        }


        /// <summary>
        /// Stops or suppresses playback, clears every selection, then selects this item and reports
        /// it, in that order. This runs only when the direct visual parent is the canvas.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);

            MusicUniverseCanvas parent = VisualTreeHelper.GetParent(this) as MusicUniverseCanvas;
            if (parent != null)
            {
                parent.PlayFirstSongOfSelectedArtist(false);
                parent.DeselectAll();
                parent.SelectItem(this,true);                
            }

            // Left unhandled so the canvas's OnMouseLeftButtonDown still starts a drag after the
            // selection.
            e.Handled = false;
        }

        protected override void OnPreviewTouchDown(System.Windows.Input.TouchEventArgs e)
        {
            base.OnPreviewTouchDown(e);

            MusicUniverseCanvas parent = VisualTreeHelper.GetParent(this) as MusicUniverseCanvas;
            if (parent != null)
            {
                parent.PlayFirstSongOfSelectedArtist(false);
                parent.DeselectAll();
                parent.SelectItem(this,true);
            }

            e.Handled = false;
        }

        /// <summary>
        /// Only artist controls request playback with true; other item types do nothing on a double
        /// click.
        /// </summary>
        protected override void OnPreviewMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            
            MusicUniverseCanvas parent = VisualTreeHelper.GetParent(this) as MusicUniverseCanvas;
            if (parent != null)
            {
                if (this is MusicUniverse_Artist)
                {                
                    parent.PlayFirstSongOfSelectedArtist(true);
                }
            }

            e.Handled = false;
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            if ((e.Source == this || e.Source is MusicUniverseItem) && (e.Source as MusicUniverseItem).DataModel is MusicUniverseArtistItemData)
            {
                this.Cursor = Cursors.Arrow;
                //max z index
                Panel.SetZIndex(e.Source as MusicUniverseItem, Int32.MaxValue);
            }
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            // The cursor becomes Cross on every leave, while the z-index is restored only for
            // artists. The restored value is the ZIndex that UpdateDataItemsPosition stored in the
            // model.
            this.Cursor = Cursors.Cross;
            if ((e.Source == this || e.Source is MusicUniverseItem) && (e.Source as MusicUniverseItem).DataModel is MusicUniverseArtistItemData)
            {
                Panel.SetZIndex(e.Source as MusicUniverseItem, (e.Source as MusicUniverseItem).DataModel.ZIndex);
            }
        }

        /// <summary>
        /// Defaults to false in the constructor. When false, the canvas's
        /// GetPointToZoomIsMouseIsOverItem uses the hovered item's origin as the zoom anchor.
        /// </summary>
        public virtual bool MoveItemIfMouseOverAndZoom { get; set; }
    }
}
