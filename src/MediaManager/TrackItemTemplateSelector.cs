/*
 * Picks one of four settable data templates for a track item by its display layout. The item is
 * resolved to a media file view model, its display data gives a layout through the layout
 * converter, and the layout chooses the template.
 */
using System.Windows;
using System.Windows.Controls;
using CytaRo.ItemDisplay;
using MediaManager.ItemDisplay;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager;

public class TrackItemTemplateSelector : DataTemplateSelector
{
	public DataTemplate MusicLayoutTemplate { get; set; }
	public DataTemplate MoviesLayoutTemplate { get; set; }
	public DataTemplate SeriesLayoutTemplate { get; set; }
	public DataTemplate OtherLayoutTemplate { get; set; }

	public override DataTemplate SelectTemplate(object item, DependencyObject container)
	{
		// Items that do not resolve to a MediaFileVm get the default template from the base
		// selector.
		if (CommandsCenterBase.GetFile(item) is not MediaFileVm mediaFileVm)
		{
			return base.SelectTemplate(item, container);
		}

		// The explicit cast throws InvalidCastException if ItemDisplayData is some other non-null
		// type.
		ItemDisplayLayout layout = GetItemDisplayLayoutConverter.GetLayout((MoItemDisplayData)mediaFileVm.ItemDisplayData, null);

		// A layout outside the four named values falls back to the base template, and a template
		// property left unset yields null.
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
