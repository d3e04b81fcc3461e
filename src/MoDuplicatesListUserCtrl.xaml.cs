/*
 * Code-behind for the duplicates list. The user control reads its row height from its resources.
 * The list view control makes the first row of its view model the current playing item.
 */
using System.Windows.Controls;
using System.Windows.Markup;
using BelsaTra.Utils;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for MoDuplicatesListUserCtrl.xaml
	/// </summary>
	public partial class MoDuplicatesListUserCtrl : UserControl
	{
		public MoDuplicatesListUserCtrl()
		{
			InitializeComponent();
		}

		public double getItemHeight()
		{
			var height = (double)GUIUtils.GetResource("DuplicateListViewItemHeight", Resources);
			return height;
		}
	}

	class MoDuplicatesListViewCtrl : MoListViewCtrl
	{
		public MoDuplicatesListViewCtrl()
			: base("DuplicatesListViewCtrl")
		{
		}

		public void setAsCurrentPlaylist()
		{
			var vm = (MOP.UVListViewModel)this.DataContext;

			// Needs a DataContext of UVListViewModel whose Items is a Collection<UVItemViewModel>
			// with at least one entry. Another type throws InvalidCastException, and an empty list
			// throws ArgumentOutOfRangeException.
			var firstItem = ((System.Collections.ObjectModel.Collection<MOP.UVItemViewModel>)vm.Items)[0];

			this.Focus();

			TormeraComponents.ItemDisplayAndPlayerBusinessLogic.Instance.setCurrentPlayingItemX(playListImpl, firstItem);
		}

	}
}
