/*
 * Popup offering capture and convert shortcuts. Its constructor fills a small view model with up
 * to six music and six video capture items and collapses the panels of features that are
 * unavailable. Every handler closes the popup before it navigates through BroadcastCommands or
 * GUITabSelector, using the element passed in at construction as the command target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;

using Capture;
using Dashboard;
using ManagedInterfaces;
using TormeraComponents;

namespace CytaRo
{
    /// <summary>
    /// Interaktionslogik für GlobalCaptureSessionSelectionPopup.xaml
    /// </summary>
    public partial class GlobalCaptureSessionSelectionPopup : Popup
    {
        DashboardBusinessLogic dashboardBusinessLogic;
        /// <summary>
        /// Element passed as the target to every BroadcastCommands call made from this popup.
        /// </summary>
        IInputElement target;

        GlobalCaptureSessionSelectionViewModel viewModel;

        public GlobalCaptureSessionSelectionPopup(DashboardBusinessLogic dashboardBusinessLogic, IInputElement target)
        {
            InitializeComponent();

            this.dashboardBusinessLogic = dashboardBusinessLogic;
            this.target = target;

            viewModel = new GlobalCaptureSessionSelectionViewModel();

            // Each capture panel needs both a capture interface and its feature flag; otherwise
            // the panel is collapsed and its list in the view model stays null.
            ICaptureDataModel cdm = dashboardBusinessLogic.getCaptureInterface();

            if (cdm != null && TormeraInfo.Instance.HasDashboardCaptureAudio)
            {
                // The audio data model is cast to CommonAudioVideoDataModel to get its site list,
                // which is turned into music capture items through the true argument.
                List<SiteSessionInfo> sites = ((CommonAudioVideoDataModel)dashboardBusinessLogic.getCaptureInterface().AudioDataModel).getAllSites();
                List<GlobalItem> globalItemsMusic = dashboardBusinessLogic.getCaptureItems(sites, true, GlobalCaptureItem.ItemType.CaptureItem);

                // Math.Min keeps GetRange within bounds for short lists: 4 items give all 4, and
                // 10 items give the first 6.
                viewModel.MusicItems = globalItemsMusic.GetRange(0, Math.Min(6, globalItemsMusic.Count)); // Max. 6 items
            }
            else
            {
                panelCaptureAudio.Visibility = Visibility.Collapsed;
            }
            if (cdm != null && TormeraInfo.Instance.HasDashboardCaptureVideo)
            {
                List<SiteSessionInfo> sites = ((CommonAudioVideoDataModel)dashboardBusinessLogic.getCaptureInterface().VideoDataModel).getAllSites();
                // Video prefers the popular items, but if fewer than six come back it uses the
                // full list for the same sites, so the panel is filled to six when possible.
                List<GlobalItem> globalItemsVideo = dashboardBusinessLogic.GetPopularCaptureItems(sites, false, GlobalCaptureItem.ItemType.CaptureItem);

                if (globalItemsVideo.Count < 6)
                {
                    globalItemsVideo = dashboardBusinessLogic.getCaptureItems(sites, false, GlobalCaptureItem.ItemType.CaptureItem);
                }

                viewModel.VideoItems = globalItemsVideo.GetRange(0, Math.Min(6, globalItemsVideo.Count)); // Max. 6 items
            }
            else
            {
                panelCaptureVideo.Visibility = Visibility.Collapsed;
            }

            if (!TormeraInfo.Instance.HasDashboardConvert)
            {
                panelConvert.Visibility = Visibility.Collapsed;
            }

            // The view model raises no change notifications, so both lists are assigned before it
            // becomes the DataContext.
            this.DataContext = viewModel;

            // Add event handlers
            buttonOtherAudio.Click += new RoutedEventHandler(ButtonOtherAudio_Click);
            buttonOtherVideo.Click += new RoutedEventHandler(ButtonOtherVideo_Click);

            buttonAddFiles.Click += new RoutedEventHandler(ButtonAddFiles_Click);
            buttonBurnAudiobooks.Click += new RoutedEventHandler(ButtonBurnAudiobooks_Click);
        }

        /// <summary>
        /// Switches the audio data model out of the normal view before opening the audio capture
        /// tab.
        /// </summary>
        private void ButtonOtherAudio_Click(object sender, RoutedEventArgs e)
        {
            IsOpen = false;

            ICaptureDataModel cdm = dashboardBusinessLogic.getCaptureInterface();
            if (cdm != null && TormeraInfo.Instance.HasDashboardCaptureAudio)
            {
                ((CommonAudioVideoDataModel)cdm.AudioDataModel).IsNormalView = false;
            }

            GUITabSelector.Instance.selectTab(TormeraTabViews.Dashboard_CaptureAudio);
        }

        /// <summary>
        /// Unlike the audio button, this puts video capture into the normal view with normal
        /// recording mode and the choose-source submode before opening the video tab.
        /// </summary>
        private void ButtonOtherVideo_Click(object sender, RoutedEventArgs e)
        {
            IsOpen = false;


            ICaptureDataModel cdm = dashboardBusinessLogic.getCaptureInterface();
            if (cdm != null && TormeraInfo.Instance.HasDashboardCaptureVideo)
            {

                ((CommonAudioVideoDataModel)cdm.VideoDataModel).IsNormalView = true;
                cdm.VideoDataModel.IsRecordingMode_Normal = true;
                cdm.VideoDataModel.IsNormalSubmode_ChooseSource = true;
            }

            GUITabSelector.Instance.selectTab(TormeraTabViews.Dashboard_CaptureVideo);
        }

        private void ButtonAddFiles_Click(object sender, RoutedEventArgs e)
        {
            executeConvertCommand(GlobalConvertItem.ActionType.AddFilesToConvert);
        }
        private void ButtonBurnAudiobooks_Click(object sender, RoutedEventArgs e)
        {
            executeConvertCommand(GlobalConvertItem.ActionType.BurnAudiobooks);
        }

        /// <summary>
        /// Shared by the add-files and burn-audiobooks buttons. It builds a GlobalConvertItem for
        /// the chosen action and navigates to the Convert tab with it.
        /// </summary>
        private void executeConvertCommand(GlobalConvertItem.ActionType action)
        {
            IsOpen = false;

            GlobalConvertItem globalConvertItem = new GlobalConvertItem(action);

            BroadcastCommands.executeNavigateToTabItemCommand(TormeraTabViews.Convert, globalConvertItem, target);
        }

        /// <summary>
        /// Closes the popup and passes on a navigate command raised inside it, using the stored
        /// target.
        /// </summary>
        private void OnNavigateToTabItemCommand(object sender, ExecutedRoutedEventArgs args)
        {
            IsOpen = false;
            BroadcastCommands.forwardNavigateToTabItemCommand(args, target);
        }

        /// <summary>
        /// Acts only when the sender is a Button bound to a GlobalCaptureItem, otherwise the popup
        /// stays open; the item itself is broadcast as the navigation parameter.
        /// </summary>
        private void captureItem_Click(object sender, RoutedEventArgs e)
        {
            Button button;
            if ((button = sender as Button) != null)
            {
                GlobalCaptureItem captureItem = button.DataContext as GlobalCaptureItem;

                if (captureItem != null)
                {
                    IsOpen = false;
                    BroadcastCommands.BroadcastNavigateCommand.Execute(captureItem, target);
                }
            }
        }
    }

    /// <summary>
    /// Plain holder for the two bound lists; either one stays null when its panel is collapsed.
    /// </summary>
    public class GlobalCaptureSessionSelectionViewModel
    {
        public List<GlobalItem> MusicItems
        { 
            get; 
            set; 
        }
        public List<GlobalItem> VideoItems
        {
            get;
            set;
        }
    }
}
