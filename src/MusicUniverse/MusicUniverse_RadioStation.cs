/*
 * Radio station item that adds no behavior beyond the base item and registers its own type as its
 * default style key.
 */
using TormeraComponents;
using System.Windows;

namespace CytaRo.MusicUniverse
{
	public class MusicUniverse_RadioStation : MusicUniverseItem
	{
		public MusicUniverse_RadioStation(MusicUniverseRadioStationItemData dataModel) : base(dataModel)
		{
		}

		static MusicUniverse_RadioStation()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(MusicUniverse_RadioStation), new FrameworkPropertyMetadata(typeof(MusicUniverse_RadioStation)));
		}
	}
}
