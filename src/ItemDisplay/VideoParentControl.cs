/*
 * Hosts one shared VideoPlayerUserControl and moves it into a visible VideoParentControl with the
 * highest Priority. The player is created lazily by getVideoPlayer and kept in a static field, as
 * are the linked SFE player controls, so every instance shares them. On each visibility change an
 * instance updates a static set of visible hosts, reparents the player, and refreshes HasContent
 * on the old and new host. Clicking a host while video mode is off marks the click handled and
 * switches video mode instead.
 */
using TormeraComponents;
using SolneTor;
using GlobalPlayer;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace CytaRo.ItemDisplay
{
    public class VideoParentControl : Grid
    {
        private static SFEPlayerControls? linkedSFEPlayerControls;

        public VideoParentControl()
        {
            // A transparent background, unlike a null one, makes the empty grid area hit-testable,
            // so clicks reach OnPreviewMouseLeftButtonDown.
            this.Background = Brushes.Transparent;
            this.IsVisibleChanged += VideoParentControl_IsVisibleChanged;

            // HasContent is true only when the player's Visibility is Visible, this host contains
            // the player, and a video is playing. The binding to the host itself has no path, so
            // it never updates on its own; the visibility handler refreshes it with UpdateTarget
            // after a move.
            MultiBinding hasContentBinding = new MultiBinding
            {
                Converter = new HasContentConverter()
            };
            // Also creates the shared player the first time any host is constructed.
            hasContentBinding.Bindings.Add(new System.Windows.Data.Binding("Visibility") { Source = getVideoPlayer() });
            hasContentBinding.Bindings.Add(new Binding { Source = this });
            hasContentBinding.Bindings.Add(new Binding("IsPlayingVideo") { Source = GlobalPlayerControlsDataModel.Instance });
            this.SetBinding(HasContentProperty, hasContentBinding);
        }

        /// <summary>
        /// An instance property backed by a static field. Setting it on any host changes it for all
        /// hosts and forwards the value to the shared player when one exists.
        /// </summary>
        public SFEPlayerControls? LinkedSFEPlayerControls
        {
            get => linkedSFEPlayerControls;
            set
            {
                linkedSFEPlayerControls = value;
                if (videoPlayer != null)
                {
                    videoPlayer.LinkedSFEPlayerControls = value;
                }
            }
        }

        public static VideoPlayerUserControl getVideoPlayer()
        {
            if (videoPlayer == null)
            {
                videoPlayer = new VideoPlayerUserControl();
            }
            return videoPlayer;
        }

        /// <summary>
        /// Higher wins when several hosts are visible. Changing it does not move the player by
        /// itself; only the next visibility change does.
        /// </summary>
        public int Priority { get; set; }

        public static readonly DependencyProperty HasContentProperty = DependencyProperty.Register("HasContent", typeof(bool), typeof(VideoParentControl));

        public bool HasContent
        {
            get { return (bool)GetValue(HasContentProperty); }
            set { SetValue(HasContentProperty, value); }
        }

        public static readonly DependencyProperty ClickCommandProperty = DependencyProperty.Register("ClickCommand", typeof(ICommand), typeof(VideoParentControl));

        public ICommand ClickCommand
        {
            get { return (ICommand)GetValue(ClickCommandProperty); }
            set { SetValue(ClickCommandProperty, value); }
        }

        /// <summary>
        /// Shared by all instances. A host is added only when it becomes visible and removed only
        /// when it becomes hidden.
        /// </summary>
        private static readonly HashSet<VideoParentControl> visibleInstances = new HashSet<VideoParentControl>();

        /// <summary>
        /// Moves the single video player instance into the visible parent with the highest priority
        /// </summary>
        private void VideoParentControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsVisible)
            {
                visibleInstances.Add(this);
            }
            else
            {
                visibleInstances.Remove(this);
            }
            // Example: with visible hosts of priority 1 and 5, the player goes to the 5 host, and
            // when that one hides it moves to the 1 host. With none visible, parentToShow is null
            // and the player is only detached.
            VideoParentControl? parentToShow = visibleInstances.OrderByDescending(p => p.Priority).FirstOrDefault();
            VideoParentControl? currentParent = getVideoPlayer().Parent as VideoParentControl;
            if (currentParent == parentToShow)
            {
                return;
            }
            // Removal must come first, since a WPF panel throws when adding an element that still
            // has a parent.
            currentParent?.Children.Remove(getVideoPlayer());
            parentToShow?.Children.Add(getVideoPlayer());
            if (currentParent != null)
            {
                // Without this, the old host's HasContent would keep its value, because the
                // pathless self-binding cannot notice the child change.
                BindingOperations.GetMultiBindingExpression(currentParent, HasContentProperty)?.UpdateTarget();
            }
            if (parentToShow != null)
            {
                BindingOperations.GetMultiBindingExpression(parentToShow, HasContentProperty)?.UpdateTarget();
            }
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            // Only while video mode is off: the click is marked handled, so elements below do not
            // receive it as unhandled, and video mode is toggled. In video mode the click passes
            // through unchanged.
            if (!GlobalItemDisplayDataModel.Instance.IsVideoMode)
            {
                e.Handled = true;
                GlobalItemDisplayDataModel.Instance.ToggleVideoModeCommand.Execute(null);
            }
        }

        private static VideoPlayerUserControl? videoPlayer = null;

        /// <summary>
        /// Expects values in the order player Visibility, the host itself, IsPlayingVideo. The
        /// third value is never read from the array; the model is queried directly, so that binding
        /// only triggers re-evaluation.
        /// </summary>
        private class HasContentConverter : IMultiValueConverter
        {
            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Fewer than two values, a first value that is not a Visibility (such as
                // DependencyProperty.UnsetValue before the source resolves), or a second value
                // that is not a host all give false.
                if (values.Length >= 2)
                {
                    object mainObject = values[0];
                    if (mainObject is Visibility)
                    {
                        Visibility visibility = (Visibility)mainObject;
                        if (values[1] is VideoParentControl videoParentControl)
                        {
                            return visibility == Visibility.Visible && videoParentControl.Children.Contains(VideoParentControl.getVideoPlayer()) && GlobalPlayerControlsDataModel.Instance.IsPlayingVideo;
                        }
                    }
                }
                return false;
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotImplementedException();
            }
        }
    }
}
