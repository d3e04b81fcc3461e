/*
 * Hosts the home screen's horizontally scrolling section rows. A width change or a section-loaded
 * message leads to UpdateView, which walks the visual tree for each loaded section grid and shows
 * or hides that row's left and right scroll buttons. A loaded message also attaches a playlist and
 * an overlay command menu to that section's list. The scroll buttons move a row by one item width
 * through AnimateScroll, which animates the mediator's attached property because ScrollViewer's
 * own offset is read-only, and then rechecks button visibility. SetBusinessLogic supplies the view
 * model and the logic object that the command menus use.
 */
using TormeraComponents;
using TormeraComponents.Home;
using TormeraComponents.Home.ViewModels;
using Dialog_API;
using GalaSoft.MvvmLight.Messaging;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using TormeraComponents.Utils;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace CytaRo
{
    /// <summary>
    /// Attached-property bridge: when HorizontalOffset is set or animated on a ScrollViewer, the
    /// change callback scrolls that viewer to the new value, which gives animations a writable
    /// target for horizontal scrolling.
    /// </summary>
    public class ScrollViewerOffsetMediator
    {
        public static readonly DependencyProperty HorizontalOffsetProperty =
            DependencyProperty.RegisterAttached("HorizontalOffset", typeof(double), typeof(ScrollViewerOffsetMediator), new PropertyMetadata(0d, OnHorizontalOffsetChanged));

        public static double GetHorizontalOffset(ScrollViewer scrollViewer)
        {
            return (double)scrollViewer.GetValue(HorizontalOffsetProperty);
        }

        public static void SetHorizontalOffset(ScrollViewer scrollViewer, double value)
        {
            scrollViewer.SetValue(HorizontalOffsetProperty, value);
        }

        /// <summary>
        /// Values set on elements other than a ScrollViewer are stored but have no effect.
        /// </summary>
        private static void OnHorizontalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ScrollViewer scrollViewer)
            {
                scrollViewer.ScrollToHorizontalOffset((double)e.NewValue);
            }
        }
    }

    /// <summary>
    /// Interaction logic for HomeView.xaml
    /// </summary>
    public partial class HomeView : UserControl
    {
        #region Dependency Properties

        /// <summary>
        /// Default spacing is 5 pixels on every side.
        /// </summary>
        public static readonly DependencyProperty ItemSpacingProperty =
            DependencyProperty.Register(
                "ItemSpacing",
                typeof(Thickness),
                typeof(HomeView),
                new PropertyMetadata(new Thickness(5)));

        #endregion

        /// <summary>
        /// Null until SetBusinessLogic runs. AssignPlaylistAndCmf dereferences it for the Recents,
        /// MostPopular and Highlights sections, so it must be set before those sections report
        /// being loaded.
        /// </summary>
        private HomeBusinessLogic businessLogic = null;
        private const double ANIMATION_DURATION_MS = 250.0;
        private const double MIN_ITEM_MARGIN = 0.0; // Minimum item margin in pixels
        private const double EPS = 10.0; // To avoid layout issues with floating-point rounding

        #region CONSTRUCTOR
        public HomeView()
        {
            InitializeComponent();

            this.SizeChanged += HomeView_SizeChanged;
            // Marks every RequestBringIntoView that reaches this control as handled, including
            // ones already handled, so scroll viewers above HomeView do not scroll in response to
            // focus or selection inside it.
            AddHandler(RequestBringIntoViewEvent, new RequestBringIntoViewEventHandler((s, e) => { e.Handled = true; }), true);

            // Every section-loaded message sent through the default messenger reaches
            // OnHomeViewSectionLoaded, with this view registered as the recipient.
            Messenger.Default.Register<HomeViewSectionLoadedMessage>(this, OnHomeViewSectionLoaded);
        }
        #endregion

        public bool HasDashboard
        {
            get
            {
                return businessLogic != null && TormeraInfo.Instance.HasDashboard;
            }
        }

        public Thickness ItemSpacing
        {
            get { return (Thickness)GetValue(ItemSpacingProperty); }
            set { SetValue(ItemSpacingProperty, value); }
        }

        internal void SetBusinessLogic(HomeBusinessLogic bs)
        {
            businessLogic = bs;
            // The view model becomes the binding source for the whole view, including the section
            // rows that the visual-tree lookups below search for.
            this.DataContext = businessLogic.HomeViewModel;
        }

        private void HomeView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Height-only changes do not affect how far a row can scroll horizontally, so they are
            // ignored.
            if (!e.WidthChanged)
                return;

            // Queued at Loaded priority so that UpdateView reads ActualWidth and ScrollableWidth
            // after layout has processed the new size.
            UIDispatcher.BeginInvoke(DispatcherPriority.Loaded, UpdateView);
        }

        /// <summary>
        /// The delay and the switch to the UI thread let the newly loaded section's visuals be
        /// generated before UpdateView and AssignPlaylistAndCmf search the visual tree, and they
        /// run that work on the dispatcher thread.
        /// </summary>
        private async void OnHomeViewSectionLoaded(HomeViewSectionLoadedMessage msg)
        {
            await Task.Delay(100);
            await UIDispatcher.SwitchToUIAsync();

            UpdateView();
            AssignPlaylistAndCmf(msg.SectionType);
        }

        private void AssignPlaylistAndCmf(SectionTypes sectionType)
        {
            // Matches the ListBox both by name and by the type of its bound section, so each
            // message wires only its own section. If no such list exists yet, the method returns
            // without creating a playlist or a menu.
            var itemsControl = verticalContentList.FindVisualChildren<ListBox>().FirstOrDefault(b =>
                b.Name == "itemsControl" &&
                b.DataContext is HomeViewSection viewSection &&
                viewSection.SectionType == sectionType);

            if (itemsControl == null)
                return;

            // The names are built from the section type, for example Recents gives "HomeRecents"
            // and "MultiSelectionItemDisplayData_Summary_HomeRecents".
            var playList = new PlayListForListBoxImpl($"Home{sectionType}", $"MultiSelectionItemDisplayData_Summary_Home{sectionType}", itemsControl);
            playList.IsTormeraServerList = true;
            playList.HasAutoPlayNextFeature = false;
            playList.setLivingItemSetter(businessLogic);

            CommandMenu cmd;
            // Only Recents, MostPopular and Highlights get a radio command menu attached as the
            // list's overlay; every other section type gets none.
            switch (sectionType)
            {
                case SectionTypes.Recents:
                case SectionTypes.MostPopular:
                case SectionTypes.Highlights:
                    cmd = new CommandMenuDashboardRadio() { PlayList = playList, BusinessLogic = businessLogic._rtBusinessLogic };
                    OverlayHelper.SetOverlayCommandMenu(itemsControl, cmd);
                    break;
                default:
                    break;
            }
        }

        private void UpdateView()
        {
            // Rows are located by the template name sectionGrid; if none has been realized, there
            // is nothing to update.
            var rowItemsControllList = verticalContentList.FindVisualChildren<Grid>().Where(b => b.Name == "sectionGrid").ToList();
            if (rowItemsControllList.Count == 0)
                return;

            var itemsPanelAvailableWidth = verticalContentList.ActualWidth;
            var navBtnWidth = (double)FindResource("navBtnWidth");

            foreach (var rowItemsControl in rowItemsControllList)
            {
                var section = rowItemsControl.DataContext as HomeViewSection;

                // Sections that are still loading, and rows without a HomeViewSection context, are
                // skipped here; they are handled again on the next width change or loaded message.
                if (section == null || section.IsLoading)
                    continue;

                UpdateItemSpacings(rowItemsControl, itemsPanelAvailableWidth, navBtnWidth);
                ShowHideScrollButtons(rowItemsControl);
            }
        }

        private void UpdateItemSpacings(Grid rowItemsControl, double itemsPanelAvailableWidth, double navBtnWidth)
        {
            var itemsControl = rowItemsControl.FindVisualChildren<ItemsControl>().FirstOrDefault(b => b.Name == "itemsControl");
            if (itemsControl == null)
                return;

            var itemContainers = itemsControl.FindVisualChildren<Border>().Where(b => b.Name == "outerBorder").ToList();
            if (itemContainers.Count == 0)
                return;

            var itemContainerWidth = itemContainers[0].ActualWidth + MIN_ITEM_MARGIN;

            int maxItemsRow = (int)(itemsPanelAvailableWidth / itemContainerWidth);

            var itemsSpacing = (itemsPanelAvailableWidth - navBtnWidth * 2 - maxItemsRow * itemContainerWidth) / maxItemsRow / 2;

            var newItemSpacing = new Thickness(itemsSpacing + MIN_ITEM_MARGIN, 0, itemsSpacing + MIN_ITEM_MARGIN, 0);
        }
        private void ShowHideScrollButtons(Grid rowItemsControl)
        {
            var itemsControl = rowItemsControl.FindVisualChildren<ItemsControl>().FirstOrDefault(b => b.Name == "itemsControl");
            var sv = itemsControl?.FindVisualChildren<ScrollViewer>().FirstOrDefault();
            if (sv == null)
                return;

            // Only buttons whose Tag is this row grid are considered, so the buttons of other rows
            // are left unchanged.
            var listButtons = rowItemsControl.FindVisualChildren<WPFButton>().Where(b => Equals(b.Tag, rowItemsControl)).ToList();
            var leftBtn = listButtons.FirstOrDefault(b => b.Name == "leftButton");
            var rightBtn = listButtons.FirstOrDefault(b => b.Name == "rightButton");

            if (leftBtn != null)
                leftBtn.Visibility = sv.HorizontalOffset > EPS ? Visibility.Visible : Visibility.Collapsed;
            // Example: with ScrollableWidth 800 and offset 795 only 5 px remain, which is below
            // EPS, so the right button collapses. At offset 0 the right button shows and the left
            // button collapses.
            if (rightBtn != null)
                rightBtn.Visibility = sv.ScrollableWidth - sv.HorizontalOffset > EPS ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Steps back by one item width, including its left and right margins, clamped at 0.
        /// Example: offset 300 with a 180 px item and 5 px margins gives 300 - 190 = 110. If no
        /// outerBorder is found, the width is 0 and the offset stays the same.
        /// </summary>
        private void ScrollLeft_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn?.Tag is Grid rowItemsControl)
            {
                // This lookup only checks that a viewer exists; AnimateScroll itself resolves the
                // viewer inside the row's itemsControl.
                var sv = rowItemsControl.FindVisualChild<ScrollViewer>();
                if (sv != null)
                {
                    var firstElement = rowItemsControl.FindVisualChildren<Border>().Where(b => b.Name == "outerBorder").FirstOrDefault();
                    double itemWidth = (firstElement?.ActualWidth + firstElement?.Margin.Left + firstElement?.Margin.Right) ?? 0;
                    double newOffset = Math.Max(0, sv.HorizontalOffset - itemWidth);
                    AnimateScroll(rowItemsControl, newOffset);
                }
            }
        }

        /// <summary>
        /// Takes the same one-item step forward, clamped at ScrollableWidth so the target never
        /// lies past the end of the row.
        /// </summary>
        private void ScrollRight_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn?.Tag is Grid rowItemsControl)
            {
                var sv = rowItemsControl.FindVisualChild<ScrollViewer>();
                if (sv != null)
                {
                    var firstElement = rowItemsControl.FindVisualChildren<Border>().Where(b => b.Name == "outerBorder").FirstOrDefault();
                    double itemWidth = (firstElement?.ActualWidth + firstElement?.Margin.Left + firstElement?.Margin.Right) ?? 0;
                    double newOffset = Math.Min(sv.ScrollableWidth, sv.HorizontalOffset + itemWidth);
                    AnimateScroll(rowItemsControl, newOffset);
                }
            }
        }

        private void AnimateScroll(Grid rowItemsControl, double targetOffset)
        {
            var itemsControl = rowItemsControl.FindVisualChildren<ItemsControl>().FirstOrDefault(b => b.Name == "itemsControl");
            var scrollViewer = itemsControl?.FindVisualChildren<ScrollViewer>().FirstOrDefault();

            if (scrollViewer == null)
                return;

            // Starting From the current offset means a click during a running animation continues
            // from wherever the row is now.
            var animation = new DoubleAnimation
            {
                From = scrollViewer.HorizontalOffset,
                To = targetOffset,
                Duration = TimeSpan.FromMilliseconds(ANIMATION_DURATION_MS),
                EasingFunction = new SineEase() { EasingMode = EasingMode.EaseOut }
            };

            Timeline.SetDesiredFrameRate(animation, 60); // Request 60 FPS for smooth animation

            // The handler first detaches itself from the animation. It then snaps the viewer to
            // the rounded target, so 109.6 becomes 110, and rechecks button visibility 10 ms
            // later, once the scroll has been applied.
            EventHandler onComplete = null;
            onComplete = (_, _) =>
            {
                animation.Completed -= onComplete;
                scrollViewer.ScrollToHorizontalOffset(Math.Round(targetOffset)); // Ensure the final position is set correctly
                DelayHelper.Delay(10, () =>
                {
                    ShowHideScrollButtons(rowItemsControl);
                });
            };
            animation.Completed += onComplete;

            // Animating the attached property calls ScrollToHorizontalOffset on every frame
            // through OnHorizontalOffsetChanged.
            scrollViewer.BeginAnimation(ScrollViewerOffsetMediator.HorizontalOffsetProperty, animation);
        }

        private void OnPlayCommand(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Any hyperlink bound to a HomeViewSection opens the buy-now dialog; the section itself is
        /// not passed to the dialog.
        /// </summary>
        private void UnlockFeature_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            if ((sender as Hyperlink)?.DataContext is HomeViewSection section)
            {
                Dialog_API.DialogAPI.Instance.ShowBuyNowDialog();
            }
        }
    }
}
