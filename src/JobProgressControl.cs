/*
 * Shows a job's progress and, for cloud jobs, a tooltip that breaks that progress into phases.
 * When ProgressItem changes, the control looks for a CloudProgress, either the item itself or one
 * of a collection's children, and shows the tooltip only when it finds one. Opening the tooltip
 * saves the progress bar's background and accent brushes, builds a list of phase rows, and binds
 * both brushes to gradient converters driven by the progress value. Closing the tooltip puts the
 * saved brushes back. JobProgressTextConverter builds the status text for any progress item,
 * covering pause states, percentage and remaining time.
 */
using TormeraBase.Progress;
using CytaRo.Converters;
using CytaRo.MediaManager.Converters;
using ImproveFiles.VideoImprover.Cloud;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace CytaRo;

public partial class JobProgressControl : UserControl
{
    public static readonly DependencyProperty ProgressItemProperty =
        DependencyProperty.Register(nameof(ProgressItem), typeof(ProgressItem), typeof(JobProgressControl), new(null, (d, e) => (d as JobProgressControl)!.OnProgressItemChanged()));

    public static readonly DependencyProperty CloudProgressProperty =
        DependencyProperty.Register(nameof(CloudProgress), typeof(CloudProgress), typeof(JobProgressControl));

    /// <summary>
    /// The default "0%" is a standard .NET percent format, so a value of 0.42 renders as "42%".
    /// </summary>
    public static readonly DependencyProperty PercentageStringFormatProperty =
            DependencyProperty.Register(nameof(PercentageStringFormat), typeof(string), typeof(JobProgressControl), new("0%"));

    private Brush? progressBackground;
    private Brush? progressAccentBrush;

    public JobProgressControl()
    {
        this.InitializeComponent();
    }

    public ProgressItem? ProgressItem
    {
        get => (ProgressItem?)this.GetValue(JobProgressControl.ProgressItemProperty);
        set => this.SetValue(JobProgressControl.ProgressItemProperty, value);
    }

    private void OnProgressItemChanged()
    {
        // For a collection, the first CloudProgress found in AllChildren is used; any other item
        // leaves CloudProgress null.
        this.CloudProgress = this.ProgressItem is CloudProgress cp ? cp :
            this.ProgressItem is ProgressCollection pc ? pc.AllChildren.OfType<CloudProgress>().FirstOrDefault() : null;

        this.CloudToolTip.Visibility = this.CloudProgress == null ? Visibility.Collapsed : Visibility.Visible;
    }

    public CloudProgress? CloudProgress
    {
        get => (CloudProgress?)this.GetValue(JobProgressControl.CloudProgressProperty);
        private set => this.SetValue(JobProgressControl.CloudProgressProperty, value);
    }

    public string PercentageStringFormat
    {
        get => (string)this.GetValue(JobProgressControl.PercentageStringFormatProperty);
        set => this.SetValue(JobProgressControl.PercentageStringFormatProperty, value);
    }

    /// <summary>
    /// Builds a horizontal gradient of solid colour bands, one per phase. Each band ends at the
    /// cumulative weight, divided by the current value for the foreground brush. The last phase
    /// adds 1 instead of its weight so it runs to the end. Example for the foreground with value
    /// 0.5 and weights 0.1, 0.2, 0.3: bands at 0–0.2, 0.201–0.601, 0.602–1.202, and 1.203–3.203.
    /// The background uses the raw weights at 20% opacity.
    /// </summary>
    private class GetCloudProgressBackgroundConverter(List<JobProgressControl.ProgressItemWrapper> progressItems, bool isBackground) : OneWayMultiConverter<double>
    {
        protected override object? Convert(double value, object? parameter)
        {
            // A zero value returns null, so the bound brush is null; this also avoids dividing by
            // zero for the foreground bands.
            if (value == 0)
                return null;

            var gradientBrush = new LinearGradientBrush()
            {
                StartPoint = new Point(0, 0),
                EndPoint = new Point(1, 0)
            };
            var sum = 0d;

            foreach (var progressItem in progressItems)
            {
                // The 0.001 nudge places each band's start stop just after the previous end stop,
                // so the colours switch abruptly instead of blending. It is skipped for the first
                // band.
                if (sum != 0)
                    sum += 0.001;
                gradientBrush.GradientStops.Add(new GradientStop(progressItem.Brush.Color, sum));
                sum += ((progressItem == progressItems.Last() ? 1 : progressItem.ProgressItem.GetNormalizedWeight()) / (isBackground ? 1 : value));
                gradientBrush.GradientStops.Add(new GradientStop(progressItem.Brush.Color, sum));
            }

            gradientBrush.Opacity = isBackground ? .2 : 1;
            return gradientBrush;
        }
    }

    /// <summary>
    /// Pairs a row's display text with its progress and colour for the tooltip list. IsMainItem is
    /// true only for the summary row, which wraps the CloudProgress itself.
    /// </summary>
    private class ProgressItemWrapper(string mainText, ProgressItem progressItem, SolidColorBrush brush)
    {
        public string MainText { get; } = mainText;
        public ProgressItem ProgressItem { get; } = progressItem;
        public SolidColorBrush Brush { get; } = brush;

        public bool IsMainItem => this.ProgressItem is CloudProgress;
    }

    private void WPFToolTip_Opened(object sender, RoutedEventArgs e)
    {
        // Without cloud progress there are no phases to show, so the bar keeps its current
        // brushes.
        if (this.CloudProgress == null)
            return;

        // Saved before the bindings below replace them, so CloudToolTip_Closed can restore them.
        this.progressBackground = this.progressBar.Background;
        this.progressAccentBrush = this.progressBar.GetValue(BelsaTra.RSControls.ControlExtensions.CheckedAccentBrushProperty) as Brush;

        var progressItems = new List<ProgressItemWrapper>();

        MultiBinding CreateMultiBinding(bool isBackground)
        {
            var mb = new MultiBinding();
            // The summary row is excluded because it stands for the whole job and has no brush.
            // The list is copied when this is called, so it must run only after all rows are
            // added.
            mb.Converter = new GetCloudProgressBackgroundConverter(progressItems.Except([progressItems.Last()]).ToList(), isBackground);
            // Binding to ProgressItem.Value redraws both gradients whenever progress changes.
            mb.Bindings.Add(new Binding(nameof(ProgressItem.Value)) { Source = this.ProgressItem });
            return mb;
        }

        progressItems.Add(new(GUIUtils.GetStringResource("ImprovementUC_JobProgress_ToolTip_Preprocessing"), this.CloudProgress.Preprocessing, Brushes.Magenta));
        // The waiting phase reuses the bar's own saved accent brush as its colour.
        progressItems.Add(new(GUIUtils.GetStringResource("ImprovementUC_JobProgress_ToolTip_Waiting"), this.CloudProgress.CloudWaiting, this.progressAccentBrush as SolidColorBrush));
        progressItems.Add(new(GUIUtils.GetStringResource("ImprovementUC_JobProgress_ToolTip_Processing"), this.CloudProgress.CloudProcessing, Brushes.DarkGreen));
        progressItems.Add(new(GUIUtils.GetStringResource("ImprovementUC_JobProgress_ToolTip_Postprocessing"), this.CloudProgress.Postprocessing, Brushes.Brown));
        progressItems.Add(new(GUIUtils.GetStringResource("ImprovementUC_JobProgress_ToolTip_Summary"), this.CloudProgress, null!));

        this.CloudDetailsView.SetBinding(ItemsControl.ItemsSourceProperty, new Binding() { Source = progressItems });
        this.CloudToolTip.Visibility = Visibility.Visible;

        this.progressBar.SetBinding(ProgressBar.BackgroundProperty, CreateMultiBinding(true));
        this.progressBar.SetBinding(ControlExtensions.CheckedAccentBrushProperty, CreateMultiBinding(false));
    }


    /// <summary>
    /// Only brushes that were saved are restored; setting them as local values replaces the
    /// multi-bindings installed when the tooltip opened.
    /// </summary>
    private void CloudToolTip_Closed(object sender, RoutedEventArgs e)
    {
        if (this.progressBackground != null)
            this.progressBar.Background = this.progressBackground;

        if (this.progressAccentBrush != null)
            this.progressBar.SetValue(BelsaTra.RSControls.ControlExtensions.CheckedAccentBrushProperty, this.progressAccentBrush);
    }
}

public class JobProgressTextConverter : Converters.OneWayMultiConverter<ProgressItem, string>
{
    protected override object? Convert(ProgressItem? progressItem, string stringFormat, object _)
    {
        if (progressItem == null)
            return null;

        var text = progressItem.MainText ?? "";

        // Pause states replace the main text, checked in the order paused, pausing, resuming.
        if (progressItem.IsPaused)
            text = GUIUtils.GetStringResource("ImprovementUC_JobProgress_Paused");
        else if (progressItem.IsPausing)
            text = GUIUtils.GetStringResource("ImprovementUC_JobProgress_Pausing");
        else if (progressItem.IsResuming)
            text = GUIUtils.GetStringResource("ImprovementUC_JobProgress_Resuming");

        // Values below 0.001 add no percentage, so a job that has not started shows no "0%".
        // Example: "Uploading" with value 0.256 and format "0%" gives "Uploading 26%".
        if (progressItem.Value >= 0.001)
        {
            text += $" {progressItem.Value.ToString(stringFormat)}";
        }

        if (progressItem.RemainingTime != null)
            text += " - " + GUIUtils.GetFormatedStringResource("ImprovementUC_JobProgress_RemainingTime", GetPlaylistDurationConverter.ToStringRounded(progressItem.RemainingTime.Value));

        // Trim removes the leading space that appears when the main text is empty.
        return text.Trim();
    }
}
