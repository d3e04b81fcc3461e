/*
 * Rich list control that keeps album rows selected in pairs. After a selection change, if one
 * album of a pair is selected, its partner is selected as well.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MOP;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for MoRichListUserCtrl.xaml
	/// </summary>
	public partial class MoRichListUserCtrl : UserControl
	{
		public MoRichListUserCtrl()
		{
			InitializeComponent();
		}

		void listBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ListBox listBox = sender as ListBox;

			// Detaching stops the additions below from calling this handler again. The finally
			// block reattaches it even if they throw.
			listBox.SelectionChanged -= new SelectionChangedEventHandler(listBox_SelectionChanged);

			try
			{
				var itemsToSelect = new List<UVItemViewModel>();

				var selectedAlbums = listBox.SelectedItems.OfType<UVItemViewModel>().Where(i=>i.IsAlbum).ToList();

				UVItemViewModel lastAlbum = null;
				foreach (var item in listBox.Items.OfType<UVItemViewModel>())
				{
					// Albums pair up in order, skipping non-album rows. With albums A, B, C, D and
					// only C selected, D is added. An odd last album has no partner.
					if (item.IsAlbum)
					{
						if (null == lastAlbum) lastAlbum = item;
						else
						{
							if (selectedAlbums.Contains(lastAlbum) && !selectedAlbums.Contains(item)) itemsToSelect.Add(item);
							else if (!selectedAlbums.Contains(lastAlbum) && selectedAlbums.Contains(item)) itemsToSelect.Add(lastAlbum);

							lastAlbum = null;
						}
					}
				}

				// Only additions are made. Deselecting one album while its partner stays selected
				// therefore selects it again.
				itemsToSelect.ForEach(i => listBox.SelectedItems.Add(i));
			}
			finally
			{
				listBox.SelectionChanged += new SelectionChangedEventHandler(listBox_SelectionChanged);
			}
		}
	}
}
