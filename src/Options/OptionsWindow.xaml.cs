/*
 * Options dialog whose view model holds the selected page and a scroll offset for each page.
 * Scrolling stores the offset on the selected page, and picking a page in the left list scrolls
 * back to its stored offset.
 */
using TormeraComponents;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Options
{
	/// <summary>
	/// Interaction logic for OptionsWindow.xaml
	/// </summary>
	public partial class OptionsWindow : WPFDialog
	{
		public OptionsWindow(Window owner)
		{
			// Owner is set before InitializeComponent, and the view model is created and its pages
			// loaded only after the visual tree exists.
			Owner = owner;
			InitializeComponent();
			DataContext = new OptionsVm();
			Vm.LoadPages(this);
		}

		public OptionsVm Vm => DataContext as OptionsVm;

		public OptionsPageTypes SelectedPage
		{
			get => Vm.SelectedPage.PageType;
			set => Vm.SelectPage(value);
		}

		private void leftNavi_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Only the first added item is used, and anything that is not an OptionsPage is
			// ignored.
			if (e.AddedItems.Count > 0 && e.AddedItems[0] is OptionsPage page)
			{
				pageScrollViewer.ScrollToVerticalOffset(page.VerticalScrollOffset);
			}
		}

		private void pageScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			if (sender is ScrollViewer scrollViewer)
			{
				Vm.SelectedPage.VerticalScrollOffset = scrollViewer.VerticalOffset;
			}
		}

		private void WPFDialog_Loaded(object sender, RoutedEventArgs e)
		{
			// Finds the ScrollViewer above the content and moves it up by 43 units through a
			// negative top margin.
			var scrollViewer = GUIUtils.FindAncestor<ScrollViewer>(Content as FrameworkElement, null);
			if (scrollViewer != null)
			{
				scrollViewer.Margin = new Thickness(0, -43, 0, 0);
			}
		}
	}
}
