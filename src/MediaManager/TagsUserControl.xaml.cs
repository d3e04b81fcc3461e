/*
 * Hosts the tag editing tab for a displayed item: it picks a tag form by media type, offers a list
 * to change that type, and runs the lyrics sync button. Assigning ItemDisplayData or
 * CurrentMediaType rebuilds the form through OnCurrentMediaTypeChangedSafe, and every rebuild ends
 * in UpdateLyricsImproverButton. Job messages from the Messenger are queued on the dispatcher and
 * kept only when they belong to the shown file's LyricsSyncAI job. Their progress sits in
 * LyricsSyncProgress, which hides the lyrics button while a sync runs. When a job finishes, its
 * lyrics fill an empty editor field.
 */
using TormeraBase.Progress;
using TormeraComponents;
using TormeraComponents.Utils;
using CytaRo.ItemDisplay;
using GalaSoft.MvvmLight.Messaging;
using ImproveFiles;
using ImproveFiles.LyricsSync;
using MediaManager;
using MediaManager.ItemDisplay;
using MediaManager.Model;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Interaction logic for TagsUserControl.xaml
    /// </summary>
    public partial class TagsUserControl : UserControl
    {
        public TagsUserControl()
        {
            InitializeComponent();
            // The video window's controls are linked before the message handlers are registered.
            VideoWindow.LinkedSFEPlayerControls = playerControlsMiddle;
            // Both registrations use this control as the recipient, so messages reach the handlers
            // below for as long as it stays registered.
            Messenger.Default.Register<JobExecutingDirectlyMessage>(this, OnLyricsSyncJobExecutingDirectly);
            Messenger.Default.Register<JobStatusChangedMessage>(this, OnLyricsSyncJobStatusChanged);
        }

        /// <summary>
        /// This is null whenever the DataContext is not a PropertiesEditorVm, and most members
        /// below read the shown data through it.
        /// </summary>
        public global::MediaManager.ViewModel.PropertiesEditorVm Vm => base.DataContext as global::MediaManager.ViewModel.PropertiesEditorVm;

        public ProgressCollection LyricsSyncProgress
        {
            get => (ProgressCollection)GetValue(LyricsSyncProgressProperty);
            private set => SetValue(LyricsSyncProgressPropertyKey, value);
        }

        /// <summary>
        /// The last lyrics sync job whose message was taken for the shown file.
        /// </summary>
        private ImprovementJobParent lyricsSyncJob;

        /// <summary>
        /// Only the first MediaFile among the item's files counts. The job must target that file's
        /// path, compared ignoring case so "Song.MP3" matches "song.mp3", and it must have a
        /// LyricsSyncAI child. No data, or an empty path, gives false.
        /// </summary>
        private bool IsCurrentLyricsSyncJob(ImprovementJobParent jobParent)
        {
            var currentPath = ItemDisplayData?.Files.Select(f => f.Entity as FileBase).OfType<MediaFile>().FirstOrDefault()?.Path;
            if (string.IsNullOrEmpty(currentPath) || !string.Equals(jobParent.Source.FilePath, currentPath, StringComparison.OrdinalIgnoreCase))
                return false;

            return jobParent.Children.Any(job => job.Type == JobTypes.LyricsSyncAI);
        }

        private void OnLyricsSyncJobExecutingDirectly(JobExecutingDirectlyMessage message)
        {
            // BeginInvoke runs the check and the property writes on the control's dispatcher
            // thread, whatever thread sent the message.
            Dispatcher.BeginInvoke(() =>
            {
                if (!IsCurrentLyricsSyncJob(message.JobParent))
                    return;

                lyricsSyncJob = message.JobParent;
                LyricsSyncProgress = message.JobParent.Progress;
                UpdateLyricsImproverButton();
            });
        }

        private void OnLyricsSyncJobStatusChanged(JobStatusChangedMessage message)
        {
            Dispatcher.BeginInvoke(() =>
            {
                if (!IsCurrentLyricsSyncJob(message.JobParent))
                    return;

                lyricsSyncJob = message.JobParent;
                LyricsSyncProgress = message.JobParent.Progress;
                // The job's lyrics are copied only when the editor field is blank or whitespace
                // and the file has non-blank lyrics, so text already in the editor is kept.
                if (message.JobParent.Progress.IsFinished)
                {
                    // The media file is read again here rather than taken from the message.
                    var mediaFile = ItemDisplayData?.Files.Select(f => f.Entity as FileBase).OfType<MediaFile>().FirstOrDefault();
                    var vm = Vm;
                    if (vm != null && string.IsNullOrWhiteSpace(vm.EditableData.LyricsOrDescription.Value) &&
                        !string.IsNullOrWhiteSpace(mediaFile?.Lyrics))
                    {
                        vm.EditableData.LyricsOrDescription.Value = mediaFile.Lyrics;
                    }
                }

                UpdateLyricsImproverButton();
            });
        }

        public MediaTypes CurrentMediaType
        {
            get => (MediaTypes)GetValue(CurrentMediaTypeProperty);
            set => SetValue(CurrentMediaTypeProperty, value);
        }

        /// <summary>
        /// This is called from the CurrentMediaType property-changed callback and from the
        /// ItemDisplayData setter. Any exception falls back to the generic OtherTags form with the
        /// tag and rule buttons hidden, so the tab stays usable.
        /// </summary>
        void OnCurrentMediaTypeChangedSafe()
        {
            try
            {
                OnCurrentMediaTypeChanged();
            }
            catch (Exception ex)
            {
                MoManager.Logger.Error($"TagsUserControl.OnCurrentMediaTypeChangedSafe", ex);
                OnCurrentMediaTypeChangedFail();
            }
        }

        void OnCurrentMediaTypeChanged()
        {
            UserControl tagsControl = null;

            var currentMediaType = CurrentMediaType;

            // The converter decides the layout from both the data and the chosen type, so the form
            // can differ from what the type alone suggests.
            ItemDisplayLayout layout = GetItemDisplayLayoutConverter.GetLayout(ItemDisplayData, currentMediaType);

            switch (layout)
            {
                // AllSameLayoutTextBlock is set only for Music and Other. In the other cases it
                // keeps its earlier text, and a layout not listed leaves the container empty.
                case ItemDisplayLayout.Invalid:
                    tagsControl = new OtherTags();
                    break;
                case ItemDisplayLayout.Music:
                    tagsControl = new MusicTags();
                    AllSameLayoutTextBlock.Text = GUIUtils.GetStringResource("IDS_MAINWND_TAB_MUSIC");
                    break;
                case ItemDisplayLayout.Movies:
                    tagsControl = new MovieTags();
                    break;
                case ItemDisplayLayout.Series:
                    tagsControl = new TVSeriesTags();
                    break;
                case ItemDisplayLayout.Other:
                    tagsControl = new OtherTags();
                    AllSameLayoutTextBlock.Text = GUIUtils.GetStringResource("IDS_Other");
                    break;
            }

            tagsButtonContainer.Visibility = Visibility.Visible;

            // Music is checked before movies, and TagsButtonClick uses the same order, so the
            // button's label and its action stay in step.
            if (ShowMusicTagsButton)
            {
                tagsButton.Content = GUIUtils.GetStringResource("ItemDisplay_TagsAndEditMenu_TagsFromInternet");
            }
            else if (ShowMovieTagsButton)
            {
                tagsButton.Content = GUIUtils.GetStringResource("ItemDisplay_TagsAndEditMenu_MovieTagsFromInternet");
            }
            else
            {
                tagsButtonContainer.Visibility = Visibility.Collapsed;
            }

            TagContainer.Content = tagsControl;

            // If any one file is on a read-only device, the rule button is hidden. With no view
            // model the test is not true, so the button stays visible.
            if (Vm?.ItemDisplayData.Files.Any(f => f.Entity.Device.IsReadOnly) == true)
                ruleButton.Visibility = Visibility.Collapsed;
            else
                ruleButton.Visibility = Visibility.Visible;

            // A None type is not written back, so the editor keeps its existing type.
            if (currentMediaType != MediaTypes.None)
            {
                Vm.EditableData.MediaType.Value = currentMediaType;
            }

            // The item source switches between the shared audio and video views.
            MediaTypeListView.ItemsSource = MediaTypesView;
            // Both views wrap the same list, so this one source collection finds the wrapper for
            // audio and for video types alike. ListView_SelectionChanged changes the type only
            // while the list is visible.
            MediaTypeListView.SelectedItem = audioMediaTypesView.SourceCollection.OfType<MediaTypeWrapper>().FirstOrDefault(w => w.MediaType == currentMediaType);

            UpdateLyricsImproverButton();
        }

        /// <summary>
        /// The fallback puts the OtherTags form in the container, hides both buttons and still
        /// refreshes the type list.
        /// </summary>
        void OnCurrentMediaTypeChangedFail()
        {
            TagContainer.Content = new OtherTags();
            tagsButtonContainer.Visibility = Visibility.Collapsed;
            ruleButton.Visibility = Visibility.Collapsed;
            MediaTypeListView.ItemsSource = MediaTypesView;
            MediaTypeListView.SelectedItem = audioMediaTypesView.SourceCollection.OfType<MediaTypeWrapper>().FirstOrDefault(w => w.MediaType == CurrentMediaType);
        }

        bool ShowMusicTagsButton
        {
            // The tags button needs the control not to be opened from the tags searcher, a music
            // type and CanAutotag. The movie button below differs only by needing a video type.
            get { return !IsOpenedFromTagsSearcher && CurrentMediaType.IsMusic() && ItemFilters.CanAutotag; }
        }

        bool ShowMovieTagsButton
        {
            get { return !IsOpenedFromTagsSearcher && CurrentMediaType.IsVideo() && ItemFilters.CanAutotag; }
        }

        public ListCollectionView MediaTypesView
        {
            get
            {
                return GetMediaTypeView(CurrentMediaType);
            }
        }


        public static ListCollectionView GetMediaTypeView(MediaTypes currentMediaType)
        {
            // Any type that is not audio gets the video view.
            return currentMediaType.IsAudio() ? audioMediaTypesView : videoMediaTypesView;
        }

        public MoItemDisplayData ItemDisplayData
        {
            // The getter reads the view model, and the setter stores nothing. So the checks in the
            // setter, and all later reads, see Vm's data rather than the value passed in.
            get => Vm?.ItemDisplayData;
            set
            {
                // Only the shown file's own sync hides the button, not one for another file.
                if (lyricsSyncJob != null)
                    LyricsSyncProgress = IsCurrentLyricsSyncJob(lyricsSyncJob) ? lyricsSyncJob.Progress : null;
                // Assigning CurrentMediaType triggers a full rebuild of the tag form only when the
                // value actually changes, as with any dependency property, so a new file of the
                // same type is rebuilt here.
                if (CurrentMediaType == value.EditableData.MediaType.Value)
                    OnCurrentMediaTypeChangedSafe();
                else
                    CurrentMediaType = value.EditableData.MediaType.Value;
                // This runs on both branches, after the rebuild or the property change.
                UpdateLyricsImproverButton();
            }
        }


        public bool IsOpenedFromTagsSearcher { get; set; }


        #region MediaTypeComboBox

        /// <summary>
        /// List entry for one media type. The list view groups entries by IsMusic.
        /// </summary>
        public class MediaTypeWrapper
        {
            public MediaTypeWrapper(MediaTypes mediaType)
            {
                MediaType = mediaType;
            }

            public MediaTypes MediaType { get; }

            public bool IsMusic
            {
                get { return MediaType.IsMusic(); }
            }
        }


        void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The cast assumes the event comes from a ListBox, as the view is a ListBox subclass.
            ListBox listBox = sender as ListBox;

            // Setting SelectedItem from code while the popup list is hidden does not feed back
            // into CurrentMediaType. A cleared selection becomes None.
            if (listBox.IsVisible)
            {
                MediaTypePopup.IsOpen = false;
                CurrentMediaType = (listBox.SelectedItem as MediaTypeWrapper)?.MediaType ?? MediaTypes.None;
            }

            // The activity event is sent for every selection change, including changes made from
            // code.
            SendButtonPressedActivityFlow("TagsTab_ChangeMediaTypeBtn");
        }


        static readonly ListCollectionView audioMediaTypesView;
        static readonly ListCollectionView videoMediaTypesView;

        /// <summary>
        /// Runs once for the type. Every instance shares the same wrapper list and both views.
        /// </summary>
        static TagsUserControl()
        {
            var types = global::MediaManager.Model.MediaTypesExtension.AllValidTypes.ToList();

            if (TormeraInfo.Instance.IsTormeraFreeware)
            {
                // When IsTormeraFreeware is set, the types that are not allowed there are dropped
                // before any wrappers are made.
                types.RemoveAll(t => !t.IsAllowedInTormeraFreeware());
            }

            var wrappers = types.Select(m => new MediaTypeWrapper(m)).ToList();

            // The filter picks audio types, and grouping by IsMusic then splits music from other
            // audio. The video view below uses the same list with a video filter.
            var musicWrappersView = new ListCollectionView(wrappers) { Filter = o => (o as MediaTypeWrapper).MediaType.IsAudio() };
            audioMediaTypesView = musicWrappersView;

            audioMediaTypesView.GroupDescriptions.Add(new PropertyGroupDescription("IsMusic"));

            var videoWrappersView = new ListCollectionView(wrappers) { Filter = o => (o as MediaTypeWrapper).MediaType.IsVideo() };
            videoMediaTypesView = videoWrappersView;

            videoMediaTypesView.GroupDescriptions.Add(new PropertyGroupDescription("IsMusic"));
        }


        void SendButtonPressedActivityFlow(string buttonName)
        {
            // The event carries the Tags tab name and the shown file's extension, which is null
            // when no data is set.
            UserDataEvents.SFE_ButtonPressed(buttonName, SingleFileView.TabTypes.Tags.ToString(), ItemDisplayData?.FileExtension);
        }

        void TagsButtonClick(object sender, EventArgs e)
        {
            if (ShowMusicTagsButton)
            {
                // The owning window is passed as the command parameter.
                Vm?.MusicTagsFromInternetCommand.Execute(Window.GetWindow(this));
                SendButtonPressedActivityFlow("TagsTab_MusicTagsFromInternetBtn");
            }
            else if (ShowMovieTagsButton)
            {
                Vm?.MovieTagsFromInternetCommand.Execute(Window.GetWindow(this));
                SendButtonPressedActivityFlow("TagsTab_MovieTagsFromInternetBtn");
            }
        }

        #endregion

        private void LyricsClear_Click(object sender, RoutedEventArgs e)
        {
            LyricsBox.Text = "";
        }

        private void LyricsBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Editing the lyrics can change whether an AI subtitle matches them, so the button is
            // refreshed on each change.
            UpdateLyricsImproverButton();
        }

        private void PasteLyrics_Click(object sender, RoutedEventArgs e)
        {
            // The box is left alone when the clipboard holds no text.
            if (ClipboardViewer.Instance.HasText)
            {
                LyricsBox.Text = ClipboardViewer.Instance.Text;
                UpdateLyricsImproverButton();
            }
        }

        private void UpdateLyricsImproverButton()
        {
            // Returns early while the named button field is still null, as this is also reached
            // from property callbacks.
            if (lyricsImproverButton == null)
                return;

            var mediaFile = ItemDisplayData?.Files.Select(f => f.Entity as FileBase).OfType<MediaFile>().FirstOrDefault();

            var isMusic = CurrentMediaType.IsMusic();

            // Visibility is set before the media-file check. A music type shows the button unless
            // a sync is running, even when no media file is present.
            lyricsImproverButton.Visibility = isMusic && LyricsSyncProgress?.IsRunning != true
                ? Visibility.Visible
                : Visibility.Collapsed;

            if (!isMusic || mediaFile == null)
                return;

            // The text comes from the inner normal text box first, then LyricsBox.Text, and last
            // the file's stored lyrics.
            var lyricsForAi = LyricsBox?.InfoTextBox?.TextBoxNormal?.Text
                ?? LyricsBox?.Text
                ?? mediaFile.Lyrics;
            var matchingAiSubtitle = Improver.FindMatchingAiSubtitle(mediaFile, lyricsForAi);

            // If an AI subtitle already matches these lyrics, the button shows its name and is
            // disabled. Otherwise it shows the sync name and can be clicked.
            lyricsImproverButton.Content = matchingAiSubtitle != null
                ? matchingAiSubtitle.Name
                : ImprovementsHelperGUI.GetLyricsSyncName(mediaFile, lyricsForAi);
            lyricsImproverButton.IsEnabled = matchingAiSubtitle == null;
        }

        private void LyricsImproverButton_Click(object sender, RoutedEventArgs e)
        {
            var mediaFile = ItemDisplayData?.Files.Select(f => f.Entity as FileBase).OfType<MediaFile>().FirstOrDefault();
            if (mediaFile == null || !CurrentMediaType.IsMusic())
                return;

            SendButtonPressedActivityFlow("TagsTab_LyricsImproverBtn");
            // Queues a LyricsSyncAI job for this one path with default parameters. Its progress
            // comes back through the two messages registered in the constructor.
            Messenger.Default.Send(new AddFilesToImproveMessage(true, false, new[] { mediaFile.Path }, Defaults.GetParams(JobTypes.LyricsSyncAI)));
        }

        private void StandalonePlayButton_Click(object sender, RoutedEventArgs e)
        {
            SendButtonPressedActivityFlow("TagsTab_PlayBtn");
            PlayerControlCommands.PlayCurrentDisplayItem();
            // The flag is set after playback starts, so only the current track plays.
            GlobalPlayer.GlobalPlayerControlsDataModel.Instance.StopAfterCurrentTrack = true;
        }

        private void ResetAllTagsCommand_Click(object sender, RoutedEventArgs e)
        {
            SendButtonPressedActivityFlow("TagsTab_ResetAllBtn");

            // Show confirmation
            if (SingleFileView.ShowResetAllUnsavedChangesDialog())
            {
                // The covers state is refreshed after this, whether or not the user confirmed.
                editModeToolbar.DiscardAll();
            }

            coverControl.UpdateCoversState(false);
        }

        private void SaveAllTagsCommand_Click(object sender, RoutedEventArgs e)
        {
            SendButtonPressedActivityFlow("TagsTab_SaveAllBtn");

            editModeToolbar.SaveAll();
        }

        private void ResetTagsCommand_Click(object sender, RoutedEventArgs e)
        {
            SendButtonPressedActivityFlow("TagsTab_ResetBtn");

            // Show confirmation
            if (SingleFileView.ShowResetAllUnsavedChangesDialog())
            {
                // As in the reset-all handler, coverControl is updated even when the dialog is
                // declined.
                Vm.ResetTagsCommand.Execute(null);
            }

            coverControl.UpdateCoversState(false);
        }

        private void EditModeBtn_Click(object sender, RoutedEventArgs e)
        {
            SendButtonPressedActivityFlow("TagsTab_EditModeBtn");
        }

        private void SaveTagsBtn_Click(object sender, RoutedEventArgs e)
        {
            SendButtonPressedActivityFlow("TagsTab_SaveTagsBtn");
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            TormeraComponents.Utils.BrowsingHelper.openUrl(e.Uri.AbsoluteUri, false);
            // Marking the event handled stops it from being processed further once the helper has
            // opened the link.
            e.Handled = true;
        }

        /// <summary>
        /// The default is Invalid, and the callback runs only when the value really changes. This
        /// is why the ItemDisplayData setter calls the rebuild itself when the type stays the same.
        /// </summary>
        public static readonly DependencyProperty CurrentMediaTypeProperty = DependencyProperty.Register("CurrentMediaType", typeof(MediaTypes), typeof(TagsUserControl), new PropertyMetadata(MediaTypes.Invalid, (d, e) => (d as TagsUserControl).OnCurrentMediaTypeChangedSafe()));

        /// <summary>
        /// This is read-only from outside. It is set from job messages and, when a file is shown,
        /// kept only for that file's job; the lyrics button is shown or hidden through it.
        /// </summary>
        private static readonly DependencyPropertyKey LyricsSyncProgressPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(LyricsSyncProgress),
                typeof(ProgressCollection),
                typeof(TagsUserControl),
                new PropertyMetadata(null));

        /// <summary>
        /// The public identifier lets bindings read the property, while writes need the private
        /// key.
        /// </summary>
        public static readonly DependencyProperty LyricsSyncProgressProperty = LyricsSyncProgressPropertyKey.DependencyProperty;
    }
}
