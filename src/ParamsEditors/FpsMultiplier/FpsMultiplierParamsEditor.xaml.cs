/*
 * Editor for FPS-multiplication jobs, plus two one-way converters that format frame rates and
 * speeds for display.
 */
using ImproveFiles.MultiplyFps;
using System;
using ImproveFiles;

namespace CytaRo.ParamsEditors.FpsMultiplier;

public partial class FpsMultiplierParamsEditor : ParamsEditorBase
{
    public FpsMultiplierParamsEditor(ImprovementJob job) : base(job)
    {
        InitializeComponent();
    }
}

public class VideoFpsToStringConverter : Converters.OneWayConverter<VideoFps>
{
    /// <summary>
    /// Formats with two decimals, so 29.97 becomes "29.97 fps" and 30 becomes "30.00 fps".
    /// </summary>
    protected override object Convert(VideoFps value, object parameter) => $"{value.Fps:0.00} fps";
}

public class VideoSpeedToStringConverter : Converters.OneWayConverter<double>
{
    /// <summary>
    /// The int cast truncates toward zero: 1.5 gives "150%", and 0.999 gives "99%".
    /// </summary>
    protected override object Convert(double value, object parameter) => $"{(int)(value * 100)}%";
}
