/*
 * Shows a modal tree of a device's folders, rooted at RootPath, and lets the user pick one into
 * SelectedPath or create a subfolder under the selected node. Setting DeviceIO or RootPath
 * rebuilds the root FolderVm once both are non-null, and setting Folder replaces the TreeView
 * items with that single root, expanded. Each FolderVm starts with one null child entry; expanding
 * a node whose HasChildren is still unknown lists its subdirectories through DeviceIO and replaces
 * that entry. OK and Cancel close the window with a true or false dialog result.
 */
namespace CytaRo.MediaManager.DeviceConfig;


using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using TormeraComponents.TaskDialogs;
using TaskDialogOptions = TaskDialogInterop.TaskDialogOptions;
using TaskDialogCommonButtons = TaskDialogInterop.TaskDialogCommonButtons;
using BelsaTra.RSControls;
using BelsaTra.Utils;


using ManagedInterfaces;



/// <summary>
/// Interaction logic for BrowsefolderDialog.xaml
/// </summary>
public partial class BrowseFolderDialog : WPFDialog
{
    public BrowseFolderDialog()
    {
        this.InitializeComponent();
        GUIUtils.SetWindowOwner_MainWnd(this);
    }

    #region [public] FolderVM Folder

    /// <summary>
    /// Every change of Folder, including to null, goes through OnFolderChanged, which is where the
    /// TreeView's ItemsSource is set.
    /// </summary>
    public static readonly DependencyProperty FolderProperty = DependencyProperty.Register("Folder", typeof(FolderVm), typeof(BrowseFolderDialog), new PropertyMetadata(null, (d, e) => (d as BrowseFolderDialog).OnFolderChanged()));

    public FolderVm Folder
    {
        get { return (FolderVm)this.GetValue(FolderProperty); }
        set { this.SetValue(FolderProperty, value); }
    }

    private void OnFolderChanged()
    {
        if(this.Folder == null)
        {
            this.TreeView.ItemsSource = new List<FolderVm>();
        }
        else
        {
            // Expanding the root here triggers its first child load through the
            // FolderVm.IsExpanded setter, so the tree opens with the root's subfolders already
            // requested.
            this.Folder.IsExpanded = true;
            this.TreeView.ItemsSource = new List<FolderVm>() { this.Folder };
        }
    }

    #endregion

    #region [public] DeviceIO DeviceIO

    /// <summary>
    /// Either DeviceIO or RootPath can be set first, because UpdateFolder does nothing until both
    /// are non-null.
    /// </summary>
    public static readonly DependencyProperty DeviceIOProperty = DependencyProperty.Register("DeviceIO", typeof(DeviceIO), typeof(BrowseFolderDialog), new PropertyMetadata(null, (d, e) => (d as BrowseFolderDialog).OnDeviceIOChanged()));

    public DeviceIO DeviceIO
    {
        get { return (DeviceIO)this.GetValue(DeviceIOProperty); }
        set { this.SetValue(DeviceIOProperty, value); }
    }

    private void OnDeviceIOChanged()
    {
        this.UpdateFolder();
    }

    #endregion

    #region [public] string RootPath

    public static readonly DependencyProperty RootPathProperty = DependencyProperty.Register("RootPath", typeof(string), typeof(BrowseFolderDialog), new PropertyMetadata(null, (d, e) => (d as BrowseFolderDialog).OnRootPathChanged()));

    public string RootPath
    {
        get { return (string)this.GetValue(RootPathProperty); }
        set { this.SetValue(RootPathProperty, value); }
    }

    private void OnRootPathChanged()
    {
        this.UpdateFolder();
    }

    #endregion

    #region [public] string SelectedPath

    public static readonly DependencyProperty SelectedPathProperty = DependencyProperty.Register("SelectedPath", typeof(string), typeof(BrowseFolderDialog), new PropertyMetadata(null, (d, e) => (d as BrowseFolderDialog).OnSelectedPathChanged()));

    public string SelectedPath
    {
        get { return (string)this.GetValue(SelectedPathProperty); }
        set { this.SetValue(SelectedPathProperty, value); }
    }

    private void OnSelectedPathChanged()
    {
    }

    #endregion

    /// <summary>
    /// If GetDirectory or the FolderVm constructor throws, Folder becomes null, which empties the
    /// tree; the previous Folder is not kept.
    /// </summary>
    private void UpdateFolder()
    {
        if(this.DeviceIO != null && this.RootPath != null)
        {
            try
            {
                this.Folder = new FolderVm(this.DeviceIO.GetDirectory(this.RootPath), this.DeviceIO);
            }
            catch(Exception)
            {
                this.Folder = null;
            }
        }
    }

    /// <summary>
    /// Only a FolderVm selection updates SelectedPath; when the selection becomes null, the last
    /// chosen path stays.
    /// </summary>
    private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
        if(this.TreeView.SelectedItem is FolderVm folderVm)
        {
            this.SelectedPath = folderVm.DirectoryInfo.Path;
        }
    }

    /// <summary>
    /// Needs a selected folder. Its children are reloaded from the device first, so the proposed
    /// name and the dialog's list of taken names come from the current contents.
    /// </summary>
    private async void NewFolder_Click(object sender, RoutedEventArgs e)
    {
        if(this.TreeView.SelectedItem is FolderVm folderVm)
        {
            await folderVm.UpdateChildren();

            var existingNames = folderVm.Children.Select(c => c.DisplayName).ToArray();
            var proposedName = NameHelper.GetProposedName("New Folder", existingNames);

            var nameDialog = new NameDialog();
            nameDialog.ExistingNames = existingNames;
            nameDialog.CurrentName = proposedName;

            if(nameDialog.ShowDialog() ?? false)
            {
                // The entered name passes through FileUtils.AssureValidName before creation. On
                // success the node is added to the parent's sorted Children and published with
                // UpdateObservableList before the visual tree is searched for its TreeViewItem; if
                // none is found, the selection is left unchanged.
                if(folderVm.DirectoryInfo.TryCreateSubDirectory(FileUtils.AssureValidName(nameDialog.CurrentName), out IDirectoryInfo newDirInfo))
                {
                    var newfolderVm = new FolderVm(newDirInfo, folderVm.DeviceIO);
                    folderVm.Children.Add(newfolderVm);
                    folderVm.Children.UpdateObservableList();
                    var tvi = this.TreeView.FindVisualDescendantByType<TreeViewItem>(i => i.DataContext == newfolderVm)!;
                    if(tvi != null)
                    {
                        tvi.IsSelected = true;
                    }
                }
                else
                {
                    // show error

                    var taskDialogOptions = new TaskDialogOptions
                    {
                        Content = GUIUtils.GetStringResource("DeviceConfig_NewFolder_Error"),
                        MainIcon = TaskDialogIcon.Error,
                        CommonButtons = TaskDialogCommonButtons.OK
                    };

                    TaskDialog.Show(taskDialogOptions);
                }
            }
        }
    }

    protected override void OnOk()
    {
        this.CloseWindow(true);
    }

    protected override void OnCancel()
    {
        this.CloseWindow(false);
    }

    /// <summary>
    /// OnOk and OnCancel both route here. Close is called only when DialogResult reads back with a
    /// value.
    /// </summary>
    private void CloseWindow(bool dialogResult)
    {
        this.DialogResult = dialogResult;

        if(this.DialogResult.HasValue)
        {
            this.Close();
        }
    }

    /// <summary>
    /// Tree node for one device directory. Children are sorted by DisplayName. A refresh compares
    /// them by path with the device listing, so nodes whose directories still exist are kept along
    /// with their state.
    /// </summary>
    public class FolderVm : BindableObject
    {
        public FolderVm(IDirectoryInfo directoryInfo, DeviceIO deviceIO)
        {
            this.DirectoryInfo = directoryInfo;
            this.DeviceIO = deviceIO;
            // This null entry remains until the first UpdateChildren call, which removes null
            // children.
            this.Children.Add(new FolderVm[] { null });
        }

        /// <summary>
        /// string.CompareTo compares by the current culture, so the order of names follows culture
        /// rules rather than ordinal order.
        /// </summary>
        public SortedCollectionTs<FolderVm> Children { get; } = new SortedCollectionTs<FolderVm>()
        {
            Comparer = Comparer<FolderVm>.Create((x, y) => x.DisplayName.CompareTo(y.DisplayName))
        };

        public IDirectoryInfo DirectoryInfo { get; }

        public DeviceIO DeviceIO { get; }

        public string DisplayName
        {
            get
            {
                // Backslashes are trimmed from both ends so that the last segment is taken, e.g.
                // "\Music\Rock\" gives "Rock". For a root path such as "\" the result is empty and
                // the device name is shown instead.
                var name = Path.GetFileName(this.DirectoryInfo.Path.Trim('\\'));
                return string.IsNullOrEmpty(name) ? this.DeviceIO.Device.Name : name;
            }
        }

        public string DisplayPath
        {
            get
            {
                // For example, device "Box" with path "\Music\" gives "Box\Music".
                return Path.Combine(this.DeviceIO.Device.Name, this.DirectoryInfo.Path.Trim('\\'));
            }
        }

        /// <summary>
        /// Each UpdateChildren call cancels the previous source and then replaces it, so only the
        /// most recent listing has a live token.
        /// </summary>
        private CancellationTokenSource? cancellationTokenSource;

        private bool isExpanded;
        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                // Children load only when IsExpanded actually changes to true and HasChildren has
                // not been determined yet. Collapsing does nothing, and so does re-expanding after
                // a completed load.
                if(this.SetAndNotify(ref this.isExpanded, value) && value && !this.hasChildren.HasValue)
                {
                    this.StartUpdateChildren();
                }
            }
        }

        /// <summary>
        /// Lets the synchronous property setter start the load; the setter does not wait for it to
        /// finish.
        /// </summary>
        private async void StartUpdateChildren()
        {
            await this.UpdateChildren();
        }

        private bool? hasChildren;
        public bool? HasChildren
        {
            get
            {
                return this.hasChildren;
            }

            set
            {
                this.SetAndNotify(ref this.hasChildren, value);
            }
        }

        private bool isBusy;
        public bool IsBusy
        {
            get { return this.isBusy; }
            set { this.SetAndNotify(ref this.isBusy, value); }
        }

        /// <summary>
        /// Cancels any listing still running, clears the device's directory cache, and lists this
        /// path's subdirectories. Null entries and children whose path is no longer listed are
        /// removed, and a new node is added for each listed path not yet present. HasChildren is
        /// then set from the resulting count.
        /// </summary>
        public async Task UpdateChildren()
        {
            this.cancellationTokenSource?.Cancel();
            this.cancellationTokenSource = new CancellationTokenSource();

            await this.DeviceIO.ClearDirectoriesCache();

            var childDirs = await this.DeviceIO.GetDirectoriesAsync(this.DirectoryInfo.Path, this.cancellationTokenSource.Token);

            // get all directories that no longer exist and cleanup
            var noLongerExistingCHildren = this.Children.Where(c => c == null || !childDirs.Any(d => d.Path == c.DirectoryInfo.Path)).ToList();
            foreach(var noLongerExistingChild in noLongerExistingCHildren)
            {
                this.Children.Remove(noLongerExistingChild);
            }

            // get all directories that didn't previously exist
            var newDirs = childDirs.Where(d => !this.Children.Any(c => c.DirectoryInfo!.Path == d.Path)).ToArray();

            this.Children.AddRange(newDirs.Select(d => new FolderVm(d, this.DeviceIO)));

            this.Children.UpdateObservableList();

            // Zero children give false and any other count gives true, so after the first refresh
            // HasChildren always has a value.
            if(this.Children.Count == 0)
            {
                this.HasChildren = false;
            }
            else if(this.Children.Count > 0)
            {
                this.HasChildren = true;
            }
        }

    }
}
