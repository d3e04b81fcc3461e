/*
 * Runs the command menu for captured video items. Each click handler reads the CapturedItem
 * objects from the clicked entry's related items and passes them to the capture data model to
 * save, stop, delete, retag or report. When the VideoQuality entry becomes visible, quality
 * formats are fetched on the thread pool and inserted as entries before it. A shared revision
 * counter throws away results from an older request. Save, stop and quality download each start a
 * PropertyWatcher on the affected items.
 */
using TormeraComponents;
using CytaRo.Common.Cmf;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using Capture;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for CommandMenuVideoMiniWindow.xaml
    /// </summary>
    public partial class CommandMenuVideoMiniWindow : CommandMenu
    {
        private ICaptureDataModel captureDataModel;

        public ICaptureDataModel CaptureDataModel
        {
            get { return captureDataModel; }
            set
            {
                captureDataModel = value;
                OnPropertyChanged(nameof(CaptureDataModel));
            }
        }

        public CommonPlayListImpl PlayList { get; internal set; }

        /// <summary>
        /// AddQualityItems sets this to the last quality whose IsSelected is true. It is cleared to
        /// null each time the visibility handler starts a rebuild, and the private setter keeps it
        /// read-only outside this class.
        /// </summary>
        public DownloadQualitySelectionViewModel.QualityItem DefaultQualityItem
        {
            get { return (DownloadQualitySelectionViewModel.QualityItem)GetValue(DefaultQualityItemProperty); }
            private set { SetValue(DefaultQualityItemProperty, value); }
        }
        public static readonly DependencyProperty DefaultQualityItemProperty =
            DependencyProperty.Register("DefaultQualityItem", typeof(DownloadQualitySelectionViewModel.QualityItem), typeof(CommandMenuVideoMiniWindow));

        public bool IsHideItemVisible
        {
            get { return HideItem.IsItemVisible; }
            set { HideItem.IsItemVisible = value; }
        }

        public CommandMenuVideoMiniWindow()
        {
            InitializeComponent();
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Drops any quality entries still in Items, so only the VideoQuality entry remains
            // until a fresh list is fetched.
            RemoveQualityItems();
        }

        protected override bool PassItemContainer(FrameworkElement container)
        {
            // A container passes only if the base check passes and, when it holds a
            // CommandMenuVideoMiniWindow as a visual child, that child is not visible. A container
            // without such a child passes on the base check alone.
            return base.PassItemContainer(container) &&
                (GUIUtils.FindVisualChild<CommandMenuVideoMiniWindow>(container) is UIElement containerItem ? !containerItem.IsVisible : true);
        }

        private void Record_Loaded(object sender, RoutedEventArgs e)
        {
            // Outside a SaveVideosSessionWindow, including when no window is found, the entry
            // defaults to visible; inside one it follows IsPickVideoSession.
            bool isRecordScreenSession = (Window.GetWindow(this) as SaveVideosSessionWindow)?.IsPickVideoSession ?? true;
            (sender as CommandMenuItem).SetCurrentValue(CommandMenuItem.IsItemVisibleProperty, isRecordScreenSession);
            (sender as CommandMenuItem).ClearValue(UIElement.VisibilityProperty);
        }

        private void Record_Click(object sender, RoutedEventArgs e)
        {
            // Materialized once so the same list goes to SaveItems and to the watcher.
            List<CapturedItem> items = GetItems(sender).ToList();
            CaptureDataModel.SaveItems(items);

            // IsDownloading will be true at first, later false
            new PropertyWatcher<CapturedItem>(this, items, null).Start("IsDownloading", i => i.TormeraItem);
        }

        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            var items = GetItems(sender).ToList();

            // A single item goes through StopOrFinalizeItem with the owner window's handle, which
            // needs the model to implement ICapturedItemSaver. Zero or several items go through
            // StopItems.
            if (items.Count == 1)
            {
                var ownerHandle = new WindowInteropHelper(Window.GetWindow(this)).Handle;
                ((ICapturedItemSaver)CaptureDataModel).StopOrFinalizeItem(items[0], ownerHandle);
            }
            else
            {
                CaptureDataModel.StopItems(items);
            }

            // IsDownloading will be true at first, later false
            new PropertyWatcher<CapturedItem>(this, items, null).Start("IsDownloading", i => i.TormeraItem);
        }

        private void Hide_Click(object sender, RoutedEventArgs e)
        {
            OnDeleteItems(GetItems(sender), false);
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            AskDeleteSelectedItems(GetItems(sender), true);
        }

        private void DeleteSilent_Click(object sender, RoutedEventArgs e)
        {
            OnDeleteItems(GetItems(sender), true);
        }

        protected virtual bool OnDeleteItems(IEnumerable<CapturedItem> items, bool deleteFromMop)
        {
            // The first argument is always true here; overrides can change how the items are
            // removed.
            return CaptureDataModel.DeleteItems(true, items.ToList(), deleteFromMop);
        }

        /// <summary>
        /// Returns false only when the user confirmed, removal failed and deleteFromMop was set. A
        /// declined dialog, or a failure with deleteFromMop false, both return true.
        /// </summary>
        public bool AskDeleteSelectedItems(IEnumerable<CapturedItem> items, bool deleteFromMop)
        {
            List<CapturedItem> itemList = items.ToList();
            if (CaptureDataModel.AskDeleteFilesDlg(itemList.Count))
            {
                if (!OnDeleteItems(items, deleteFromMop) && deleteFromMop)
                {
                    string message = GUIUtils.GetStringResource("CaptureAudio_SomeItemsCouldNotBeRemoved");
                    MessageBox.Show(Application.Current.MainWindow, message, Application.Current.MainWindow.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return false;
                }
            }
            return true;
        }

        private void Rename_Click(object sender, RoutedEventArgs e)
        {
            var item = GetItem(sender);

            var dialog = new RenameItemDlg
            {
                Text = item.CoreItem.Name,
                Owner = Window.GetWindow(this)
            };
            // A dialog closed without a true result, whether cancelled or null, leaves the item
            // unchanged.
            if (!(dialog.ShowDialog() ?? false)) return;

            var text = dialog.Text;
            var coreItem = item.CoreItem;
            // Only the title is replaced; artist, album and track number are copied from the
            // current tags.
            var tags = new SolneTor.TagsInformation
            {
                Artist = coreItem.Tags.Artist,
                Title = text,
                Album = coreItem.Tags.Album,
                TrackNumber = coreItem.Tags.TrackNumber,
            };

            var cidataFields = new Dictionary<string, string>();
            // The incident fields carry tag_title only when the title actually changed, using an
            // ordinal comparison. Renaming to the same text therefore sends an empty dictionary.
            if (!string.Equals(tags.Title, coreItem.Tags.Title))
                cidataFields.Add("tag_title", tags.Title);

            if (!CaptureDataModel.SetItemTags(item, tags))
            {
                string errorCaption = GUIUtils.GetResource("IDS_CAPTURE_AN_ErrorWritingTags_Title", null) as string;
                string errorMessage = string.Format(GUIUtils.GetResource("IDS_CAPTURE_AN_ErrorWritingTags", null) as string, Application.Current.MainWindow.Title);
                MessageBox.Show(errorMessage, errorCaption, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // Reached whether or not SetItemTags succeeded, so the incident is sent and
            // HasUserDescription is set even after the error box.
            UserDataEvents.SaveVideo_Incident(UserDataEvents.SaveVideoIncidentType.RenameItem, coreItem.MetaWebId, coreItem.SessionId, cidataFields);
            item.CoreItem.HasUserDescription = true;
        }

        private async void VideoQuality_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to visible starts a fetch; hiding the entry does nothing.
            if ((bool)e.NewValue)
            {
                // menuItem.IsVisible should only be accessed within the GUI-thread. When displaying the tooltip the first time
                // task QualityFormatListHelper.GetQualityList is often finished quickly so that GetQualityItemList will execute on
                // a task thread (so that SynchronizationContext.Current is null). So execute this initially within the GUI-thread
                DefaultQualityItem = null;

                var item = GetItem(sender);
                var helperViewModel = new CaptureDownloadQualitySelectionViewModel(CaptureDataModel.VideoDataModel, EncodingProfilesDataModel.Instance.ConversionSettings, item.CoreItem.DownloadUrl, item, true);

                var list = await QualityFormatListHelper.GetQualityList(helperViewModel);
                if (list == null)
                    // the task was overtaken by another task
                    return;
                // Quality entries are inserted before VideoQuality, which is then collapsed so
                // only the concrete qualities show.
                AddQualityItems(list, helperViewModel);

                VideoQuality.SetCurrentValue(UIElement.VisibilityProperty, Visibility.Collapsed);
            }
        }

        private class QualityFormatListHelper
        {
            /// <summary>
            /// Static, so it is shared across all menus, and a newer request from any menu makes an
            /// older one return null.
            /// </summary>
            private static int revision;
            public static async Task<List<DownloadQualitySelectionViewModel.QualityItem>> GetQualityList(CaptureDownloadQualitySelectionViewModel vm)
            {
                // Each call stamps itself with the value before incrementing. Example: A takes 0
                // and revision becomes 1; B takes 1 and revision becomes 2. When A finishes, 0 is
                // not 1, so A returns null; B finds 1 equals 1 and builds the list.
                int lastRevision = revision++;
                var list = await Task.Run(() => vm.GetQualityFormats());
                if (lastRevision == revision - 1)
                    return vm.GetQualityItemList(list);
                return null;
            }
        }

        private void ErrorResoltuion_Click(object sender, RoutedEventArgs e)
        {
            var item = GetItem(sender); // item should already be selected
            var sessionId = item.CoreItem.SessionId;
            var metaWebId = item.CoreItem.MetaWebId;

            // Yields SaveVideoMiniWindowList.SelectedItem inside a SaveVideosSessionWindow and
            // NormalViewList.SelectedItem elsewhere; this is recorded as the incident's Source.
            string itemListName = (Window.GetWindow(this) is SaveVideosSessionWindow ? "SaveVideoMiniWindow" : "NormalView") + "List.SelectedItem";

            var fields = new Dictionary<string, string>
            {
                {"Source", itemListName },
            };
            UserDataEvents.SaveVideo_Incident(UserDataEvents.SaveVideoIncidentType.ResolveSuggestion, metaWebId, sessionId, fields);

            var dataModel = ProblemHelpingDialogDataModel.Create(item, CaptureDataModel.VideoDataModel);
            new ProblemHelpingDialog(dataModel).ShowDialog();
        }

        /// <summary>
        /// A menu entry for one concrete quality. It copies RelatedItems, Group and Style from the
        /// VideoQuality entry, so it acts on the same captured items and looks like its neighbours.
        /// </summary>
        private class QualityCommandMenuItem : CommandMenuItem
        {
            private CaptureDownloadQualitySelectionViewModel helperViewModel;
            private DownloadQualitySelectionViewModel.QualityItem qualityItem;

            public QualityCommandMenuItem(CaptureDownloadQualitySelectionViewModel helperViewModel, CommandMenuItem commandMenuItem, DownloadQualitySelectionViewModel.QualityItem qualityItem)
            {
                this.helperViewModel = helperViewModel;
                this.qualityItem = qualityItem;

                if (qualityItem.AsAudio)
                    Icon = GUIUtils.GetResource("ic_pathGeometry_download_audio", null);
                else
                    Icon = GUIUtils.GetResource("ic_pathGeometry_download_video", null);
                Header = qualityItem;

                CommandType = qualityItem.IsSelected ? CommandTypes.Highlighted : CommandTypes.Normal;
                RelatedItems = commandMenuItem.RelatedItems;
                Group = commandMenuItem.Group;
                Style = commandMenuItem.Style;
            }

            protected override void OnClick()
            {
                // Base click handling runs before the download starts; the watcher then tracks
                // ActivityState on the same related items.
                base.OnClick();
                helperViewModel.DownloadItem(qualityItem);
                // IsActivityInfoVisible will be true at first, later false
                new PropertyWatcher<CapturedItem>(CommandMenu, RelatedItems.OfType<CapturedItem>().ToList(), null).Start("ActivityState", i => i.TormeraItem);
            }
        }

        private void AddQualityItems(List<DownloadQualitySelectionViewModel.QualityItem> qualityList, CaptureDownloadQualitySelectionViewModel helperViewModel)
        {
            // Clearing first keeps a second visibility change from stacking a duplicate set of
            // entries.
            RemoveQualityItems();
            var index = Items.IndexOf(VideoQuality);
            foreach (var qualityItem in qualityList)
            {
                // The post-increment keeps list order. With VideoQuality at index 4 and three
                // qualities, they land at 4, 5 and 6, and VideoQuality moves to 7.
                Items.Insert(index++, new QualityCommandMenuItem(helperViewModel, VideoQuality, qualityItem));
                if (qualityItem.IsSelected)
                    DefaultQualityItem = qualityItem;
            }
        }

        private void RemoveQualityItems()
        {
            // Copied to a list first because removing from Items while enumerating it would throw.
            var oldQualityItems = Items.OfType<QualityCommandMenuItem>().ToList();
            foreach (var qualityItem in oldQualityItems)
                Items.Remove(qualityItem);
        }

        private static CapturedItem GetItem(object sender)
        {
            // Null when the sender is not a CommandMenuItem or its first related item is not a
            // CapturedItem.
            return (sender as CommandMenuItem)?.FirstRelatedItem as CapturedItem;
        }

        private static IEnumerable<CapturedItem> GetItems(object sender)
        {
            // The filtered sequence is lazy, so it is evaluated again each time it is enumerated.
            return (sender as CommandMenuItem).RelatedItems.OfType<CapturedItem>();
        }
    }
}
