/*
 * Sets up the stem splitter editor. A single track collection feeds both the track list view and
 * the play control through its mixer. The file also provides one-way converters: stem types to
 * icons and names, and improved item collections to track collections.
 */
using CytaRo.Converters;
using ImproveFiles.StemSplitter;
using System.Windows;
using ImproveFiles.Preview;
using CytaRo.ParamsEditors.AudioImprover;
	
namespace CytaRo.ParamsEditors.StemSplitter;

public partial class StemSplitterEditor
{
	public StemSplitterEditor(ImproveFiles.ImprovementJob job) : base(job)
	{
		InitializeComponent();

		// The track collection owns the mixer its tracks are added to; the play control drives it.
		var tracks = new AudioTrackCollection(StemSplitterBs.CurrentImprovedItems);
		AudioTracksView.AudioTracks = tracks;
		playControl.PlayerController = tracks.Mixer;
		// Disposing on Unloaded ties the mixer's output device to the editor's time in the visual
		// tree.
		this.Unloaded += (_, _) => tracks.Mixer.Dispose();
	}
}

/// <summary>
/// Icon and name lookups both delegate to the shared GUI helper for the bound stem type.
/// </summary>
public class GetStemIconConverter : OneWayConverter<eStemType>
{
	protected override object Convert(eStemType type, object parameter =null) => ImprovementsHelperGUI.GetStemTypeIcon(type);
}

public class GetStemTypeNameConverter : OneWayConverter<eStemType>
{
	protected override object Convert(eStemType type, object parameter =null) => ImprovementsHelperGUI.GetStemTypeName(type);
}

public class ImprovedItemsToAudioTracksConverter : OneWayConverter<ImprovedItemCollection>
{
	protected override object Convert(ImprovedItemCollection source, object parameter)
	{
		// Each conversion builds a new collection, so every update of the bound source yields a
		// fresh set of tracks.
		return new AudioTrackCollection(source);
	}
}
