/*
 * Chooses the items source for a playlist view. Without appending new recordings it is the
 * playlist's own list. With appending it is a composite of active improvement jobs, then
 * processing items, then the playlist's tracks. A missing view gives null.
 */
using System.Windows.Data;
using TormeraComponents;
using CytaRo.Converters;
using ImproveFiles;
using MediaManager.TabPlaylists;

namespace CytaRo.MediaManager;

public class GetPlaylistItemsSourceConverter : OneWayMultiConverter<TrackRichView_Playlist, bool>
{
	protected override object Convert(TrackRichView_Playlist trackRichView, bool appendNewRecordings, object _)
	{
		if (trackRichView == null)
		{
			return null;
		}

		if (appendNewRecordings)
		{
			// CompositeCollection lists its containers in order, so in-progress jobs and
			// processing items appear above the existing tracks.
			CompositeCollection source =
			[
				new CollectionContainer
				{
					Collection = IImproveFilesBs.Instance.Vm.ActiveJobsViewSource.View
				},

				new CollectionContainer
				{
					Collection = PPQDataModel.Instance.ProcessingItems
				},

				new CollectionContainer
				{
					Collection = trackRichView.ObservableList
				}
			];

			return source;
		}

		return trackRichView.ObservableList;
	}

	/// <summary>
	/// Overrides the base fallback so that case also yields null, the same as a missing playlist
	/// view.
	/// </summary>
	protected override object DoNothing()
	{
		return null;
	}
}
