/*
 * Extends the tiled wrap panel with width and height settings for five tile kinds and limits which
 * items it lets the user navigate to. Each size is a dependency property whose change makes WPF
 * redo measure and arrange, so the panel's layout refreshes when a size is set. Defaults are 400
 * wide by 50 high for the preferred, long-slim and slim tiles, 400 by 100 for capture tiles and
 * 100 by 50 for small capture tiles.
 */
using System.Windows;
using System.Windows.Controls;
using BelsaTra.RSControls;

namespace CytaRo
{
	public class GlobalVirtualizingWrapPanel : VirtualWrapPanelWithTilesAndLines
	{
		/// <summary>
		/// Wrapper around PreferredTileWidthProperty; GetValue returns the 400 default until a
		/// value is set locally, by a style or by a binding.
		/// </summary>
		public double PreferredTileWidth {
			get { return (double)GetValue(PreferredTileWidthProperty); }
			set { SetValue(PreferredTileWidthProperty, value); }
		}

		/// <summary>
		/// Registered as attached with the base panel type as owner; AffectsMeasure and
		/// AffectsArrange make a new value invalidate measure and arrange, so the panel lays itself
		/// out again.
		/// </summary>
		public static readonly DependencyProperty PreferredTileWidthProperty =
			DependencyProperty.RegisterAttached("PreferredTileWidth", typeof(double), typeof(VirtualWrapPanelWithTilesAndLines),
				new FrameworkPropertyMetadata(400d,
				  FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

		public double PreferredTileHeight {
			get { return (double)GetValue(PreferredTileHeightProperty); }
			set { SetValue(PreferredTileHeightProperty, value); }
		}

		/// <summary>
		/// Default 50, giving a 400 by 50 preferred tile unless overridden.
		/// </summary>
		public static readonly DependencyProperty PreferredTileHeightProperty =
			DependencyProperty.RegisterAttached("PreferredTileHeight", typeof(double), typeof(VirtualWrapPanelWithTilesAndLines),
				new FrameworkPropertyMetadata(50d,
				  FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));


		public double LongSlimTileWidth {
			get { return (double)GetValue(LongSlimTileWidthProperty); }
			set { SetValue(LongSlimTileWidthProperty, value); }
		}

		/// <summary>
		/// Long-slim tiles default to the same 400 by 50 as the preferred tile; they differ only
		/// once one of the pair is set.
		/// </summary>
		public static readonly DependencyProperty LongSlimTileWidthProperty =
			DependencyProperty.RegisterAttached("LongSlimTileWidth", typeof(double), typeof(VirtualWrapPanelWithTilesAndLines),
				new FrameworkPropertyMetadata(400d,
				  FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

		public double LongSlimTileHeight {
			get { return (double)GetValue(LongSlimTileHeightProperty); }
			set { SetValue(LongSlimTileHeightProperty, value); }
		}

		public static readonly DependencyProperty LongSlimTileHeightProperty =
			DependencyProperty.RegisterAttached("LongSlimTileHeight", typeof(double), typeof(VirtualWrapPanelWithTilesAndLines),
				new FrameworkPropertyMetadata(50d,
				  FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));


		public double SlimTileWidth {
			get { return (double)GetValue(SlimTileWidthProperty); }
			set { SetValue(SlimTileWidthProperty, value); }
		}

		/// <summary>
		/// Slim tiles also default to 400 by 50, so the three tile kinds have the same size until
		/// configured.
		/// </summary>
		public static readonly DependencyProperty SlimTileWidthProperty =
			DependencyProperty.RegisterAttached("SlimTileWidth", typeof(double), typeof(VirtualWrapPanelWithTilesAndLines),
				new FrameworkPropertyMetadata(400d,
				  FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

		public double SlimTileHeight {
			get { return (double)GetValue(SlimTileHeightProperty); }
			set { SetValue(SlimTileHeightProperty, value); }
		}

		public static readonly DependencyProperty SlimTileHeightProperty =
			DependencyProperty.RegisterAttached("SlimTileHeight", typeof(double), typeof(VirtualWrapPanelWithTilesAndLines),
				new FrameworkPropertyMetadata(50d,
				  FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

		public double CaptureTileWidth {
			get { return (double)GetValue(CaptureTileWidthProperty); }
			set { SetValue(CaptureTileWidthProperty, value); }
		}

		/// <summary>
		/// Capture tiles are twice as tall by default: 400 by 100.
		/// </summary>
		public static readonly DependencyProperty CaptureTileWidthProperty =
			DependencyProperty.RegisterAttached("CaptureTileWidth", typeof(double), typeof(VirtualWrapPanelWithTilesAndLines),
				new FrameworkPropertyMetadata(400d,
				  FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

		public double CaptureTileHeight {
			get { return (double)GetValue(CaptureTileHeightProperty); }
			set { SetValue(CaptureTileHeightProperty, value); }
		}

		public static readonly DependencyProperty CaptureTileHeightProperty =
			DependencyProperty.RegisterAttached("CaptureTileHeight", typeof(double), typeof(VirtualWrapPanelWithTilesAndLines),
				new FrameworkPropertyMetadata(100d,
				  FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

		public double CaptureSmallTileWidth {
			get { return (double)GetValue(CaptureSmallTileWidthProperty); }
			set { SetValue(CaptureSmallTileWidthProperty, value); }
		}

		/// <summary>
		/// Small capture tiles default to 100 wide, a quarter of a capture tile's width, with half
		/// its height below.
		/// </summary>
		public static readonly DependencyProperty CaptureSmallTileWidthProperty =
			DependencyProperty.RegisterAttached("CaptureSmallTileWidth", typeof(double), typeof(VirtualWrapPanelWithTilesAndLines),
				new FrameworkPropertyMetadata(100d,
				  FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

		public double CaptureSmallTileHeight {
			get { return (double)GetValue(CaptureSmallTileHeightProperty); }
			set { SetValue(CaptureSmallTileHeightProperty, value); }
		}

		/// <summary>
		/// Default 50, so a small capture tile is 100 by 50.
		/// </summary>
		public static readonly DependencyProperty CaptureSmallTileHeightProperty =
			DependencyProperty.RegisterAttached("CaptureSmallTileHeight", typeof(double), typeof(VirtualWrapPanelWithTilesAndLines),
				new FrameworkPropertyMetadata(50d,
				  FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

		// Used to only enable certain not fully supported features.
		protected override bool allowNavigateToItem(object item)
		{
			// True only for radio server items, TV programs, podcast GUI items and television
			// channels, including subclasses of these types; any other item gets false from this
			// check.
			return item is TormeraComponents.AutoRipContext.RTListServerItem
				|| item is TVPrograms.TVProgramItem
				|| item is TormeraComponents.PodcastGUIItemBase
				|| item is MusicTelevision.TelevisionChannel
				;
		}

		/// <summary>
		/// Does no work beyond the base constructor.
		/// </summary>
		public GlobalVirtualizingWrapPanel() : base()
		{

		}
	}
}
