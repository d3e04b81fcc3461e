/*
 * Templated control that shows a station's state icon together with a favourite star. It forwards
 * the bound stream item's StationUID to the FavStarControl found in its template. The stream item
 * may be set before or after the template is applied. For that reason both OnApplyTemplate and the
 * StreamItem change callback call OnStreamItemChanged.
 */
using TormeraComponents;
using TormeraComponents.AutoRipContext;
using CytaRo.Favorites;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class IconStateControl : Control
    {
        #region public members

        public static readonly DependencyProperty StarSizeProperty =
        DependencyProperty.Register(nameof(StarSize), typeof(double), typeof(IconStateControl), new PropertyMetadata(20.0));

        /// <summary>
        /// The change callback pushes the new item's StationUID to the star as soon as the item is
        /// set.
        /// </summary>
        public static readonly DependencyProperty StreamItemProperty =
           DependencyProperty.Register(nameof(StreamItem), typeof(RTStreamItem), typeof(IconStateControl), new PropertyMetadata(null, (d, e) => (d as IconStateControl).OnStreamItemChanged()));

        public static readonly DependencyProperty StateIconStyleProperty =
            DependencyProperty.Register(nameof(StateIconStyle), typeof(Style), typeof(IconStateControl));

        static IconStateControl()
        {
            // Makes the control pick up the implicit style keyed by its own type, which must
            // supply the "starControl" template part.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconStateControl), new FrameworkPropertyMetadata(typeof(IconStateControl)));
        }

        public double StarSize
        {
            get { return (double)GetValue(StarSizeProperty); }
            set { SetValue(StarSizeProperty, value); }
        }

        public RTStreamItem StreamItem
        {
            get { return (RTStreamItem)GetValue(StreamItemProperty); }
            set { SetValue(StreamItemProperty, value); }
        }

        /// <summary>
        /// Does nothing until both the template part and a non-null item exist. Setting StreamItem
        /// to null leaves the star showing the previous FavUID.
        /// </summary>
        private void OnStreamItemChanged()
        {
            if (this.starControl != null && StreamItem != null)
            {
                this.starControl.FavUID = StreamItem.StationUID;
            }
        }

        public Style StateIconStyle
        {
            get { return (Style)GetValue(StateIconStyleProperty); }
            set { SetValue(StateIconStyleProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If the template has no part named "starControl" or it is of another type, the star
            // is never updated.
            if (GetTemplateChild("starControl") is FavStarControl starControl)
            {
                this.starControl = starControl;
                OnStreamItemChanged();
            }
        }
        #endregion public members

        #region private members

        /// <summary>
        /// Stays null until OnApplyTemplate finds the template part.
        /// </summary>
        private FavStarControl starControl;

        #endregion private members
    }
}
