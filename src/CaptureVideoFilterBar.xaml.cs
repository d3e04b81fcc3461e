/*
 * Provides the filter bar for the captured-video list: typed filter text, the selected item's
 * domain and a filter-type drop-down menu all feed the shared video data model. SetViewModel binds
 * the bar to that model and subscribes to list selection changes; the handlers read viewModel, so
 * it must be called before any user interaction. The filter menu is built lazily on the first
 * button press and reused afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shell;
using BelsaTra.Utils;
using System;
using Capture;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for CaptureVideoFilterBar.xaml
	/// </summary>
	public partial class CaptureVideoFilterBar : UserControl 
	{
		private CaptureVideoFilterBarViewModel viewModel = null;
		Utils.TextBoxTimerNotifier filterTextBoxTimerNotifier;
		ContextMenu contextMenuSelectFilter = null;

		public CaptureVideoFilterBar()
		{
			InitializeComponent();
			
			// The notifier watches the inner text box and hands each new text to
			// filterTextChangedDelegate, which forwards it to the video data model.
			filterTextBoxTimerNotifier = new Utils.TextBoxTimerNotifier(this.filterInfoText.TextBoxNormal, 
				new Utils.TextBoxTimerListenerDelegate(filterTextChangedDelegate));
		}

		public void SetViewModel(CaptureVideoFilterBarViewModel viewModel)
		{
			this.viewModel = viewModel;
			// Bindings in the XAML resolve against the video data model, not the view model.
			this.DataContext = this.viewModel.dataModel.VideoDataModel;

			this.viewModel.listCapturedItems.ItemSelectionChanged += ListCapturedItems_ItemSelectionChanged;

			UpdateFilterButtonCaption();
		}

		private void ListCapturedItems_ItemSelectionChanged(object sender, RoutedEventArgs e)
		{
			// The add button is enabled only while at least one item is selected.
			buttonAddToFilter.IsEnabled = this.viewModel.listCapturedItems.SelectedItems.Count > 0;
		}

		private void filterTextChangedDelegate(string newText)
		{
			viewModel.dataModel.VideoDataModel.SetFilterText(newText);
		}

		private void buttonCloseFilterBar_Click(object sender, RoutedEventArgs e)
		{
			viewModel.dataModel.VideoDataModel.CanFilterVisibleItems = false;
		}

		private void buttonAddToFilter_Click(object sender, RoutedEventArgs e)
		{
			// Only the first selected item is used; its domain is written into the text box rather
			// than straight to the model.
			if (viewModel.listCapturedItems.SelectedItems.Count > 0)
			{
				CapturedItem capturedItem = viewModel.listCapturedItems.SelectedItems[0];
				filterInfoText.TextBoxNormal.Text = capturedItem.CoreItem.Domain;
			}
		}

		private void InitializeContextMenuSelectFilter()
		{
			contextMenuSelectFilter = new ContextMenu();
			
			foreach ( EVideoFilterType filterType in Enum.GetValues(typeof(EVideoFilterType)) )
			{
				// Each menu item's click handler captures its own filter value, so clicking
				// selects that entry's filter.
				var currentFilterType = filterType;
				MenuItem menuItem = new MenuItem();
				menuItem.Header = GetCaptionForFilterType(currentFilterType);
				menuItem.Click += new RoutedEventHandler((sender, e) => 
				{
					viewModel.dataModel.VideoDataModel.setCurrentVideoFilter(currentFilterType);
					UpdateFilterButtonCaption();
				});
				contextMenuSelectFilter.Items.Add(menuItem);
			}

			// Unchecks the toggle button whenever the menu closes, keeping it in step with menu
			// visibility.
			contextMenuSelectFilter.Closed += new RoutedEventHandler((sender, e) =>
			{
				buttonSelectFilter.IsChecked = false;
			});
		}

		private string GetCaptionForFilterType(EVideoFilterType filterType)
		{
			switch (filterType)
			{
				case EVideoFilterType.EVFT_NONE:
					return GUIUtils.GetStringResource("IDS_SHOW_ALL");
				case EVideoFilterType.EVFT_MOST_RCENT:
					// The resource string is formatted with the most-recent item count; values not
					// listed give an empty caption.
					return string.Format(GUIUtils.GetStringResource("IDS_SHOW_LAST_N_OF_ALL"), viewModel.dataModel.MostRecentItemsCount);
				case EVideoFilterType.EVFT_WHOLE_FILE:
					return GUIUtils.GetStringResource("IDS_SHOW_BIG_VIDEO");
				case EVideoFilterType.EVFT_CURRENTLY_CAPTURING:
					return GUIUtils.GetStringResource("IDS_SHOW_SCREEN_CAPTURE");
				default:
					return string.Empty;
			}
		}

		private void UpdateFilterButtonCaption()
		{
			buttonSelectFilter.Content = GetCaptionForFilterType(viewModel.dataModel.VideoDataModel.CurrentVideoFilter);
		}

		private void buttonSelectFilter_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// A press while the menu is already open does nothing, so it is not reopened.
			if (contextMenuSelectFilter != null && contextMenuSelectFilter.IsVisible)
				return;

			if (contextMenuSelectFilter == null)
				InitializeContextMenuSelectFilter();
			
			contextMenuSelectFilter.PlacementTarget = buttonSelectFilter;
			contextMenuSelectFilter.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
			// StaysOpen stays true during the press so the matching button-up does not close the
			// menu at once.
			contextMenuSelectFilter.StaysOpen = true;
			contextMenuSelectFilter.IsOpen = true;
			contextMenuSelectFilter.Width = buttonSelectFilter.Width;
			buttonSelectFilter.IsChecked = true;
		}

		private void buttonSelectFilter_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			buttonSelectFilter.ReleaseMouseCapture();
			// After release, a click elsewhere closes the menu, which then unchecks the button.
			contextMenuSelectFilter.StaysOpen = false;
		}

		private void buttonSelectFilter_Checked(object sender, RoutedEventArgs e)
		{
			
		}	

	}
}
