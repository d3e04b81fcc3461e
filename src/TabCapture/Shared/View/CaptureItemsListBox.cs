/*
 * List boxes for captured items, plus two small user controls. The base list box only exposes a
 * merged-collection property. The audio variant adds an in-place edit feature and its own item
 * containers, and the video variant adds drag-to-reorder. In the video list, AllowRearrange
 * changes and container generation trigger RefreshRearrangeBehavior, which hooks mouse-move on the
 * item containers. A drag started there carries the item, the list box and its container, and the
 * drop handler turns the mouse position into a target index for MergedCollection.DragAndDropItem.
 */
using TormeraCapture.Shared.Common;
using CytaRo.TabCapture.Shared.Common;
using BelsaTra.RSControls;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfEventArgs = System.Windows.RoutedEventArgs;

namespace CytaRo.TabCapture.Shared.View
{
    public class CaptureItemsListBox : WPFListBox
    {
        /// <summary>
        /// These are data-object format keys: a drag sets all three, and a drop is handled only
        /// when the list-box and list-box-item formats are both present.
        /// </summary>
        public const string CaptureItemDataFormat = "CaptureItemData";
        public const string CaptureListBoxFormat = "CaptureListBox";
        public const string CaptureListBoxItemFormat = "CaptureListBoxItem";

        public CaptureVideoMergedCollection MergedCollection
        {
            get => (CaptureVideoMergedCollection)GetValue(MergedCollectionProperty);
            set => SetValue(MergedCollectionProperty, value);
        }

        public CaptureItemsListBox()
        {

        }

        /// <summary>
        /// This is registered as an attached property but read through GetValue on the list box
        /// itself. It defaults to null, so MergedCollection must be set before the video list
        /// refreshes or reorders.
        /// </summary>
        public static readonly DependencyProperty MergedCollectionProperty = DependencyProperty.RegisterAttached("MergedCollection", typeof(CaptureVideoMergedCollection), typeof(CaptureItemsListBox), new PropertyMetadata(null));
    }

    public class CaptureAudioItemsListBox : CaptureItemsListBox, InplaceEditManager.IListBoxWithEditableItems
    {
        private InplaceEditManager.ListBoxEditItemFeature listBoxEditItemFeature;

        public CaptureAudioItemsListBox() : base()
        {
            // The feature is created once per list box and handed out by GetListBoxEditItemFeature
            // for the in-place edit interface.
            listBoxEditItemFeature = new InplaceEditManager.ListBoxEditItemFeature(this);
        }

        public ListBox GetListBox()
        {
            return this;
        }

        public InplaceEditManager.ListBoxEditItemFeature GetListBoxEditItemFeature()
        {
            return listBoxEditItemFeature;
        }

        /// <summary>
        /// Each generated item container is a CaptureAudioListBoxItem instead of a plain
        /// ListBoxItem.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new CaptureAudioListBoxItem();
        }

    }

    public class CaptureVideoItemsListBox : CaptureItemsListBox
    {
        public CaptureVideoItemsListBox() : base()
        {
            // Containers are created and discarded as items change, so handlers are re-applied
            // whenever the generator's items or status change.
            this.ItemContainerGenerator.ItemsChanged += (_, _) => RefreshRearrangeBehavior();
            this.ItemContainerGenerator.StatusChanged += (_, _) => RefreshRearrangeBehavior();

            // This handles the tunnelling PreviewDrop, which reaches the list box before its
            // items.
            this.PreviewDrop += OnItemDrop;
        }

        public bool AllowRearrange
        {
            get => (bool)GetValue(AllowRearrangeProperty);
            set => SetValue(AllowRearrangeProperty, value);
        }

        /// <summary>
        /// Only drags carrying both format keys, as OnItemMouseMove sets them, are reordered;
        /// marking the event handled ends further drop handling for it.
        /// </summary>
        private void OnItemDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(CaptureListBoxFormat) && e.Data.GetDataPresent(CaptureListBoxItemFormat))
            {
                object data = e.Data.GetData(CaptureListBoxFormat);
                CaptureVideoItemsListBox listBox = (CaptureVideoItemsListBox)data;
                ListBoxItem item = (ListBoxItem)e.Data.GetData(CaptureListBoxItemFormat);

                //This will prevent the called from being fired again
                e.Handled = true;

                this.RearrangeItems(item);
            }
        }

        private void Unsubscribe(ListBoxItem item)
        {
            item.PreviewMouseMove -= new MouseEventHandler(OnItemMouseMove);
        }

        private void Subscribe(ListBoxItem item)
        {
            item.PreviewMouseMove += new MouseEventHandler(OnItemMouseMove);
        }

        private void OnItemMouseMove(object sender, MouseEventArgs e)
        {
            var listboxItem = (ListBoxItem)sender;
            // A drag starts only for a selected video item while the left button is down, and
            // DoDragDrop blocks until the drop ends.
            if (ItemDragAndDropPass(listboxItem) && listboxItem.IsSelected && Mouse.LeftButton == MouseButtonState.Pressed)
            {
                // The payload is the item content under the item format, plus this list box and
                // the container, so the drop can find the dragged item.
                DataObject data = new DataObject(CaptureItemDataFormat, listboxItem.Content);
                data.SetData(CaptureListBoxFormat, this);
                data.SetData(CaptureListBoxItemFormat, listboxItem);

                DragDrop.DoDragDrop(listboxItem,
                                    data,
                                    DragDropEffects.Move);
            }
        }

        /// <summary>
        /// This passes only items whose data context is a captured item of type Video.
        /// </summary>
        private bool ItemDragAndDropPass(ListBoxItem item)
        {
            if (item.DataContext is Capture.CapturedItem capturedItem && capturedItem.ItemType == Capture.CapturedItemType.Video)
            {
                return true;
            }

            return false;
        }


        private void RearrangeItems(ListBoxItem sourceItem)
        {
            var container = sourceItem;
            // If the container came from another list box, this lookup gives no CapturedItem and
            // nothing is reordered.
            object item = ItemContainerGenerator.ItemFromContainer(container);

            Point mousePos = this.PointFromScreen(GetAbsoluteMousePosition());

            // The target row is (Y − 40) divided by the row height, truncated toward zero, using
            // the dragged container's height for every row. For example, Y 130 with height 30
            // gives 3, Y 15 gives 0 and Y 5 gives −1.
            int mouseIndex = (int)((mousePos.Y - 40) / container.ActualHeight);

            // The index is negative only when Y is at most 40 minus the row height, and such drops
            // are ignored.
            if (mouseIndex < 0)
            {
                return;
            }

            // MergedCollection decides whether the move happens; only on success is the selection
            // moved to the target row and the handlers refreshed for the rearranged containers.
            if (item is Capture.CapturedItem ci && ci.ItemType == Capture.CapturedItemType.Video && MergedCollection.DragAndDropItem(item as Capture.CapturedItem, mouseIndex))
            {
                // SetCurrentValue changes the selection without replacing a binding on
                // SelectedIndex.
                this.SetCurrentValue(System.Windows.Controls.Primitives.Selector.SelectedIndexProperty, mouseIndex);
                this.RefreshRearrangeBehavior();
            }
        }

        private static Point GetAbsoluteMousePosition()
        {
            // WinForms reports the cursor in screen pixels, and PointFromScreen then converts it
            // to this list box's coordinates.
            System.Drawing.Point absoluteMousePos = System.Windows.Forms.Control.MousePosition;
            return new Point(absoluteMousePos.X, absoluteMousePos.Y);
        }

        /// <summary>
        /// The default is false, so no drag handlers are attached until it is set; each change
        /// re-applies the handlers.
        /// </summary>
        public static readonly DependencyProperty AllowRearrangeProperty = DependencyProperty.RegisterAttached("AllowRearrange", typeof(bool), typeof(CaptureVideoItemsListBox), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnAllowRearrangePropertyChanged)));

        private static void OnAllowRearrangePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CaptureVideoItemsListBox)d).RefreshRearrangeBehavior();
        }

        private void RefreshRearrangeBehavior()
        {
            // This is skipped until all containers exist; the generator's StatusChanged event
            // triggers another pass once they do.
            if (this.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                // The loop walks MergedCollection's count rather than Items, and skips indexes
                // that have no generated container.
                for (int i = 0; i < this.MergedCollection.Count; i++)
                {
                    if (this.ItemContainerGenerator.ContainerFromIndex(i) as ListBoxItem is ListBoxItem container)
                    {
                        // Removing before adding keeps at most one handler per container, because
                        // this runs on many events and would otherwise stack duplicate handlers.
                        Unsubscribe(container);
                        if (AllowRearrange)
                        {
                            Subscribe(container);
                        }
                    }
                }
            }
        }
    }

    public partial class CaptureItemsStatusControl : UserControl
    {
        public static readonly DependencyProperty ShowEditItemsTagsTippProperty = DependencyProperty.Register("ShowEditItemsTagsTipp", typeof(bool), typeof(CaptureItemsStatusControl), new UIPropertyMetadata(false));

        public bool ShowEditItemsTagsTipp
        {
            get { return (bool)GetValue(ShowEditItemsTagsTippProperty); }
            set { SetValue(ShowEditItemsTagsTippProperty, value); }
        }

        public CaptureItemsStatusControl()
        {
            InitializeComponent();
        }
    }


    public partial class ForwardNavigationButton : UserControl
    {
        public static readonly DependencyProperty IconProperty =
                DependencyProperty.Register("Icon", typeof(object), typeof(ForwardNavigationButton));

        public object Icon
        {
            get { return GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public static readonly DependencyProperty TitleProperty =
                DependencyProperty.Register("Title", typeof(string), typeof(ForwardNavigationButton));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly DependencyProperty DescriptionProperty =
                DependencyProperty.Register("Description", typeof(string), typeof(ForwardNavigationButton));

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// The event bubbles, so handlers on parent elements receive NavigationStarted from this
        /// button.
        /// </summary>
        public static readonly RoutedEvent NavigationStartedEvent = EventManager.RegisterRoutedEvent("NavigationStarted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ForwardNavigationButton));

        public event RoutedEventHandler NavigationStarted
        {
            add { AddHandler(NavigationStartedEvent, value); }
            remove { RemoveHandler(NavigationStartedEvent, value); }
        }

        public void Raise_NavigationStarted()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ForwardNavigationButton.NavigationStartedEvent);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// The default style is looked up once, when the class's static fields initialize, and is
        /// null if the resource is not a Style.
        /// </summary>
        public static readonly DependencyProperty ButtonStyleProperty =
                DependencyProperty.Register("ButtonStyle", typeof(Style), typeof(ForwardNavigationButton),
                                            new UIPropertyMetadata(BelsaTra.Utils.GUIUtils.GetResource_NO_THROW("Style_ForwardNavigationLargeWithRoundedCornersButton_Action_Menu", null) as Style));

        public Style ButtonStyle
        {
            get { return (Style)GetValue(ButtonStyleProperty); }
            set { SetValue(ButtonStyleProperty, value); }
        }

        public ForwardNavigationButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The click does nothing but raise NavigationStarted.
        /// </summary>
        void button_Click(object sender, WpfEventArgs e)
        {
            Raise_NavigationStarted();
        }
    }
}
