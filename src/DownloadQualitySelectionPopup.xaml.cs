using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using BelsaTra.Utils;

using TormeraComponents;

namespace CytaRo
{
    /// <summary>
    /// Interaktionslogik für DownloadQualitySelectionPopup.xaml
    /// </summary>
    public partial class DownloadQualitySelectionPopup : Popup
    {
        DownloadQualitySelectionViewModel _viewModel = null;

        public DownloadQualitySelectionPopup()
        {
            InitializeComponent();
        }

        List<AlternativeQualityFormat> incomingQualityFormatList = null;

        /// <summary>
        /// Passing a format list shows it at once without a background query. Null makes Open ask
        /// the view model on a worker thread.
        /// </summary>
        public void Init(DownloadQualitySelectionViewModel viewModel, List<AlternativeQualityFormat> incomingQualityFormatList = null)
        {
            this._viewModel = viewModel;
            this.incomingQualityFormatList = incomingQualityFormatList;
        }

        public void Open()
        {
            // Go back to the waiting state and clear both lists, so entries from a previous item
            // never show while the new query runs.
            this.panelWaiting.Visibility = System.Windows.Visibility.Visible;
            this.listBoxNoQualityItems.Visibility = Visibility.Hidden;
            this.listBoxNoQualityItems.ItemsSource = null;
            this.panelQualityItems.Visibility = Visibility.Hidden;
            this.listBoxQualityItems.ItemsSource = null;

            this.IsOpen = true;
            // Keeps the popup open on outside clicks until a choice is made or Close is called.
            this.StaysOpen = true;

            // only do analyzing for local files (aka no url present)
            if (incomingQualityFormatList == null)
            {
                this.animationWaiting.IsAnimated = true;
                Storyboard qualityChoosingAnimationLoop = GUIUtils.GetResource("QualityChoosingAnimationLoop", this.Resources) as Storyboard;
                if (qualityChoosingAnimationLoop != null)
                {
                    qualityChoosingAnimationLoop.Begin();
                }

                // The previous worker is only asked to cancel. If its result still arrives, the
                // item id check in onNewQualitySelectionData drops it when the current item has
                // changed.
                if (this._qualitySelectionThread != null)
                {
                    this._qualitySelectionThread.CancelAsync();
                }
                this._qualitySelectionThread = new BackgroundWorker();
                this._qualitySelectionThread.WorkerSupportsCancellation = true;
                this._qualitySelectionThread.DoWork += new DoWorkEventHandler(this.qualityChoosingThread_DoWork);
                this._qualitySelectionThread.RunWorkerAsync(this._viewModel.CurrentItemId); // just thow such parameters at the worker work to avoid race conditions with objects potentially become non existent during a crawl attempt
            }

            // open QSel while using cached quality formats
            else
            {
                this.onNewQualitySelectionData(this._viewModel.CurrentItemId, incomingQualityFormatList);
            }
        }

        public void Close()
        {
            // IsOpen is left as it is, so with StaysOpen false the popup closes on the next click
            // outside it.
            this.StaysOpen = false;
        }

        BackgroundWorker _qualitySelectionThread = null;

        void qualityChoosingThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // The id captured at start lets the result be matched against whatever item is current
            // when it arrives on the UI thread.
            String itemId = e.Argument as String;

            // syncronously request quality format options from download task
            List<AlternativeQualityFormat> alternativeQualityFormatList;
            try
            {
                alternativeQualityFormatList = _viewModel.GetQualityFormats();
            }
            catch (Exception)
            {
                alternativeQualityFormatList = new List<AlternativeQualityFormat>();
            }

            // validate correctness of item and send quality format list back to ground thread
            UIDispatcher.BeginInvoke(() => this.onNewQualitySelectionData(itemId, alternativeQualityFormatList));
        }

        private void onNewQualitySelectionData(string itemId, List<AlternativeQualityFormat> alternativeQualityFormatList)
        {
            // abort if not set
            if (this._viewModel == null) return;

            // the popup can come in late or the user already switched ahead towards the next download item, so ignore such obsolete behaviour here
            if (this._viewModel.CurrentItemId == itemId)
            {
                // An empty list falls back to the two generic save-as-video and save-as-audio
                // choices.
                if (alternativeQualityFormatList.Count > 0)
                {
                    List<DownloadQualitySelectionViewModel.QualityItem> qualityList = this._viewModel.GetQualityItemList(alternativeQualityFormatList);

                    ICollectionView cvs = this.GetView(qualityList);
                    this.listBoxQualityItems.ItemsSource = cvs;

                    // Only the first item flagged IsSelected is preselected; later flags are
                    // ignored.
                    foreach (var quality in qualityList)
                    {
                        if (quality.IsSelected)
                        {
                            this.listBoxQualityItems.SelectedItem = quality;
                            break;
                        }
                    }
                    this.panelWaiting.Visibility = Visibility.Hidden;
                    this.panelQualityItems.Visibility = Visibility.Visible;
                }
                else
                {
                    List<DownloadQualitySelectionViewModel.NoQualityItem> qualityList = this._viewModel.GetNoQualityItemList();

                    this.listBoxNoQualityItems.ItemsSource = qualityList;
                    this.panelWaiting.Visibility = Visibility.Hidden;

                    this.listBoxNoQualityItems.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// The library's quality view model of the internal recording popup; the derived popup
        /// sets it before it calls SetNewQualitySelectionData.
        /// </summary>
        protected QualitySelectionViewModel qualitySelectionViewModel = null;

        /// <summary>
        /// Opens the popup at the owner (or where it is placed) and loads the quality list.
        /// </summary>
        public virtual void OpenPopup(UIElement owner = null)
        {
            if (owner != null)
            {
                this.PlacementTarget = owner;
            }
            this.Open();
        }

        /// <summary>
        /// Shows the formats through the library's view model, unless the current item has changed
        /// meanwhile. An empty list shows no rows.
        /// </summary>
        protected void SetNewQualitySelectionData(string itemId, List<AlternativeQualityFormat> alternativeQualityFormatList)
        {
            if (this.qualitySelectionViewModel == null || this.qualitySelectionViewModel.CurrentItemId != itemId) return;

            this.panelWaiting.Visibility = Visibility.Hidden;
            this.listBoxNoQualityItems.Visibility = Visibility.Hidden;
            if (alternativeQualityFormatList != null && alternativeQualityFormatList.Count > 0)
            {
                List<QualityItem> qualityList = this.qualitySelectionViewModel.GetQualityItemList(alternativeQualityFormatList);
                this.listBoxQualityItems.ItemsSource = qualityList;
                this.listBoxQualityItems.SelectedItem = qualityList?.FirstOrDefault(quality => quality.IsSelected);
                this.panelQualityItems.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Downloads a row of the library's view model in the given language (null: the default).
        /// </summary>
        protected virtual void DownloadQualityItem(QualityItem qualityItem, string languageId)
        {
            if (qualityItem != null)
            {
                this.qualitySelectionViewModel?.DownloadItem(qualityItem, null, languageId);
            }
        }

        void listBoxQualityItems_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // rows of the library's view model
            if (this.listBoxQualityItems.SelectedItem is QualityItem libraryItem)
            {
                this.DownloadQualityItem(libraryItem, null);
                this.IsOpen = false;
                return;
            }

            // abort if not set
            if (this._viewModel == null) return;

            DownloadQualitySelectionViewModel.QualityItem selectedItem = this.listBoxQualityItems.SelectedItem as DownloadQualitySelectionViewModel.QualityItem;
            this._viewModel.DownloadItem(selectedItem);
            this.IsOpen = false;
        }


        void ChangeEncodingProfile_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The dialog writes the profile and the convert flag only on OK, so a cancel keeps
            // what was selected before. The popup closes either way.
            EncodingProfiles.ChangeEncodingProfile.SelectVideoProfile(true, Application.Current.MainWindow);
            this.IsOpen = false;
        }

        void listBoxNoQualityItems_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // abort if not set
            if (this._viewModel == null) return;

            DownloadQualitySelectionViewModel.NoQualityItem selectedItem = this.listBoxNoQualityItems.SelectedItem as DownloadQualitySelectionViewModel.NoQualityItem;
            this._viewModel.DownloadItem(selectedItem);
            this.IsOpen = false;
        }

        public ICollectionView GetView(List<DownloadQualitySelectionViewModel.QualityItem> qualityList)
        {
            // qualityList is a new list on each call, so its default view gets the group
            // description only once. Grouping by QualityItem.Grouping produces the video and audio
            // headers of the GroupStyle.
            ICollectionView view = CollectionViewSource.GetDefaultView(qualityList);
            view.GroupDescriptions.Add(new PropertyGroupDescription("Grouping"));
            return view;
        }
    }
}
