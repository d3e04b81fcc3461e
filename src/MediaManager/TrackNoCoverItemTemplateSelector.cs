/*
 * Maps a track item to a data template from its display layout. It resolves the item to a media
 * file view model, gets the layout from that model's display data, and returns whichever of its
 * four template properties matches.
 */
using System.Windows;
using System.Windows.Controls;
using CytaRo.ItemDisplay;
using MediaManager.ItemDisplay;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager;

public class TrackNoCoverItemTemplateSelector : DataTemplateSelector
{
	public DataTemplate MusicLayoutTemplate { get; set; }
	public DataTemplate MoviesLayoutTemplate { get; set; }
	public DataTemplate SeriesLayoutTemplate { get; set; }
	public DataTemplate OtherLayoutTemplate { get; set; }

	public override DataTemplate SelectTemplate(object item, DependencyObject container)
	{
		// Anything that does not resolve to a MediaFileVm is handed to the base selector's default
		// choice.
		if (CommandsCenterBase.GetFile(item) is not MediaFileVm mediaFileVm)
		{
			return base.SelectTemplate(item, container);
		}

		// ItemDisplayData must be a MoItemDisplayData here; any other non-null type makes the cast
		// throw InvalidCastException.
		ItemDisplayLayout layout = GetItemDisplayLayoutConverter.GetLayout((MoItemDisplayData)mediaFileVm.ItemDisplayData, null);

		// Unlisted layout values use the base template, and an unassigned template property
		// returns null for its layout.
		DataTemplate template = layout switch
		{
			ItemDisplayLayout.Music => MusicLayoutTemplate,
			ItemDisplayLayout.Movies => MoviesLayoutTemplate,
			ItemDisplayLayout.Series => SeriesLayoutTemplate,
			ItemDisplayLayout.Other => OtherLayoutTemplate,
			_ => base.SelectTemplate(item, container)
		};

		return template;
	}
}
