/*
 * Shows a skip button while the playback time lies inside one of a list of fragments, and raises
 * Skip with that fragment's end time when the button is clicked. Each Time change looks up the
 * first matching fragment and either shows the control with the fragment's title or collapses it.
 * Becoming visible, or the mouse entering the parent, brings the button to full opacity and then
 * fades it out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;

using SolneTor;

using BelsaTra.Utils;

namespace CytaRo
{
    /// <summary>
    /// SkipIntervalControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SkipIntervalControl
    {
        public SkipIntervalControl()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty FragmentsToSkipProperty = DependencyProperty.Register(nameof(FragmentsToSkip), typeof(List<FragmentToSkip>), typeof(SkipIntervalControl));

        private static string skipFragmentFormat;

        /// <summary>
        /// Sets/Gets fragments to skip
        /// </summary>
        public List<FragmentToSkip> FragmentsToSkip
        {
            get => (List<FragmentToSkip>)GetValue(FragmentsToSkipProperty);
            set => SetValue(FragmentsToSkipProperty, value);
        }

        /// <summary>
        /// The resource string is read on first use and cached in a static field shared by all
        /// instances.
        /// </summary>
        private static string SkipFragmentFormat => skipFragmentFormat ?? (skipFragmentFormat = GUIUtils.GetStringResource("VideoPlayer_SkipFragment"));

        /// <summary>
        /// A fragment matches from its start time up to 0.05 before its end. With an end of 30.0,
        /// the button stops matching from 29.95 on. The first match in list order wins.
        /// </summary>
        private FragmentToSkip CurrentFragmentToSkip => FragmentsToSkip?.FirstOrDefault(f => f.startTime <= Time && Time < f.endTime - 0.05);

        public static readonly DependencyProperty TimeProperty = DependencyProperty.Register(
            nameof(Time),
            typeof(double),
            typeof(SkipIntervalControl),
            new PropertyMetadata((d, _) => (d as SkipIntervalControl)?.OnTimeChanged())
        );

        public double Time
        {
            get => (double)GetValue(TimeProperty);
            set => SetValue(TimeProperty, value);
        }

        private void OnTimeChanged()
        {
            var skipTitle = CurrentFragmentToSkip?.title;
            // No matching fragment, a null list, or a fragment without a title collapses the
            // control.
            if (skipTitle == null)
            {
                Visibility = Visibility.Collapsed;
                return;
            }

            SkipButton.Content = string.Format(SkipFragmentFormat, skipTitle);
            Visibility = Visibility.Visible;
        }

        public event EventHandler<double> Skip;

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Hooks the parent's MouseEnter so that hovering over the parent shows the button
            // again.
            if (Parent is UIElement parentUiElement)
                parentUiElement.MouseEnter += OnMouseEnter;
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) => ShowSkipButton();

        private void OnMouseEnter(object sender, MouseEventArgs e) => ShowSkipButton();

        private void ShowSkipButton()
        {
            if (CurrentFragmentToSkip == null)
                return;

            // Clearing the running animation first lets the local Opacity of 1 take effect. The
            // fade then holds at 1 for 3 seconds, runs 1 second down to 0, and stays at 0.
            SkipButtonParent.BeginAnimation(OpacityProperty, null);
            SkipButtonParent.Opacity = 1;

            var fadeOutAnimation = new DoubleAnimation
            {
                From = 1,
                To = 0,
                BeginTime = TimeSpan.FromSeconds(3),
                Duration = new Duration(TimeSpan.FromSeconds(1)),
                FillBehavior = FillBehavior.HoldEnd
            };
            SkipButtonParent.BeginAnimation(OpacityProperty, fadeOutAnimation);
        }

        private void SkipButton_Click(object sender, RoutedEventArgs e)
        {
            // An end time of 0 or below, including when there is no current fragment, raises
            // nothing.
            var endTime = CurrentFragmentToSkip?.endTime ?? 0;
            if (endTime > 0)
                Skip?.Invoke(this, endTime);
        }
    }
}
