/*
 * User control that shows a site group split into left, center and right areas. Clicking an area
 * raises the bubbling SiteHintSelected routed event with that area's CaptureSessionInfo as the
 * event source, so ancestors can react to the pick. It also exposes an IsAction bool dependency
 * property for bindings.
 */
using Capture;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for SiteHintControl.xaml
    /// </summary>
    public partial class SiteHintControl : UserControl
    {
        public SiteHintControl()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty IsActionProperty =
        DependencyProperty.Register("IsAction", typeof(bool),
               typeof(SiteHintControl), new UIPropertyMetadata(null));

        public bool IsAction
        {
            get { return (bool)GetValue(IsActionProperty); }
            set { SetValue(IsActionProperty, value); }
        }

        public static readonly RoutedEvent SiteHintSelectedEvent = EventManager.RegisterRoutedEvent(
                                                        "SiteHintSelected", RoutingStrategy.Bubble,
                                                        typeof(RoutedEventHandler), typeof(SiteHintControl));

        // Provide CLR accessors for the event 
        public event RoutedEventHandler SiteHintSelected
        {
            add { AddHandler(SiteHintSelectedEvent, value); }
            remove { RemoveHandler(SiteHintSelectedEvent, value); }
        }

        // This method raises the SiteHintSelected event 
        public void Raise_SiteHintSelected(CaptureSessionInfo sessionInfo)
        {
            // The chosen session, not this control, is passed as the event args' source.
            RoutedEventArgs newEventArgs = new RoutedEventArgs(SiteHintControl.SiteHintSelectedEvent, sessionInfo);
            RaiseEvent(newEventArgs);
        }

        private void siteHintGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The click is marked handled before any check, so it stops routing even when no event
            // is raised.
            e.Handled = true;

            // The sender must be a Grid; a DataContext that is not a CaptureSessionInfoGroup gives
            // null and nothing is raised.
            CaptureSessionInfoGroup site = ((Grid)sender).DataContext as CaptureSessionInfoGroup;
            if (site != null && site.CenterSite != null)
            {
                Raise_SiteHintSelected(site.CenterSite);
            }
        }

        private void siteHintLeftGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;

            // Same pattern as the center area, but uses the group's LeftSite.
            CaptureSessionInfoGroup site = ((Grid)sender).DataContext as CaptureSessionInfoGroup;
            if (site != null && site.LeftSite != null)
            {
                Raise_SiteHintSelected(site.LeftSite);
            }
        }

        private void siteHintRightGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;

            // Same pattern again, using the group's RightSite.
            CaptureSessionInfoGroup site = ((Grid)sender).DataContext as CaptureSessionInfoGroup;
            if (site != null && site.RightSite != null)
            {
                Raise_SiteHintSelected(site.RightSite);
            }
        }
    }
}
