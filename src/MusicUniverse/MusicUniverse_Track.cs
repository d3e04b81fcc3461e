/*
 * Track item with no behavior beyond the base item, apart from registering its own type as its
 * default style key.
 */
using TormeraComponents;
using System.Windows;

namespace CytaRo.MusicUniverse
{
	public class MusicUniverse_Track : MusicUniverseItem
	{
		public MusicUniverse_Track(MusicUniverseTrackItemData dataModel) : base(dataModel)
		{
			
		}

		static MusicUniverse_Track()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(MusicUniverse_Track), new FrameworkPropertyMetadata(typeof(MusicUniverse_Track)));
		}
	}
}
