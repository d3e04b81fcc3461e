/*
 * Popup that lists sort order choices. Init must run first to build the view model from a
 * CaptureVideoSortOrder. Open then shows the popup with the current item preselected, and a left
 * click stores the clicked item, reports it through SortOrderChanged and closes the popup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using ManagedInterfaces;


namespace CytaRo
{

	/// <summary>
	/// Interaction logic for CaptureVideoSortOrderPopup.xaml
	/// </summary>
	public partial class CaptureVideoSortOrderPopup : Popup
	{
		public CaptureVideoSortOrderPopup()
		{
			InitializeComponent();
		}

		public void Init(CaptureVideoSortOrder sortOrder)
		{
			_viewModel = new CaptureVideoSortOrderViewModel(sortOrder);

			this.DataContext = _viewModel;
		}

		public void Open()
		{
			IsOpen = true;
			StaysOpen = true;
			listBoxItems.SelectedItem = ViewModel.SelectedItem;
		}
		public void Close()
		{
			// Only StaysOpen is cleared here, so the popup closes on the next click outside it
			// rather than at once.
			StaysOpen = false;
		}

		public event SortOrderChangedDelegate SortOrderChanged;

		private void listBoxItems_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (_viewModel == null) return;

			CaptureVideoSortOrderViewModel.SortOrderItem item = listBoxItems.SelectedItem as CaptureVideoSortOrderViewModel.SortOrderItem;
			ViewModel.SelectedItem = item;

			if (SortOrderChanged != null)
				SortOrderChanged(item);
			IsOpen = false;
		}

		public CaptureVideoSortOrderViewModel ViewModel
		{
			get { return _viewModel; }
		}

		CaptureVideoSortOrderViewModel _viewModel;
	}
}
