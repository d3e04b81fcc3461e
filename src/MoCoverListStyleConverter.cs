/*
 * Multi-value converter that picks a cover list style. It reads only values[0] as a
 * UVListViewModel and takes the current tab from the tab business logic. Null means no style.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using MOP;
using System.Windows;

namespace CytaRo
{
	public class MoCoverListStyleConverter : IMultiValueConverter
	{
		public Style Style_MusicLargeImages { get; set; }
		public Style Style_MusicSmallImages { get; set; }
		public Style Style_MaELargeImages { get; set; }

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values.Length > 0 && values[0] is MOP.UVListViewModel)
			{
				MOP.UVListViewModel vm = values[0] as MOP.UVListViewModel;

				var tabvm = MOP.MoTabHolder.MoTabBusinessLogic.getViewModel();
				if (tabvm.UIState.MoTab == MOP.MoTab.MUSIC)
				{
					// In the music tab, only RICH_LIST views branch on display type. A rich list
					// with neither LARGE nor SMALL gets null. Every other view type falls through
					// to the large-image style.
					switch (vm.ViewType)
					{
						case MoView.RICH_LIST:
							switch (vm.ItemDisplayType)
							{
								case MOP.ItemDisplayType.LARGE:
									return Style_MusicLargeImages;

								case MOP.ItemDisplayType.SMALL:
									return Style_MusicSmallImages;

								default:
									return null;
							}
					}

					return Style_MusicLargeImages;
				}
				else if (tabvm.UIState.MoTab == MOP.MoTab.MOVIES)
				{
					// The movies tab uses one style for every view type and display type.
					return Style_MaELargeImages;
				}

				// Tabs other than music and movies get no style.
				return null;
			}

			return null;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new System.NotSupportedException();
		}
	}
}
