/*
 * Genre item that enables MoveItemIfMouseOverAndZoom and registers its own type as the default
 * style key.
 */
using TormeraComponents;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.MusicUniverse
{
	public class MusicUniverse_Genre : MusicUniverseItem
	{
		public MusicUniverse_Genre(MusicUniverseGenreItemData dataModel) : base(dataModel)
		{
			MoveItemIfMouseOverAndZoom = true;
		}

		static MusicUniverse_Genre()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(MusicUniverse_Genre), new FrameworkPropertyMetadata(typeof(MusicUniverse_Genre)));
		}
	}

}
