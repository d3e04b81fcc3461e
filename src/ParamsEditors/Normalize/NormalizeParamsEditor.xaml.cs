/*
 * Editor for normalization jobs that mirrors the global NormalizeDb setting into
 * DefaultNormalizationVolume. It reads the setting once in the constructor, again on Loaded, and
 * then on every one-second timer tick. Unloaded stops the timer and Loaded restarts it. A button
 * opens the audio-devices options page, and the next tick shows any change made there.
 */
using TormeraComponents;
using ImproveFiles;
using ImproveFiles.Normalize;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Threading;

namespace CytaRo.ParamsEditors.Normalize;

public partial class NormalizeParamsEditor : ParamsEditorBase
{
    /// <summary>
    /// IsEnabled in the initializer starts the timer at construction, before Loaded. Ticks only
    /// sync once the constructor attaches the handler.
    /// </summary>
    private DispatcherTimer syncGlobalNormalizeTimer = new()
    {
        Interval = TimeSpan.FromSeconds(1),
        IsEnabled = true
    };

    public NormalizeParamsEditor(ImprovementJob job) : base(job)
    {
        InitializeComponent();
        // Syncing right away gives bindings the current value before the first tick, one second
        // later.
        SyncGlobalNormalizeValue();
        syncGlobalNormalizeTimer.Tick += (s, e) => SyncGlobalNormalizeValue();
        Loaded += (s, e) =>
        {
            SyncGlobalNormalizeValue();
            syncGlobalNormalizeTimer.Start();
        };
        Unloaded += (s, e) => syncGlobalNormalizeTimer.Stop();
    }

    public static readonly DependencyProperty DefaultNormalizationVolumeProperty = DependencyProperty.Register(nameof(DefaultNormalizationVolume), typeof(double), typeof(NormalizeParamsEditor));

    public ImproveFiles.Normalize.ImproverParams Params => (ImproveFiles.Normalize.ImproverParams)Job.ImproverData.Params;

    private void SyncGlobalNormalizeValue()
    {
        var val = ManagedConfig.FinalizeConfig.Instance.NormalizeDb;
        // Returns early when the setting is unchanged, so the property is written only when the
        // config value differs.
        if (DefaultNormalizationVolume == val)
            return;

        DefaultNormalizationVolume = val;
    }

    public double DefaultNormalizationVolume
    {
        get => (double)GetValue(DefaultNormalizationVolumeProperty);
        set => SetValue(DefaultNormalizationVolumeProperty, value);
    }

    private void changeNormalizationVolume_Click(object sender, RoutedEventArgs e)
    {
        TormeraOptionsDialogHelper.openOptionsDialogPage(OptionsPageTypes.TabAudioDevices);
    }
}
