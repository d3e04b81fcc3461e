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

		private SearchMusicBusinessLogic businessLogic = null;

		/// <summary>
		/// Must be called before either button is clicked, because both handlers use businessLogic
		/// directly.
		/// </summary>
		public void setSearchBL(SearchMusicBusinessLogic businessLogic)
        {
			this.businessLogic = businessLogic;
		}

		private void buttonSearchText_Click(object sender, RoutedEventArgs e)
		{
			businessLogic.startSearchForCurrentProposal(true);
		}

		private void buttonStopSearch_Click(object sender, RoutedEventArgs e)
		{
			businessLogic.StopSearch(false);
		}
	}
}
