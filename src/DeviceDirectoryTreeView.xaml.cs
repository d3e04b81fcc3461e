/*
 * Shows a device picker and a multi-select directory tree, and exposes their data as bindable
 * properties for the markup. Devices and RootDirectories supply the items. Device holds the chosen
 * device, and SelectedDirectories holds the chosen folders. HeaderContentAlignment places the
 * header content. When the tree loads, it gets the playlist and drag-and-drop setup from the file
 * browser.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using CytaRo.MediaManager;
using MediaManager.ViewModel;
using BelsaTra.RSControls;

namespace CytaRo;

/// <summary>
/// Interaction logic for DeviceDirectoryTreeView.xaml
/// </summary>
public partial class DeviceDirectoryTreeView : UserControl
{
    public static readonly DependencyProperty DevicesProperty = DependencyProperty.Register(nameof(Devices), typeof(IEnumerable), typeof(DeviceDirectoryTreeView));

    /// <summary>
    /// Device binds two-way by default, so a binding to it writes the picked device back to its
    /// source without setting Mode in the binding.
    /// </summary>
    public static readonly DependencyProperty DeviceProperty = DependencyProperty.Register(nameof(Device), typeof(DeviceVm), typeof(DeviceDirectoryTreeView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public static readonly DependencyProperty RootDirectoriesProperty = DependencyProperty.Register(nameof(RootDirectories), typeof(IEnumerable), typeof(DeviceDirectoryTreeView));

    /// <summary>
    /// The property is typed as a plain IEnumerable, and this class neither reads nor writes it.
    /// </summary>
    public static readonly DependencyProperty SelectedDirectoriesProperty = DependencyProperty.Register(nameof(SelectedDirectories), typeof(IEnumerable), typeof(DeviceDirectoryTreeView));
    /// <summary>
    /// HeaderContentAlignment defaults to Stretch when nothing sets it.
    /// </summary>
    public static readonly DependencyProperty HeaderContentAlignmentProperty = DependencyProperty.Register(nameof(HeaderContentAlignment), typeof(HorizontalAlignment), typeof(DeviceDirectoryTreeView), new PropertyMetadata(HorizontalAlignment.Stretch));

    public DeviceDirectoryTreeView()
    {
        InitializeComponent();
    }

    public IEnumerable Devices
    {
        get => (IEnumerable)GetValue(DevicesProperty);
        set => SetValue(DevicesProperty, value);
    }

    public DeviceVm Device
    {
        get => (DeviceVm)GetValue(DeviceProperty);
        set => SetValue(DeviceProperty, value);
    }

    public IEnumerable RootDirectories
    {
        get => (IEnumerable)GetValue(RootDirectoriesProperty);
        set => SetValue(RootDirectoriesProperty, value);
    }

    public IEnumerable SelectedDirectories
    {
        get => (IEnumerable)GetValue(SelectedDirectoriesProperty);
        set => SetValue(SelectedDirectoriesProperty, value);
    }

    public HorizontalAlignment HeaderContentAlignment
    {
        get => (HorizontalAlignment)GetValue(HeaderContentAlignmentProperty);
        set => SetValue(HeaderContentAlignmentProperty, value);
    }

    void TreeView_Loaded(object sender, RoutedEventArgs e)
    {
        // A sender that is not a WPFTreeViewMultiSelect is passed on as null, and the string names
        // the playlist used for this tree.
        FileBrowserUserControl.InitializePlaylistAndDragDropForTreeView(sender as WPFTreeViewMultiSelect, "PlaylistForDirectoryTreeView");
    }

}
