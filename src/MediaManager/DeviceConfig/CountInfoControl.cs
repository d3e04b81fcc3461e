/*
 * Draws count bubbles for a CountInfo, either one total bubble or one bubble per device, and
 * places them relative to a target element. The Dummy property is bound to the device list, the
 * copy-mode flag and the count, and its change callback calls Refresh, so a change to any of those
 * sources rebuilds the bubbles. Refresh defers its work while the panel is invisible and redoes it
 * once the panel becomes visible; it also runs on Loaded. Measure sums the bubble widths. Arrange
 * spreads the bubbles across the target's width, lets the outer ones overhang its edges, and
 * staggers them vertically when they cannot fit.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using MediaManager.DeviceConfig;
using MediaManager.ViewModel;
using CytaRo.MediaManager.Converters;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.DeviceConfig
{
    public class CountInfoControl : Panel
    {
        /// <summary>
        /// Changing CountInfo rebuilds the Dummy binding so that its Count source points at the new
        /// instance.
        /// </summary>
        public static readonly DependencyProperty CountInfoProperty = DependencyProperty.Register("CountInfo", typeof(CountInfo), typeof(CountInfoControl),
            new PropertyMetadata(null, (d, e) => (d as CountInfoControl).OnCountInfoChanged()));
        public static readonly DependencyProperty DeviceProperty = DependencyProperty.Register("Device", typeof(DeviceVm), typeof(CountInfoControl));
        public static readonly DependencyProperty TargetControlProperty = DependencyProperty.Register("TargetControl", typeof(FrameworkElement), typeof(CountInfoControl));
        public static readonly DependencyProperty MaxBoundsControlProperty = DependencyProperty.Register("MaxBoundsControl", typeof(FrameworkElement), typeof(CountInfoControl));

        /// <summary>
        /// Dummy serves only as a change signal; this class never reads its value.
        /// </summary>
        public static readonly DependencyProperty DummyProperty = DependencyProperty.Register("Dummy", typeof(object), typeof(CountInfoControl),
                                                                             new PropertyMetadata(null, (d, e) => (d as CountInfoControl).OnDummyChanged()));

        /// <summary>
        /// defaultSpace is the gap used by Measure and by the fallback arrangement. minSpace is the
        /// smallest gap Arrange accepts before it shifts the bubbles or lets them overlap.
        /// </summary>
        const double defaultSpace = 5;
        const double minSpace = 3;

        private static ControlTemplate bubbleCountTemplate;

        private static ControlTemplate BubbleCountTemplate
        {
            get
            {
                // Cached after the first successful lookup. If the resource is missing or is not a
                // ControlTemplate, the field stays null and the lookup repeats on every access.
                return bubbleCountTemplate ?? (bubbleCountTemplate = GUIUtils.GetResource("Template_BubbleCountInfo") as ControlTemplate);
            }
        }

        static CountInfoControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CountInfoControl), new FrameworkPropertyMetadata(typeof(CountInfoControl)));
            VerticalAlignmentProperty.OverrideMetadata(typeof(CountInfoControl), new FrameworkPropertyMetadata(VerticalAlignment.Center));
        }

        public CountInfoControl()
        {
            IsVisibleChanged += CountInfoControl_IsVisibleChanged;

            Loaded += (s, e) => Refresh();
        }

        /// <summary>
        /// Fetched from the application singleton on every access, not cached.
        /// </summary>
        private static DeviceConfigVm DeviceConfigVm => global::MediaManager.MoManager.Instance.DeviceManager.Vm;

        public CountInfo CountInfo
        {
            get { return (CountInfo)GetValue(CountInfoProperty); }
            set { SetValue(CountInfoProperty, value); }
        }

        private void OnCountInfoChanged()
        {
            var vm = DeviceConfigVm;
            // The converter returns a fresh object on each evaluation, so every change of a bound
            // source gives Dummy a new value and fires its callback.
            var multiBinding = new MultiBinding()
            {
                Converter = new HelperMultiConverter()
            };
            multiBinding.Bindings.Add(new Binding("VisibleDevices") { Source = vm });
            multiBinding.Bindings.Add(new Binding("IsCopyMode") { Source = vm });
            multiBinding.Bindings.Add(new Binding("Count") { Source = CountInfo });
            SetBinding(DummyProperty, multiBinding);

            // Refreshes at once for the new CountInfo; later source changes refresh through the
            // binding.
            OnDummyChanged();
        }


        public DeviceVm Device
        {
            get { return (DeviceVm)GetValue(DeviceProperty); }
            set { SetValue(DeviceProperty, value); }
        }

        /// <summary>
        /// These modes apply only when Device is unset. All takes every device, Auto takes the
        /// visible devices only in copy mode, and One takes no devices, so a single total bubble is
        /// drawn.
        /// </summary>
        public enum ShowModes { Auto, One, All }

        public ShowModes ShowMode { get; set; }

        /// <summary>
        /// When false, a zero count gets no bubble. The no-device bubble is skipped at zero
        /// regardless of this setting.
        /// </summary>
        public bool ShowZero { get; set; }

        public FrameworkElement TargetControl
        {
            get { return (FrameworkElement)GetValue(TargetControlProperty); }
            set { SetValue(TargetControlProperty, value); }
        }

        public FrameworkElement MaxBoundsControl
        {
            get { return (FrameworkElement)GetValue(MaxBoundsControlProperty); }
            set { SetValue(MaxBoundsControlProperty, value); }
        }

        public object Dummy
        {
            get { return GetValue(DummyProperty); }
            set { SetValue(DummyProperty, value); }
        }

        private void OnDummyChanged()
        {
            Refresh();
        }

        private void CountInfoControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Pairs with Refresh, which sets the flag instead of rebuilding while the panel is
            // hidden. Clearing the flag first means one pending refresh runs only once.
            if (refreshWhenVisible && this.IsVisible)
            {
                refreshWhenVisible = false;
                Refresh();
            }
        }

        bool refreshWhenVisible;

        private void Refresh()
        {
            // Without a CountInfo the existing children are left as they are.
            if (CountInfo == null) return;
            if (!this.IsVisible)
            {
                refreshWhenVisible = true;
                return;
            }

            Children.Clear();

            // An explicit Device overrides ShowMode.
            DeviceVm[] devs = new DeviceVm[0];
            if (Device != null) devs = new DeviceVm[] { Device };
            else
            {
                if (ShowMode == ShowModes.All) devs = DeviceConfigVm.AllDevices.ToArray();
                else if (ShowMode == ShowModes.Auto)
                {
                    if (DeviceConfigVm.IsCopyMode) devs = DeviceConfigVm.VisibleDevices.ToArray();
                }
            }

            // With no devices, one bubble shows the total Count. It uses the primary device as its
            // data context and the listen-mode background.
            if (devs.Length == 0)
            {
                int count = CountInfo.Count;
                if (count != 0 || ShowZero)
                {
                    Children.Add(new ContentControl()
                    {
                        Content = count,
                        Template = BubbleCountTemplate,
                        DataContext = DeviceConfigVm.PrimaryDevice,
                        Background = GetDeviceBrushConverter.BubbleBackgroundListenMode
                    });
                }
            }
            else
            {
                foreach (var dev in devs)
                {
                    // The count for each device is looked up by its model. Disabled devices get a
                    // half-transparent bubble.
                    int count = CountInfo[dev.Device];
                    if (count != 0 || ShowZero)
                    {
                        var cc = new ContentControl()
                        {
                            Content = count,
                            Template = BubbleCountTemplate,
                            DataContext = dev,
                            Foreground = GetDeviceBrushConverter.BubbleForegroundCopyMode,
                            Opacity = dev.IsEnabled ? 1 : 0.5
                        };
                        // The background is bound rather than set once, so a later change of the
                        // device's colour index recolours the bubble without a refresh.
                        cc.SetBinding(BackgroundProperty, new Binding("ColorIndex") { Source = dev, Converter = new GetDeviceBrushConverter() });
                        Children.Add(cc);
                    }
                }
            }


            int countNull = CountInfo.CountNull;
            // The bubble for items with no device appears only next to per-device bubbles, and
            // ShowZero does not apply to it.
            if (devs.Length != 0 && countNull != 0)
            {
                Children.Add(new ContentControl()
                {
                    Content = countNull,
                    Template = BubbleCountTemplate,
                    DataContext = null,
                    Background = GetDeviceBrushConverter.BubbleBackgroundListenMode,
                    Opacity = 0.5
                }
                       );
            }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // Hidden children are left out of both measuring and arranging, so they take no space.
            var internalChildren = InternalChildren.OfType<UIElement>().NotNull().Where(c => c.IsVisible).ToList();
            if (internalChildren.Count == 0) return base.MeasureOverride(constraint);

            double childrenHeight = 0;
            foreach (UIElement child in internalChildren)
            {
                child.Measure(constraint);
                childrenHeight = Math.Max(childrenHeight, child.DesiredSize.Height);
            }

            // Width is the sum of the child widths plus defaultSpace between neighbours, capped at
            // the available width. For example, three 20-wide bubbles give 60 + 2 × 5 = 70.
            return new Size(
                Math.Min(constraint.Width, internalChildren.Sum(c => c.DesiredSize.Width) + defaultSpace * (internalChildren.Count - 1)),
                        childrenHeight);
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            var internalChildren = InternalChildren.OfType<UIElement>().NotNull().Where(c => c.IsVisible).ToList();
            if (internalChildren.Count == 0)
                return base.ArrangeOverride(arrangeSize);

            // A missing target, or one not yet laid out, falls back to a plain left-to-right row.
            double targetContainerWidth = TargetControl?.ActualWidth ?? -1;

            if (targetContainerWidth <= 0)
            {
                // default arrangement
                double x0 = 0;
                foreach (UIElement child in internalChildren)
                {
                    child.Arrange(new Rect(x0, 0, child.DesiredSize.Width, child.DesiredSize.Height));
                    x0 += child.DesiredSize.Width + defaultSpace;
                }
                return arrangeSize;
            }

            // d and e are this panel's margins on either side of the target, measured in this
            // panel's coordinates.
            double d = TargetControl.TranslatePoint(new Point(), this).X;   // empty space to the left
            double e = arrangeSize.Width - targetContainerWidth - d;        // empty space to the right

            if (internalChildren.Count == 1)
            {
                var child = internalChildren[0];
                // A lone bubble is centred on the target's left edge but never starts left of this
                // panel. For example, with d = 4 and a 20-wide bubble, dx = -4, so it starts at
                // the panel edge.
                double dx = -Math.Min(d, child.DesiredSize.Width / 2);
                Point newPos = TargetControl.TranslatePoint(new Point(dx, 0), this);
                newPos.Y = 0;
                child.Arrange(new Rect(newPos, child.DesiredSize));
                return arrangeSize;
            }

            double totalWidth = internalChildren.Sum(c => c.DesiredSize.Width);
            double x = 0;
            double y = 0;
            double space;

            int counts = internalChildren.Count - 1;  // number of interspaces = (children - 1)

            // This first test checks whether the bubbles would fit across the whole panel with
            // gaps wider than minSpace.
            space = (arrangeSize.Width - totalWidth) / counts;  // default space

            if (space > minSpace)
            {
                // Each outer bubble may overhang the target by up to half its width, limited by
                // the margin on that side, and the margins shrink by what is used.
                double lateralDx = Math.Min(d, internalChildren[0].DesiredSize.Width / 2);
                double lateralDe = Math.Min(e, internalChildren.Last().DesiredSize.Width / 2);

                d -= lateralDx;
                e -= lateralDe;

                // These gaps spread the bubbles so the first starts lateralDx left of the target
                // and the last ends lateralDe right of it. Example: a 200-wide panel, a 100-wide
                // target at d = 50 and three 20-wide bubbles give overhangs of 10 and space = (100
                // - 40) / 2 = 30, so the bubbles start at -10, 40 and 90 and end at 110.
                space = (targetContainerWidth - (totalWidth - lateralDx - lateralDe)) / counts;

                if (space > minSpace)
                {
                    x = -lateralDx;
                }
                else
                {
                    // dSpace is the extra width needed to keep minSpace gaps. It is taken half
                    // from each margin when both can spare it. If the left margin is too small,
                    // all of it is used; otherwise all of the right margin is used and the rest
                    // comes from the left. Example: a 30-wide target, three 20-wide bubbles and
                    // margins of 40 after the overhangs give space -5, dSpace 16 and x = -10 - 8 =
                    // -18.
                    double dSpace = (minSpace - space) * counts;
                    space = minSpace;

                    double halfDSpace = dSpace / 2;
                    if (d > halfDSpace && e > halfDSpace)
                    {
                        x = -lateralDx - halfDSpace;
                    }
                    else if (d < halfDSpace)
                    {
                        x = -lateralDx - d;
                    }
                    else
                    {
                        x = -lateralDx - (dSpace - e);
                    }
                }
            }
            else
            {
                // Even the whole panel cannot hold gaps wider than minSpace, so the row starts at
                // the panel's left edge. Space may be negative here, which makes the bubbles
                // overlap.
                x = -d;
            }

            y = 0;

            foreach (UIElement child in internalChildren)
            {
                Point newPos = TargetControl.TranslatePoint(new Point(x, 0), this);
                newPos.Y = y;
                // With negative space, y toggles after each placement. The first bubble stays at 0
                // and every second one is raised one panel height plus one, which staggers the
                // overlapping bubbles.
                if (space < 0)
                {
                    y = (y != 0) ? 0 : -arrangeSize.Height - 1;
                }

                child.Arrange(new Rect(newPos, child.DesiredSize));
                x += child.DesiredSize.Width + space;
            }

            return arrangeSize;
        }

        class HelperMultiConverter : IMultiValueConverter
        {
            /// <summary>
            /// The inputs are ignored; returning a new object each time is what makes Dummy count
            /// as changed.
            /// </summary>
            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return new object();
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotImplementedException();
            }
        }

    }
}
