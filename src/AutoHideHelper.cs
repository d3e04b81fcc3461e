using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Animation;
using BelsaTra.Utils;

namespace CytaRo
{
    public class AutoHideHelper
    {
        private class MonitorsMouseOverBehavior : Behavior<FrameworkElement>
        {
            static PropertyDescriptor isMouseOverDescriptor = DependencyPropertyDescriptor.FromProperty(FrameworkElement.IsMouseOverProperty, typeof(FrameworkElement));

            protected override void OnAttached()
            {
                base.OnAttached();
                // Starts every monitored element at false so inheriting children begin
                // hidden-state until the first check runs.
                SetIsMouseOverParentArea(AssociatedObject, false);
                AssociatedObject.IsVisibleChanged += AssociatedObject_IsVisibleChanged;
                // Runs once on attach because an element that is already visible raises no
                // IsVisibleChanged.
                OnIsVisibleChanged();
            }

            protected override void OnDetaching()
            {
                base.OnDetaching();
                AssociatedObject.ClearValue(IsMouseOverParentAreaProperty);
                AssociatedObject.IsVisibleChanged -= AssociatedObject_IsVisibleChanged;
                // The descriptor holds a strong reference to the element; removing the handler
                // lets the element be collected.
                isMouseOverDescriptor.RemoveValueChanged(AssociatedObject, OnMouseOverChanged);

            }
            private void AssociatedObject_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                OnIsVisibleChanged();
            }

            private void OnIsVisibleChanged()
            {
                // Removing first keeps the handler from being added twice when visibility toggles
                // repeatedly.
                isMouseOverDescriptor.RemoveValueChanged(AssociatedObject, OnMouseOverChanged);
                if (AssociatedObject.IsVisible)
                {
                    isMouseOverDescriptor.AddValueChanged(AssociatedObject, OnMouseOverChanged);
                    // Syncs the flag right away instead of waiting for the next mouse move.
                    OnMouseOverChanged(AssociatedObject, EventArgs.Empty);
                }
            }

            /// <summary>
            /// The handler is static so the same delegate can be removed from any element.
            /// </summary>
            private static async void OnMouseOverChanged(object sender, EventArgs e)
            {
                try
                {
                    if (sender is FrameworkElement fe)
                    {
                        // The 100 ms wait lets the pointer settle, so moving across a gap between
                        // children does not flicker the area state.
                        await Task.Delay(100);
                        // IsMouseOver can be false while the pointer is still inside, so a second
                        // hit check is made.
                        bool isReallyOver = fe.IsMouseOver || GUIUtils.IsMouseReallyOver(fe);
                        SetIsMouseOverParentArea(fe, isReallyOver);
                    }
                }
                catch (Exception)
                {
                    //if Sender is closed too fast
                }
            }
        }

        public static readonly DependencyProperty IsMouseOverMonitoredProperty = DependencyProperty.RegisterAttached("IsMouseOverMonitored", typeof(bool), typeof(AutoHideHelper),
                                                    new PropertyMetadata(false, OnIsMouseOverMonitoredChanged));
        public static bool GetIsMouseOverMonitored(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsMouseOverMonitoredProperty);
        }
        public static void SetIsMouseOverMonitored(DependencyObject obj, bool value)
        {
            obj.SetValue(IsMouseOverMonitoredProperty, value);
        }

        private static void OnIsMouseOverMonitoredChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behaviorCollection = Interaction.GetBehaviors(d);

            // The bool check guards against a cleared value arriving as a non-bool.
            if ((e.NewValue is bool) && (bool)e.NewValue)
            {
                behaviorCollection.Add(new MonitorsMouseOverBehavior());
            }
            else
            {
                // Only the first matching behavior is removed; the change callback keeps there
                // from being more than one.
                var behavior = behaviorCollection.OfType<MonitorsMouseOverBehavior>().FirstOrDefault();
                if (behavior != null)
                {
                    behaviorCollection.Remove(behavior);
                }
            }
        }

        private class ShowsOnParentMouseOverBehavior : Behavior<FrameworkElement>
        {
            /// <summary>
            /// Watches the inherited flag on the child itself, so it sees the value set on the
            /// nearest monitored ancestor.
            /// </summary>
            static PropertyDescriptor isMouseOverDescriptor = DependencyPropertyDescriptor.FromProperty(IsMouseOverParentAreaProperty, typeof(FrameworkElement));

            /// <summary>
            /// Shared frozen-style animations; HoldEnd keeps opacity at the final value after the
            /// 250 ms fade.
            /// </summary>
            static DoubleAnimation fadeInAnimation = new DoubleAnimation
            {
                From = 0,
                To = 1,
                Duration = TimeSpan.FromMilliseconds(250),
                FillBehavior = FillBehavior.HoldEnd
            };

            static DoubleAnimation fadeOutAnimation = new DoubleAnimation
            {
                From = 1,
                To = 0,
                Duration = TimeSpan.FromMilliseconds(250),
                FillBehavior = FillBehavior.HoldEnd
            };

            protected override void OnAttached()
            {
                base.OnAttached();
                AssociatedObject.IsVisibleChanged += AssociatedObject_IsVisibleChanged;
                OnIsVisibleChanged();
            }

            protected override void OnDetaching()
            {
                base.OnDetaching();
                AssociatedObject.IsVisibleChanged -= AssociatedObject_IsVisibleChanged;
                isMouseOverDescriptor.RemoveValueChanged(AssociatedObject, OnMouseOverChanged);
            }
            private void AssociatedObject_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                OnIsVisibleChanged();
            }

            private void OnIsVisibleChanged()
            {
                isMouseOverDescriptor.RemoveValueChanged(AssociatedObject, OnMouseOverChanged);
                if (AssociatedObject.IsVisible)
                {
                    isMouseOverDescriptor.AddValueChanged(AssociatedObject, OnMouseOverChanged);
                    OnMouseOverChanged(AssociatedObject, EventArgs.Empty);
                }
            }
            private static void OnMouseOverChanged(object sender, EventArgs e)
            {
                if (sender is not FrameworkElement fe)
                {
                    return;
                }

                if (GetIsMouseOverParentArea(fe))
                {
                    // From = 0 restarts the fade from fully transparent each time the flag turns
                    // true.
                    fe.BeginAnimation(FrameworkElement.OpacityProperty, fadeInAnimation);
                }
                else
                {

                    // Skips fading elements that are not visible, which would otherwise animate
                    // unseen.
                    if (fe.Visibility == Visibility.Visible)
                    {
                        fe.BeginAnimation(FrameworkElement.OpacityProperty, fadeOutAnimation);
                    }
                }
            }
        }

        /// <summary>
        /// Inherits lets one monitored container drive every descendant that shows on mouse over.
        /// </summary>
        public static readonly DependencyProperty IsMouseOverParentAreaProperty = DependencyProperty.RegisterAttached("IsMouseOverParentArea", typeof(bool), typeof(AutoHideHelper),
                                                      new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static bool GetIsMouseOverParentArea(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsMouseOverParentAreaProperty);
        }
        public static void SetIsMouseOverParentArea(DependencyObject obj, bool value)
        {
            obj.SetValue(IsMouseOverParentAreaProperty, value);
        }

        /// <summary>
        /// No default is given, so it is false; setting true adds one behavior, and setting true
        /// again on an unset value is not repeated since the value does not change.
        /// </summary>
        public static readonly DependencyProperty ShowsOnParentMouseOverProperty = DependencyProperty.RegisterAttached("ShowsOnParentMouseOver", typeof(bool), typeof(AutoHideHelper),
                                                        new PropertyMetadata( OnShowsOnParentMouseOver));


        public static bool GetShowsOnParentMouseOver(DependencyObject obj)
        {
            return (bool)obj.GetValue(ShowsOnParentMouseOverProperty);
        }
        public static void SetShowsOnParentMouseOver(DependencyObject obj, bool value)
        {
            obj.SetValue(ShowsOnParentMouseOverProperty, value);
        }

        private static void OnShowsOnParentMouseOver(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behaviorCollection = Interaction.GetBehaviors(d);

            if ((bool)e.NewValue)
            {
                behaviorCollection.Add(new ShowsOnParentMouseOverBehavior());
            }
            else
            {
                var behavior = behaviorCollection.OfType<ShowsOnParentMouseOverBehavior>().FirstOrDefault();
                if (behavior != null)
                {
                    behaviorCollection.Remove(behavior);
                }
            }
        }
    }

}
