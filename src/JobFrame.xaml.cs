/*
 * Hosts the two-step job configuration inside the main window's secondary frame, backed by a
 * ConfigJobVm. Show either opens the frame or finishes the view model unsuccessfully. The back
 * button returns from the second step to the first or finishes. The converters pick the title text
 * and choose which page user control to show.
 */
using CytaRo.Converters;
using CytaRo.MediaManager.Converters;
using BelsaTra.Utils;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo;

public partial class JobFrame : UserControl
{

    public JobFrame()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Returns null when DataContext is not a ConfigJobVm; the members below use the null-forgiving
    /// operator and rely on Show having set it.
    /// </summary>
    public ConfigJobVm Vm => base.DataContext as ConfigJobVm;

    private void back_Click(object sender, RoutedEventArgs e)
    {
        // In Change mode, Back never returns to the first step and instead finishes
        // unsuccessfully.
        if (this.Vm!.IsSecondStep && this.Vm.Type != ConfigJobVm.WindowType.Change)
        {
            this.Vm.IsSecondStep = false;
            return;
        }

        this.Finish(false);
    }

    public static void Show(ConfigJobVm vm)
    {
        // A default Type, or a main window that is not a MainWnd, gives the frame nowhere to
        // appear, so the view model is finished with failure right away.
        if (vm.Type == default || Application.Current.MainWindow is not MainWnd mw)
        {
            vm.Finish(false);
            return;
        }

        var jobFrame = new JobFrame()
        {
            DataContext = vm
        };

        mw.ShowSecondaryFrame(jobFrame);
    }

    public async void Finish(bool success)
    {
        // The view model is finished only after Exit completes; because this method is async void,
        // an exception here cannot be observed by the caller.
        await this.windowButtons.Exit(false);
        this.Vm!.Finish(success);
    }
}

public class JobFrameTitleConverter : Converters.OneWayConverter<ConfigJobVm>
{
    protected override object? Convert(ConfigJobVm vm, object _)
    {
        // With one file, a parent titled "Clip" with a positive duration gives "Clip - " followed
        // by the formatted duration. Without a title, the source file name is used. More files, or
        // no parent, fall back to the count-based format resource.
        if (vm.FileCount == 1)
        {
            var parent = vm.JobParents.FirstOrDefault();
            if (parent != null)
            {
                var title = parent.Title ?? System.IO.Path.GetFileName(parent.Source.FilePath) ?? "";
                var durationString = parent.FileDuration > TimeSpan.Zero ? $" - {GetDurationConverter.ToString(parent.FileDuration!.Value)}" : string.Empty;
                return title + durationString;
            }
        }

        return GUIUtils.GetFormatedStringResource("ImprovementUC_ChooseImprovementWindow_FilesFormat", vm.FileCount);
    }
}

public class JobFrameContentConverter : Converters.OneWayConverter<bool>
{
    /// <summary>
    /// Each conversion creates a new user control, so toggling IsSecondStep rebuilds the page and
    /// discards its visual state.
    /// </summary>
    protected override object? Convert(bool isSecondStep, object _)
    {
        if (!isSecondStep)
            return new ChooseJobUserControl();
        else
            return new ConfigureJobUserControl();
    }
}
