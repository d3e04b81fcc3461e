// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls
{
    public partial class AlignableWrapPanel : System.Windows.Controls.WrapPanel
    {
    }

    public partial class AnimatedControl : System.Windows.Controls.ContentControl
    {
        public bool IsAnimated { get; set; }
    }

    public partial class AutoGreyableImage : System.Windows.Controls.Image
    {
    }

    /// <summary>A list column that takes the width left over by the other columns.</summary>
    public partial class AutoStretchColumn : System.Windows.Controls.GridViewColumn
    {
    }

    public partial class BufferingFakeSlider : System.Windows.Controls.Slider
    {
    }

    public partial class BusyAnimation : System.Windows.Controls.ItemsControl
    {
    }

    public partial class ColumnDefinitionExtended : System.Windows.Controls.Control
    {
    }

    public partial class DependencyPropertyConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        public static object GetInstance { get; set; }
    }

    public partial class DockPanelEx : System.Windows.Controls.DockPanel
    {
    }

    public partial class FixedWidthColumn : System.Windows.Controls.Control
    {
        public object Header { get; set; }

        public object CellTemplate { get; set; }
    }

    public partial class GridEx : System.Windows.Controls.Grid
    {
    }

    public partial class HeaderControl : System.Windows.Controls.Control
    {
    }

    public partial class HideableControl : System.Windows.Controls.ContentControl
    {
        public bool IsActive { get; set; }
    }

    public partial class HintTextBox : System.Windows.Controls.TextBox
    {

        public event System.Windows.RoutedEventHandler Enter;
        public string EmptyText { get; set; }
    }

    public partial class RSGridSplitter : System.Windows.Controls.Control
    {

        public bool AdjustHeigthForElementAbove { get; set; }

        public int MinHeightForElementAbove { get; set; }

        public void onZoomChanged(double arg1)
        {
        }

        public void AjustSplitterPositionAfterWindowResize()
        {
        }
        public double MinHeightForElementBelow { get; set; }

        public void setSplittedElements(BelsaTra.RSControls.GridEx gridMainTabs, object gridPostProcessing)
        {
        }
    }

    public partial class RowDefinitionExtended : System.Windows.Controls.RowDefinition
    {
        public static readonly System.Windows.DependencyProperty VisibleProperty = System.Windows.DependencyProperty.Register("Visible", typeof(object), typeof(RowDefinitionExtended), new System.Windows.PropertyMetadata(default(object)));

        public object Visible
        {
            get { return GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }
    }

    public partial class ScrollableHeader : System.Windows.Controls.ContentControl
    {

        public void resetToTop()
        {
        }

        public void AddFixedElement(System.Windows.FrameworkElement listHeaderBelowToolBar)
        {
        }

        public void SetHeaderBackground(System.Windows.FrameworkElement scrollableHeaderBgPlaceHolder)
        {
        }

        public void SetHeader(System.Windows.FrameworkElement headerImprovements)
        {
        }
        public void SetScrollableContent(System.Windows.FrameworkElement scrollableContent)
        {
        }

        public void addScrollableParent(System.Windows.FrameworkElement scrollableParent)
        {
        }
    }

    public partial class SearchProposalDropdownMenuItem : System.Windows.Controls.MenuItem
    {

        public bool IsValid { get; set; }

        public bool IsGenreItem { get; set; }
        public System.Windows.Style SubMenuBorderStyle { get; set; }

        public bool HasValidChildren { get; set; }

        public bool IsCircleIcon { get; set; }

        public object IconPlaceholder { get; set; }
    }

    public partial class SmoothScrollComboBox : System.Windows.Controls.ComboBox
    {
    }

    public partial class TextBlockUtils
    {
        public static readonly System.Windows.DependencyProperty HyperlinkClickedProperty = System.Windows.DependencyProperty.RegisterAttached("HyperlinkClicked", typeof(object), typeof(TextBlockUtils), new System.Windows.PropertyMetadata(default(object)));

        public static object GetHyperlinkClicked(System.Windows.DependencyObject element)
        {
            return element.GetValue(HyperlinkClickedProperty);
        }

        public static void SetHyperlinkClicked(System.Windows.DependencyObject element, object value)
        {
            element.SetValue(HyperlinkClickedProperty, value);
        }
    }

    public partial class ToggleButtonUtils
    {
        public static readonly System.Windows.DependencyProperty AttachedContextMenuProperty = System.Windows.DependencyProperty.RegisterAttached("AttachedContextMenu", typeof(System.Windows.Controls.ContextMenu), typeof(ToggleButtonUtils), new System.Windows.PropertyMetadata(default(object)));

        public static System.Windows.Controls.ContextMenu GetAttachedContextMenu(System.Windows.DependencyObject element)
        {
            return (System.Windows.Controls.ContextMenu)element.GetValue(AttachedContextMenuProperty);
        }

        public static void SetAttachedContextMenu(System.Windows.DependencyObject element, object value)
        {
            element.SetValue(AttachedContextMenuProperty, value);
        }

        public static void SetAttachedPopup(System.Windows.Controls.Button button, BelsaTra.RSControls.WPFPopup popup)
        {
            button?.SetValue(AttachedPopupProperty, popup);
        }
    }

    public partial class TormeraIconWindow : System.Windows.Window
    {
    }

    public partial class UserControlEx : System.Windows.Controls.UserControl
    {
        public void pinUnpin(bool arg1, bool isCurrentViewUnpinned)
        {
        }
    }

    public partial class WPF4StateButton : System.Windows.Controls.Button
    {
        public int State { get; set; }
    }

    public partial class WPF4StateButtonWithUnderLine : System.Windows.Controls.Control
    {
        public event System.Windows.RoutedEventHandler Click;

        public int State { get; set; }
    }

    public partial class WPFAnimationLoading : System.Windows.Controls.Control
    {
        public bool isAnimated { get; set; }
    }

    public partial class WPFButton : System.Windows.Controls.Button
    {
        public object ProposalData { get; set; }

        public static readonly System.Windows.DependencyProperty ColorOnMouseOverProperty = System.Windows.DependencyProperty.Register("ColorOnMouseOver", typeof(object), typeof(WPFButton), new System.Windows.PropertyMetadata(default(object)));

        public object ColorOnMouseOver
        {
            get { return GetValue(ColorOnMouseOverProperty); }
            set { SetValue(ColorOnMouseOverProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty ColorOnMouseDownProperty = System.Windows.DependencyProperty.Register("ColorOnMouseDown", typeof(object), typeof(WPFButton), new System.Windows.PropertyMetadata(default(object)));

        public object ColorOnMouseDown
        {
            get { return GetValue(ColorOnMouseDownProperty); }
            set { SetValue(ColorOnMouseDownProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty ColorBackgroundOnMouseOverProperty = System.Windows.DependencyProperty.Register("ColorBackgroundOnMouseOver", typeof(object), typeof(WPFButton), new System.Windows.PropertyMetadata(default(object)));

        public object ColorBackgroundOnMouseOver
        {
            get { return GetValue(ColorBackgroundOnMouseOverProperty); }
            set { SetValue(ColorBackgroundOnMouseOverProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty ColorBackgroundOnMouseDownProperty = System.Windows.DependencyProperty.Register("ColorBackgroundOnMouseDown", typeof(object), typeof(WPFButton), new System.Windows.PropertyMetadata(default(object)));

        public object ColorBackgroundOnMouseDown
        {
            get { return GetValue(ColorBackgroundOnMouseDownProperty); }
            set { SetValue(ColorBackgroundOnMouseDownProperty, value); }
        }
    }

    public partial class WPFComboBox : System.Windows.Controls.ComboBox
    {
    }

    public partial class WPFContentControl : System.Windows.Controls.ContentControl
    {
    }

    public partial class WPFDetailsView : System.Windows.Controls.ListView
    {

        public event System.EventHandler ColumnFilterChanged;

        /// <summary>True when the item passes the filters set on the columns (none are set here).</summary>
        public bool PassColumnsFilter(object i)
        {
            return true;
        }

        public System.Collections.Generic.IEnumerable<BelsaTra.RSControls.ColumnHeaderItem> ColumnHeaders { get; set; } = new System.Collections.Generic.List<BelsaTra.RSControls.ColumnHeaderItem>();

        public System.Func<object, object, object> OnGetColumnData { get; set; }

        public System.Predicate<object> DefaultFilter { get; set; }

        public System.Collections.IComparer DefaultComparer { get; set; }

        /// <summary>Re-applies the filter and the sort order to the items.</summary>
        public void Refresh()
        {
            if (System.Windows.Data.CollectionViewSource.GetDefaultView(ItemsSource) is System.Windows.Data.ListCollectionView view)
            {
                view.Filter = DefaultFilter;
                view.CustomSort = DefaultComparer;
            }
            Items.Refresh();
        }
    }

    // A window whose content sits above a row of buttons: the left button (shown while the dialog listens to
    // LeftButtonClick or has a caption for it), OK and Cancel (each shown while its content is not null).
    public partial class WPFDialog : System.Windows.Window
    {
        private readonly System.Windows.Controls.Button leftButton = new System.Windows.Controls.Button { MinWidth = 75, Visibility = System.Windows.Visibility.Collapsed };
        private readonly System.Windows.Controls.Button okButton = new System.Windows.Controls.Button { MinWidth = 75, Margin = new System.Windows.Thickness(6, 0, 0, 0), IsDefault = true, Content = "OK" };
        private readonly System.Windows.Controls.Button cancelButton = new System.Windows.Controls.Button { MinWidth = 75, Margin = new System.Windows.Thickness(6, 0, 0, 0), Content = "Cancel" };
        private readonly System.Windows.Controls.DockPanel buttonsPanel = new System.Windows.Controls.DockPanel { LastChildFill = false, Margin = new System.Windows.Thickness(8) };

        private const string DialogTemplate =
            "<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' TargetType='Window'>" +
            "<Border Background='{TemplateBinding Background}'><AdornerDecorator><DockPanel>" +
            "<ContentControl x:Name='PART_Buttons' DockPanel.Dock='Bottom' Focusable='False' IsTabStop='False' />" +
            "<ContentPresenter />" +
            "</DockPanel></AdornerDecorator></Border></ControlTemplate>";

        public WPFDialog()
        {
            leftButton.Click += (s, e) => OnLeftButtonClick();
            okButton.Click += (s, e) => OnOk();
            cancelButton.Click += (s, e) => OnCancel();
            System.Windows.Controls.DockPanel.SetDock(leftButton, System.Windows.Controls.Dock.Left);
            System.Windows.Controls.DockPanel.SetDock(cancelButton, System.Windows.Controls.Dock.Right);
            System.Windows.Controls.DockPanel.SetDock(okButton, System.Windows.Controls.Dock.Right);
            buttonsPanel.Children.Add(leftButton);
            buttonsPanel.Children.Add(cancelButton);
            buttonsPanel.Children.Add(okButton);
            Template = (System.Windows.Controls.ControlTemplate)System.Windows.Markup.XamlReader.Parse(DialogTemplate);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild("PART_Buttons") is System.Windows.Controls.ContentControl buttons)
                buttons.Content = buttonsPanel;
        }

        private System.EventHandler leftButtonClick;

        public event System.EventHandler LeftButtonClick
        {
            add { leftButtonClick += value; leftButton.Visibility = System.Windows.Visibility.Visible; }
            remove { leftButtonClick -= value; }
        }

        protected virtual void OnLeftButtonClick()
        {
            leftButtonClick?.Invoke(this, System.EventArgs.Empty);
        }

        public bool IsOkButtonEnabled { get => okButton.IsEnabled; set => okButton.IsEnabled = value; }

        public object CancelContent
        {
            get => cancelButton.Content;
            set { cancelButton.Content = value; cancelButton.Visibility = value == null ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible; }
        }

        public object OkContent
        {
            get => okButton.Content;
            set { okButton.Content = value; okButton.IsDefault = value != null; okButton.Visibility = value == null ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible; }
        }

        public void SetWindowOwner_MainWnd(BelsaTra.RSControls.WPFDialog dialog)
        {
            dialog?.SetWindowOwner_MainWnd();
        }

        /// <summary>Makes the application's main window the owner of this dialog.</summary>
        public void SetWindowOwner_MainWnd()
        {
            System.Windows.Window mainWindow = System.Windows.Application.Current?.MainWindow;
            if (mainWindow != null && mainWindow != this)
                Owner = mainWindow;
        }
        /// <summary>Closes the dialog with DialogResult false.</summary>
        protected virtual void OnCancel()
        {
            DialogResult = false;
        }

        /// <summary>Closes the dialog with DialogResult true.</summary>
        protected virtual void OnOk()
        {
            DialogResult = true;
        }

        public string LeftButtonContent
        {
            get => leftButton.Content as string;
            set { leftButton.Content = value; if (value != null) leftButton.Visibility = System.Windows.Visibility.Visible; }
        }
    }

    public partial class WPFDropDownButton : System.Windows.Controls.Button
    {
    }

    public partial class WPFDropDownToggleButton : System.Windows.Controls.Primitives.ToggleButton
    {
        public event System.Windows.RoutedEventHandler ArrowButtonClick;

        /// <summary>The button's content with its drop-down arrow part beside it.</summary>
        private static readonly System.Windows.Controls.ControlTemplate template = (System.Windows.Controls.ControlTemplate)System.Windows.Markup.XamlReader.Parse(
            "<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' TargetType='ToggleButton'>" +
            "<DockPanel Background='{TemplateBinding Background}'><Button x:Name='PART_Arrow' DockPanel.Dock='Right' Content='&#x25BE;'/>" +
            "<ContentPresenter VerticalAlignment='Center'/></DockPanel></ControlTemplate>");

        public WPFDropDownToggleButton()
        {
            Template = template;
        }

        /// <summary>A click on the arrow part raises ArrowButtonClick, not the button's Click.</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild("PART_Arrow") is System.Windows.Controls.Button arrow)
                arrow.Click += (s, e) => { e.Handled = true; ArrowButtonClick?.Invoke(this, e); };
        }
    }

    public partial class WPFGridViewColumn : System.Windows.Controls.GridViewColumn
    {
        public bool IsVisible { get; set; }

        public static readonly System.Windows.DependencyProperty IsVisibleProperty = System.Windows.DependencyProperty.Register("IsVisible", typeof(bool), typeof(WPFGridViewColumn));

        public event System.EventHandler WidthChanged;
    }

    public partial class WPFGridViewColumnHeader : System.Windows.Controls.GridViewColumnHeader
    {

        public string FilterText { get; set; }

        public BelsaTra.RSControls.SortDirections SortDirection { get; set; }

        protected virtual void OnFilterTextChanged()
        {
        }
        protected virtual void OnSortDirectionChanged()
        {
        }

        public object AttachedPopup { get; set; }
    }

    public partial class WPFHistoryNavButtonWithContextMenu : System.Windows.Controls.Button
    {
        public event System.Windows.RoutedEventHandler CustomClick;

        public void attachContextMenu(System.Windows.Controls.ContextMenu forwardHistoryContextMenu)
        {
            ContextMenu = forwardHistoryContextMenu;
        }

        protected override void OnClick()
        {
            base.OnClick();
            CustomClick?.Invoke(this, new System.Windows.RoutedEventArgs());
        }
    }

    public partial class WPFInfoLabel : System.Windows.Controls.Label
    {
    }

    public partial class WPFInfoTextBox : System.Windows.Controls.TextBox
    {
        /// <summary>The box shows its normal text box, where the user types; the two hold one text.</summary>
        public WPFInfoTextBox()
        {
            TextBoxNormal.SetBinding(TextProperty, new System.Windows.Data.Binding(nameof(Text))
                { Source = this, Mode = System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged });
            var presenter = new System.Windows.FrameworkElementFactory(typeof(System.Windows.Controls.ContentPresenter));
            presenter.SetBinding(System.Windows.Controls.ContentPresenter.ContentProperty,
                new System.Windows.Data.Binding(nameof(TextBoxNormal)) { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent });
            Template = new System.Windows.Controls.ControlTemplate(typeof(WPFInfoTextBox)) { VisualTree = presenter };
        }

        public string GrayedText { get; set; }

        public System.Windows.Controls.TextBox textBoxNormal => TextBoxNormal;

        public BelsaTra.RSControls.TextBoxGrayed TextBoxGrayed { get; set; } = new BelsaTra.RSControls.TextBoxGrayed();

        public BelsaTra.RSControls.TextBoxNormal TextBoxNormal { get; set; } = new BelsaTra.RSControls.TextBoxNormal();

        public static readonly System.Windows.DependencyProperty GrayedTextBoxStyleProperty = System.Windows.DependencyProperty.Register("GrayedTextBoxStyle", typeof(System.Windows.Style), typeof(WPFInfoTextBox));

        public static readonly System.Windows.DependencyProperty AlarmingStateNormalTextBoxStyleProperty = System.Windows.DependencyProperty.Register("AlarmingStateNormalTextBoxStyle", typeof(System.Windows.Style), typeof(WPFInfoTextBox));

        public static readonly System.Windows.DependencyProperty NormalTextBoxStyleProperty = System.Windows.DependencyProperty.Register("NormalTextBoxStyle", typeof(System.Windows.Style), typeof(WPFInfoTextBox));

        public System.Windows.Style GrayedTextBoxStyle { get; set; }

        public System.Windows.Style NormalTextBoxStyle { get; set; }

        public System.Windows.Style XButtonStyle { get; set; }

        public string NormalText { get => TextBoxNormal.Text; set => TextBoxNormal.Text = value; }
    }

    public partial class WPFListBox : System.Windows.Controls.ListBox
    {
        public bool SelectItemsOnMouseUp { get; set; }

        public void EnableDragAndDrop(bool enable)
        {
        }

        public bool IsDragAndDropInProgress()
        {
            return default;
        }

        /// <summary>The item containers currently shown in the list's viewport.</summary>
        public System.Collections.Generic.IEnumerable<System.Windows.Controls.ListBoxItem> GetVisibleItems()
        {
            return new System.Windows.Controls.ListBoxItem[0];
        }

        public int GetFirstVisibleIndex()
        {
            return firstVisibleIndex;
        }

        public int GetLastVisibleIndex()
        {
            return default;
        }

        public BelsaTra.RSControls.PanelInfo GetPanel()
        {
            return default;
        }

        public bool IsScrolledToBottom()
        {
            return default;
        }

        public bool IsScrolledToTop()
        {
            return default;
        }

        public void scrollToTop()
        {
        }

        public void scrollToBottom()
        {
        }

        public void SetIDragDropPlaylist(object dragDropPlaylist)
        {
        }

        private int firstVisibleIndex;

        public void SetFirstVisibleIndex(object newFirstIndex)
        {
            firstVisibleIndex = System.Convert.ToInt32(newFirstIndex);
        }
    }

    public partial class WPFListBoxItem : System.Windows.Controls.ListBoxItem
    {

        public WPFListBoxItem(bool arg1)
        {
        }
        public WPFListBoxItem()
        {
        }
    }

    public partial class WPFListView : System.Windows.Controls.ListView
    {
        protected virtual bool allowColumnReorder()
        {
            return default;
        }

        public void SetSortFieldsForColumns(System.Collections.Generic.List<string> sortFields)
        {
        }
    }

    public partial class WPFListViewBase : System.Windows.Controls.ListView
    {
    }

    public partial class WPFNumberTextBox : System.Windows.Controls.TextBox
    {
    }

    public partial class WPFPath : System.Windows.Controls.Control
    {
        public object Data { get; set; }
    }

    public partial class WPFPopup : System.Windows.Controls.Primitives.Popup
    {
        public object Content { get; set; }
    }

    public partial class WPFRadioButton : System.Windows.Controls.RadioButton
    {
    }

    public partial class WPFReorderableListBox : WPFListBox
    {
    }

    public partial class WPFSearchProposalControl : System.Windows.Controls.Control
    {
        public event System.Windows.RoutedEventHandler NeedProposals;

        public event System.Windows.RoutedEventHandler SelectionDone;

        public object MaxProposalCount { get; set; }

        public object SelectedItem { get; set; }

        public BelsaTra.RSControls.WPFInfoTextBox InfoTextBoxControl { get; set; }

        public string Text { get; set; }

        public bool HasItems { get; set; }

        public BelsaTra.RSControls.ListBoxInfo listBox { get; set; } = new BelsaTra.RSControls.ListBoxInfo();

        public System.Windows.Style AlarmingStateNormalTextBoxStyle { get; set; }

        public System.Windows.Style ErroredStateNormalTextBoxStyle { get; set; }

        public System.Windows.Style NormalTextBoxStyle { get; set; }

        public System.Windows.Controls.Primitives.Popup popup { get; set; } = new System.Windows.Controls.Primitives.Popup();

        public string CurrentText { get; set; }


        public System.Action<string> actionNeedProposalForDropdownButton { get; set; }

        public void setNormalTextBoxAlarmingState(bool isModified)
        {
        }

        public string GrayedText { get; set; }

        public System.Windows.Style GrayedTextBoxStyle { get; set; }
    }

    public partial class WPFSlider : System.Windows.Controls.Slider
    {
    }

    public partial class WPFStateIcon : System.Windows.Controls.Control
    {
        public int? State { get; set; }

        public object IconImageList { get; set; }
    }

    public partial class WPFTextBox : System.Windows.Controls.TextBox
    {
    }

    public partial class WPFToggleButton : System.Windows.Controls.Primitives.ToggleButton
    {
    }

    public partial class WPFToggleButtonWithContextMenu : System.Windows.Controls.Primitives.ToggleButton
    {
        public void attachContextMenu(System.Windows.Controls.ContextMenu arg1)
        {
            ContextMenu = arg1;
            if (arg1 != null)
                arg1.Closed += (s, e) => IsChecked = false;
        }

        public void setMenuDataContext(object wishesTree)
        {
            if (ContextMenu != null)
                ContextMenu.DataContext = wishesTree;
        }

        /// <summary>A click opens the attached menu below the placement target (the button itself if none is set).</summary>
        protected override void OnClick()
        {
            base.OnClick();
            if (ContextMenu == null)
                return;
            ContextMenu.PlacementTarget = menuPlacementTarget ?? this;
            ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            ContextMenu.IsOpen = true;
        }
    }

    public partial class WPFToolTip : System.Windows.Controls.ToolTip
    {
    }

    public partial class WPFTreeView : System.Windows.Controls.TreeView
    {
    }

    public partial class WPFTreeViewMultiSelect : System.Windows.Controls.ItemsControl
    {

        public event System.EventHandler SelectionChanged;
        public BelsaTra.RSControls.SelectedItemsInfo SelectedItems { get; set; } = new BelsaTra.RSControls.SelectedItemsInfo();
    }

    public partial class WPFWindow : System.Windows.Window
    {

        public object ZoomFactor { get; set; }
    }

    public partial class ZoomViewer : System.Windows.Controls.ContentControl
    {
        public static readonly System.Windows.DependencyProperty MinScaleProperty = System.Windows.DependencyProperty.Register("MinScale", typeof(object), typeof(ZoomViewer), new System.Windows.PropertyMetadata(default(object)));

        public object MinScale
        {
            get { return GetValue(MinScaleProperty); }
            set { SetValue(MinScaleProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty MaxScaleProperty = System.Windows.DependencyProperty.Register("MaxScale", typeof(object), typeof(ZoomViewer), new System.Windows.PropertyMetadata(default(object)));

        public object MaxScale
        {
            get { return GetValue(MaxScaleProperty); }
            set { SetValue(MaxScaleProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty ContainerWidthProperty = System.Windows.DependencyProperty.Register("ContainerWidth", typeof(object), typeof(ZoomViewer), new System.Windows.PropertyMetadata(default(object)));

        public object ContainerWidth
        {
            get { return GetValue(ContainerWidthProperty); }
            set { SetValue(ContainerWidthProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty ContainerHeightProperty = System.Windows.DependencyProperty.Register("ContainerHeight", typeof(object), typeof(ZoomViewer), new System.Windows.PropertyMetadata(default(object)));

        public object ContainerHeight
        {
            get { return GetValue(ContainerHeightProperty); }
            set { SetValue(ContainerHeightProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty CropRectProperty = System.Windows.DependencyProperty.Register("CropRect", typeof(object), typeof(ZoomViewer), new System.Windows.PropertyMetadata(default(object)));

        public object CropRect
        {
            get { return GetValue(CropRectProperty); }
            set { SetValue(CropRectProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty ViewerStateProperty = System.Windows.DependencyProperty.Register("ViewerState", typeof(object), typeof(ZoomViewer), new System.Windows.PropertyMetadata(default(object)));

        public object ViewerState
        {
            get { return GetValue(ViewerStateProperty); }
            set { SetValue(ViewerStateProperty, value); }
        }

        public event System.EventHandler ScrollBarWidthChanged;

        public double AspectRatio { get; set; }

        public int ScrollBarWidth { get; set; }
    }

    public partial class Children
    {

        public void Remove(System.Windows.Controls.UserControl view)
        {
        }
        public void Add(System.Windows.Controls.UserControl view)
        {
        }

        public void Clear()
        {
        }
    }

    public partial class SelectedItemsInfo : System.Collections.ArrayList
    {
    }

    public partial class TextBoxGrayed
    {
        public System.Windows.VerticalAlignment VerticalAlignment { get; set; }
    }



    public partial class TextBoxNormal : WPFTextBox
    {
    }


    public partial class ListBoxInfo
    {

        public System.Windows.Style Style { get; set; }
        public System.Windows.Style ItemContainerStyle { get; set; }
    }

    public partial class PanelInfo : System.Windows.Controls.Panel
    {

        public void BringIndexIntoViewPublic(int arg1)
        {
        }

        public double GetItemOffset(System.Windows.FrameworkElement fixedListBoxItem)
        {
            return default;
        }

        public int ActualHeight { get; set; }
        public System.Collections.Generic.IEnumerable<object> Children { get; set; }

        public void SetVerticalOffset(double arg1)
        {
            VerticalOffset = arg1;
        }

        public double VerticalOffset { get; set; }
    }




    public partial class ColumnHeaderItem
    {
        public BelsaTra.RSControls.Content Content { get; set; }

        public string Id { get; set; }
    }


    public partial class Content
    {
    }

}
