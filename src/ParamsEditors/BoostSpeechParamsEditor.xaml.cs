/*
 * Editor for speech-boost job settings. The constructor replaces Manual mode with HighDialogue
 * before the XAML loads. Bindings read the IsEdited flag and the shared profile list. Picking an
 * audio track writes the stream's index into the job parameters and makes that stream the job's
 * current audio.
 */
using static TormeraBase.FFMpeg.VideoFileInfo;
using TormeraComponents;
using Capture;
using ImproveFiles;
using ImproveFiles.BoostSpeech;
using System.Collections.Generic;
using System.Windows;

namespace CytaRo.ParamsEditors;

public partial class BoostSpeechParamsEditor : ParamsEditorBase
{
    public static readonly DependencyProperty IsEditedProperty = DependencyProperty.Register(nameof(IsEdited), typeof(bool), typeof(BoostSpeechParamsEditor));

    public BoostSpeechParamsEditor(ImprovementJob job) : base(job)
    {
        // The swap runs before InitializeComponent, so no binding ever reads Manual as the
        // starting mode.
        if (Params.BoostMode == SpeechBoostMode.Manual)
            Params.BoostMode = SpeechBoostMode.HighDialogue;

        InitializeComponent();
    }

    /// <summary>
    /// The cast throws InvalidCastException if the job carries parameters of another improver type.
    /// </summary>
    public ImproveFiles.BoostSpeech.ImproverParams Params => (ImproveFiles.BoostSpeech.ImproverParams)Job.ImproverData.Params;

    public bool IsEdited
    {
        get => (bool)GetValue(IsEditedProperty);
        set => SetValue(IsEditedProperty, value);
    }
    public static IEnumerable<BoostSpeechProfile> Profiles => BoostSpeechProfile.Profiles;

    private void AudioTrackSwitch_AudioTrackSelected(object sender, AudioTrackEventArgs e)
    {
        // The track must be the nested Stream type, or this cast throws before either field is
        // written.
        Params.SourceStreamIndex = ((Stream)e.AudioStream).StreamIndex;
        Job.ImproverData.VideoInfo.CurrentAudio = e.AudioStream;
    }
}
