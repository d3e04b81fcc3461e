using CytaRo.Converters;
using ImproveFiles.StemSplitter;
using System.Windows;
using ImproveFiles.Preview;
using CytaRo.ParamsEditors.AudioImprover;
	
namespace CytaRo.ParamsEditors.StemSplitter;

public partial class StemSplitterEditor
{
	public StemSplitterEditor()
	{
		InitializeComponent();

		var mixer = new StemMixer();
		AudioTracksView.ImprovedItems = StemSplitterBs.CurrentImprovedItems;
		AudioTracksView.MixerController = mixer;
		this.Unloaded += (_, _) => mixer.Dispose();
	}
}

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
		return new AudioTrackCollection(source);
	}
}
