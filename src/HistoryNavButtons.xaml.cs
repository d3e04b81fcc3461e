using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TormeraComponents;
using TormeraComponents.ViewHistory;

namespace CytaRo;

public partial class HistoryNavButtons : UserControl
{
	#region Fields

	private ContextMenu backHistoryContextMenu;
	private ContextMenu forwardHistoryContextMenu;

	#endregion

	#region Constructor
	
	public HistoryNavButtons()
	{
		// The menus must exist before InitializeComponent so they can be attached to the buttons
		// right after it creates them.
		backHistoryContextMenu = new ContextMenu();
		forwardHistoryContextMenu = new ContextMenu();
		InitializeComponent();
		
		// NOTE - we do this in code instead of XAML because XAML bindings seem to be evaluated BEFORE control's data context set
		buttonBack.attachContextMenu(this.backHistoryContextMenu);
		this.backHistoryContextMenu.Opened += BackHistoryContextMenu_Opened;
		buttonForward.attachContextMenu(this.forwardHistoryContextMenu);
		this.forwardHistoryContextMenu.Opened += ForwardHistoryContextMenu_Opened;
		
		// DataContext is assigned on Loaded rather than here, so it is set only once the control
		// is in the tree.
		Loaded += OnControlLoaded;

		// Enabled state follows the current subtab; every sub-control, menus included, is disabled
		// whenever the converter returns false.
		this.SetBinding(
			IsEnabledProperty,
			new Binding("CurrentTabSelection")
			{
				Source = MainWndStatus.Instance, Converter = new SubtabToHistoryFeatureEnabledConverter()
			}
		);
	}
	
	#endregion

	#region Methods - Private

	private void OnControlLoaded(object sender, RoutedEventArgs e)
	{
		DataContext = TabHistoryManager.Instance;
		
		// NOTE - set a fixed control height (otherwise, it will be more tall, which might generate the issue when tabs list rows get too small)
		Height = 40.0;
	}
	
	private async void buttonBack_Click(object sender, RoutedEventArgs e)
	{
		// NOTE - single-clicking the Back History button will go back to the immediately-previous Subtabs History entry
		await TabHistoryManager.Instance.GoBack();
	}
	
	private async void buttonForward_Click(object sender, RoutedEventArgs e)
	{
		// NOTE - single-clicking the Forward History button will go forward to the immediately-next Subtabs History entry
		await TabHistoryManager.Instance.GoForward();
	}
	
	private void buttonPinUnpin_Click(object sender, RoutedEventArgs e)
	{
		TabHistoryManager.Instance.PinUnpin();
	}

	private void BackHistoryContextMenu_Opened(object sender, RoutedEventArgs e)
	{
		// NOTE - context menu for the Back History button
		this.ContextMenu_Opened(false);
	}

	private void ForwardHistoryContextMenu_Opened(object sender, RoutedEventArgs e)
	{
		// NOTE - context menu for the Forward History button
		this.ContextMenu_Opened(true);
	}

	/// <summary>
	/// Builds the Back or Forward drop-down from the matching history stack.
	/// </summary>
	private void ContextMenu_Opened(bool isForward)
	{
		var menuHadAtLeastOneEntry = false;
		var menu  = isForward ? this.forwardHistoryContextMenu : this.backHistoryContextMenu;
		// The whole stack is passed with int.MaxValue as the limit, so the menu is never
		// truncated; only duplicates are collapsed.
		var stackWithItemsUniqueByTabSubtabSelectionItem = TabHistoryManager.Instance.CreateUniqueStack(isForward ? 
			TabHistoryManager.Instance.ForwardItems : TabHistoryManager.Instance.BackItems, int.MaxValue);
		// The menu is rebuilt on every open, so it always reflects the history at that moment.
		menu.Items.Clear();
		foreach (var item in stackWithItemsUniqueByTabSubtabSelectionItem)
		{
			var menuItem = new MenuItem { Header = new HistoryItemConverter().Convert(item, null, null, null) };
			// Each handler captures its own item and direction, so a click jumps to that exact
			// entry.
			menuItem.Click += async (a, b) =>
			{
				await TabHistoryManager.Instance.GoToHistoryItem(item, isForward);
			};
										
			menu.Items.Add(menuItem);
			menuHadAtLeastOneEntry = true;
		}

		// An empty menu is closed immediately instead of showing as a blank popup.
		if (!menuHadAtLeastOneEntry)
		{
			// NOTE - if no items to display in the history menu, don't display anything
			menu.IsOpen = false;
		}
	}

	#endregion
}
