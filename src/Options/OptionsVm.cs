/*
 * OptionsVm builds the list of options pages from feature and tab flags, holds the selected page,
 * and reports selection changes to the activity flow and to tab history. LoadPages fills Pages and
 * picks the first page without raising change notifications. InitializeHistory must run before any
 * selection is recorded in history. After that, each change of SelectedPage logs an activity item
 * and adds a history item. Applying a history item switches to its tab and then reselects its page
 * by type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ActivityFlow.Constants;
using ActivityFlow.Models;
using TormeraComponents;
using TormeraComponents.Utils;
using TormeraComponents.ViewHistory;
using TormeraComponents.ViewHistory.DTO;
using GalaSoft.MvvmLight.Messaging;
using ManagedInterfaces;
using BelsaTra.Utils;

namespace CytaRo.Options
{
	public class OptionsVm : BindableObject, ITabHistoryBs
	{
		/// <summary>
		/// This flag is set once by InitializeHistory. Until then, AddHistoryItem records nothing,
		/// so selections made earlier are not kept in history.
		/// </summary>
		private bool isRegisteredForHistory = false;

		public List<OptionsPage> Pages { get; } = [];

		/// <summary>
		/// Pages are appended in menu order, and the list is not cleared first. General,
		/// AccountLicense, UI, Player and StorageOutput are always added; the other pages depend on
		/// the flags checked below.
		/// </summary>
		public void LoadPages(Window optionsWindow)
		{
			Pages.Add(new(OptionsPageTypes.General, GUIUtils.GetStringResource("Options_PageIconsHeadersText_General"), new Page_GeneralVm()));
			// The header text key for this page depends on ShowLicenseControls, but the page
			// itself is always added.
			Pages.Add(new(OptionsPageTypes.AccountLicense, GUIUtils.GetStringResource(TormeraInfo.Instance.ShowLicenseControls ? "Options_PageIconsHeadersText_AccountLicense" : "Options_PageIconsHeadersText_AccountOnly"), new Page_AccountLicenseVm(optionsWindow)));
			Pages.Add(new(OptionsPageTypes.UI, GUIUtils.GetStringResource("Options_PageIconsHeadersText_UISettings"), new Page_UserInterfaceVm(optionsWindow)));
			Pages.Add(new(OptionsPageTypes.Player, GUIUtils.GetStringResource("Options_PageIconsHeadersText_Player"), new Page_PlayerVm()));
			if (TormeraInfo.Instance.HasRadio)
			{
				Pages.Add(new(OptionsPageTypes.RadioAndWishes, GUIUtils.GetStringResource("Options_PageIconsHeadersText_RadioAndWishes"), new Page_RadioWishVm(optionsWindow)));
			}
			if (TormeraInfo.Instance.HasSearch)
			{
				Pages.Add(new(OptionsPageTypes.MusicServices, GUIUtils.GetStringResource("Options_PageIconsHeadersText_MusicServices"), new Page_MusicServicesVm()));
			}
			if (MainWndStatus.Instance.ShowOptionsPage_MusicStreaming)
			{
				Pages.Add(new(OptionsPageTypes.StreamingAudio, GUIUtils.GetStringResource("Options_PageIconsHeadersText_AudioRecording"), new Page_MusicStreamingVm()));
			}
			if (MainWndStatus.Instance.isTabAllowed(TormeraTabViews.VideoStreams))
			{
				Pages.Add(new(OptionsPageTypes.StreamingVideo, GUIUtils.GetStringResource("Options_PageIconsHeadersText_VideoRecording"), new Page_VideoStreamingVm(true)));
			}
			if (MainWndStatus.Instance.isTabAllowed(TormeraTabViews.Television))
			{
				Pages.Add(new(OptionsPageTypes.VideoChannels, GUIUtils.GetStringResource("Options_PageIconsHeadersText_TelevisionChannels"), new Page_TelevisionChannelsVm()));
			}
			// AiImprovers is added only if either the VideoUpscale or the AudioImprover tab is
			// allowed and ShowUltraImprovers is also set.
			if (MainWndStatus.Instance.isTabAllowed(TormeraTabViews.VideoUpscale) || MainWndStatus.Instance.isTabAllowed(TormeraTabViews.AudioImprover))
			{
				if (TormeraInfo.Instance.ShowUltraImprovers)
				{
					Pages.Add(new(OptionsPageTypes.AiImprovers, GUIUtils.GetStringResource("Options_PageIconsHeadersText_AiImprovers"), new Page_AiImproversVm()));
				}
			}
			Pages.Add(new(OptionsPageTypes.StorageOutput, GUIUtils.GetStringResource("Options_PageIconsHeadersText_StoragesAndOutput"), new Page_StorageOutputVm()));
			if (TormeraInfo.Instance.AllowAudioImprovers && MainWndStatus.Instance.isTabAllowed(TormeraTabViews.LiveAudio))
			{
				Pages.Add(new(OptionsPageTypes.Podcasts, GUIUtils.GetStringResource("Options_PageIconsHeadersText_Podcasts"), new Page_PodcastsVm()));
			}
			// Writing the field instead of the property means the first selection raises no change
			// notification, logs no activity and adds no history item. An existing selection is
			// kept.
			if (selectedPage == null)
			{
				selectedPage = Pages.FirstOrDefault();
			}
		}

		private OptionsPage selectedPage = null;

		public void InitializeHistory()
		{
			if (isRegisteredForHistory)
				return;

			isRegisteredForHistory = true;
			// The view model registers for the Options tab and listens for requests to create new
			// history items.
			TabHistoryManager.Instance.Register(this, [TormeraTabViews.Options]);
			Messenger.Default.Register<CreateNewHistoryItemMessage>(this, CreateNewHistoryItem);
			// If Options is already the current tab, the current page is recorded right away;
			// CreateNewHistoryItem does nothing while no page is selected.
			if (MainWndStatus.Instance.CurrentTabSelection == TormeraTabViews.Options)
			{
				CreateNewHistoryItem(new(TormeraTabViews.Options));
			}
		}

		public OptionsPage SelectedPage
		{
			get { return selectedPage; }
			set
			{
				// Activity and history are recorded only when SetAndNotify reports a change, so
				// reassigning the same page records nothing.
				if (SetAndNotify(ref selectedPage, value, () => SelectedPage))
				{
					AddToActivityFlow();
					AddHistoryItem();
				}
			}
		}

		private bool isPageSwitchingEnabled = true;
		public bool IsPageSwitchingEnabled
		{
			get { return isPageSwitchingEnabled; }
			set { SetAndNotify(ref isPageSwitchingEnabled, value, () => IsPageSwitchingEnabled); }
		}

		public void SelectPage(OptionsPageTypes type)
		{
			// A type that is not in Pages sets the selection to null. That change still logs an
			// activity item, with a null Subregion, but adds no history item.
			SelectedPage = Pages.FirstOrDefault(p => p.PageType == type);
		}

		private void AddToActivityFlow()
		{
			ActivityModel activityItem = new()
			{
				ActionType = ActionTypes.ClickButton,
				Region = Regions.Options
			};

			activityItem.Subregion = SelectedPage?.PageType.ToManagedString();

			ActivityFlowHelpers.AddActivityFlowItemAsync(activityItem);
		}

		public void CreateNewHistoryItem(CreateNewHistoryItemMessage m)
		{
			if (m.Tab == TormeraTabViews.Options && SelectedPage != null)
			{
				AddHistoryItem();
			}
		}

		/// <summary>
		/// The explicit interface methods handle HistoryItem instances, while the public DTO
		/// overloads below reject or ignore every item.
		/// </summary>
		bool ITabHistoryBs.CanApplyHistoryItem(HistoryItem item)
		{
			return item is OptionsHistoryItem;
		}

		public bool CanApplyHistoryItem(HistoryItemDto item)
		{
			return false;
		}

		void ITabHistoryBs.ApplyHistoryItem(HistoryItem item)
		{
			// The type is checked again here, so an item of any other type is ignored.
			var options = item as OptionsHistoryItem;
			if (options == null)
				return;

			// The tab is selected before the page. If this changes SelectedPage, the setter also
			// logs activity and adds a history item.
			GUITabSelector.Instance.selectTab(item.Tab);
			SelectPage(options.PageType);
		}

		public void ApplyHistoryItem(HistoryItemDto item)
		{
		}

		private void AddHistoryItem()
		{
			if (isRegisteredForHistory && SelectedPage != null)
			{
				// The entry stores the page type for reselection and the header text.
				TabHistoryManager.Instance.AddNewHistoryItem(new OptionsHistoryItem(SelectedPage.PageType, SelectedPage.Text));
			}
		}
	}

	public class OptionsPage : BindableObject
	{
		public OptionsPage(OptionsPageTypes pageType, string text, PageBaseVm content)
		{
			Text = text;
			PageType = pageType;
			ContentVm = content;
		}

		public string Text { get; }

		public PageBaseVm ContentVm { get; }

		public OptionsPageTypes PageType { get; }

		/// <summary>
		/// This property raises no change notification, unlike the properties set through
		/// SetAndNotify.
		/// </summary>
		public double VerticalScrollOffset { get; set; }
	}
}
