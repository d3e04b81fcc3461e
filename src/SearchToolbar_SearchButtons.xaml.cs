using BelsaTra.RSControls;
using SearchMusic;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for SearchToolbar_SearchButtons.xaml
	/// </summary>
	public partial class SearchToolbar_SearchButtons : UserControl
	{
		public Action<bool> ActionStartStopSearch { private get; set; }

		public SearchToolbar_SearchButtons()
		{
			InitializeComponent();
		}

		/// <summary>Raised when the search button is clicked (for views that run their own search).</summary>
		public event EventHandler SearchStarted;

		/// <summary>Raised when the stop button is clicked.</summary>
		public event EventHandler SearchStopped;

		private SearchMusicBusinessLogic businessLogic = null;

		/// <summary>
		/// Views that search through the search tab's business logic hand it in here; views that
		/// only listen to SearchStarted/SearchStopped leave it unset.
		/// </summary>
		public void setSearchBL(SearchMusicBusinessLogic businessLogic)
        {
			this.businessLogic = businessLogic;
		}

		private void buttonSearchText_Click(object sender, RoutedEventArgs e)
		{
			SearchStarted?.Invoke(this, EventArgs.Empty);
			businessLogic?.startSearchForCurrentProposal(true);
		}

		private void buttonStopSearch_Click(object sender, RoutedEventArgs e)
		{
			SearchStopped?.Invoke(this, EventArgs.Empty);
			businessLogic?.StopSearch(false);
		}
	}
}
