/*
 * Base control for job parameter editors. The constructor stores the job first, because Vm is read
 * through Job's ParamsEditorBs, and then uses that view model as the DataContext. Create maps each
 * job type to its editor class. When the control becomes visible, the business logic is
 * initialized and the view model is refreshed. When it is hidden, cleanup runs.
 */
using ImproveFiles;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors;

public class ParamsEditorBase : UserControl
{
    protected ParamsEditorBase(ImprovementJob job)
    {
        Job = job;
        // Vm is read here, so Job must already be assigned.
        DataContext = Vm;
        IsVisibleChanged += OnIsVisibleChanged;
    }

    public ImprovementJob Job { get; }

    public ParamsEditorBs BusinessLogic => Job.ParamsEditorBs;

    public ParamsEditorVm Vm => BusinessLogic.Vm;

    /// <summary>
    /// A null job yields null through job?.Type. Any type not listed gets FallbackParamsEditor.
    /// Mono and stereo conversion share one editor, and all four test types share
    /// TestJobParamsEditor.
    /// </summary>
    public static ParamsEditorBase Create(ImprovementJob job) => job?.Type switch
    {
        JobTypes.BoostSpeech => new BoostSpeechParamsEditor(job),
        JobTypes.UpscaleVideo => new UpscaleVideo.UpscaleVideoParamsEditor(job),
        JobTypes.SampleRate => new SampleRate.SampleRateParamsEditor(job),
        JobTypes.MultiplyFps => new FpsMultiplier.FpsMultiplierParamsEditor(job),
        JobTypes.Normalize => new Normalize.NormalizeParamsEditor(job),
        JobTypes.ColorImprover => new ColorImprover.ColorImproverParamsEditor(job),
        JobTypes.FaceDetection => new FaceDetection.FaceDetectionParamsEditor(job),
        JobTypes.FaceRestoration => new FaceRestoration.FaceRestorationParamsEditor(job),
        JobTypes.ConvertMono or JobTypes.ConvertStereo => new Convert.ConvertParamsEditor(job),
        JobTypes.StemSplitter => new StemSplitter.StemSplitterEditor(job) ,
        JobTypes.LyricsSync => new LyricsSync.LyricsSyncParamsEditor(job),
        JobTypes.AudioEffects => new AudioEffects.AudioEffectsParamsEditor(job),
        JobTypes.TestJob or JobTypes.TestVideoJob or JobTypes.TestErrorSuccessJob or JobTypes.TestErrorFailJob 
            => new TestJob.TestJobParamsEditor(job),
        null => null,
        _ => new FallbackParamsEditor(job)
    };

    /// <summary>
    /// UpdateVm runs only after InitializeAsync finishes. Exceptions are caught and logged, because
    /// an exception escaping an async void handler is rethrown on the dispatcher.
    /// </summary>
    private async void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        try
        {
            if ((bool)e.NewValue)
            {
                await BusinessLogic.InitializeAsync();

                BusinessLogic.UpdateVm();
            }
            else
            {
                await BusinessLogic.CleanupAsync();
            }
        }
        catch (Exception exc)
        {
            ImproverBase.Logger.ErrorExt(exc);
        }
    }
}
