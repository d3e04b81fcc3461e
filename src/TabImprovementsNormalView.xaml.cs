/*
 * Code-behind for the improvements view. A dependency property bound to ActiveVm.QueueState
 * recomputes the visibility, enabled state, text and style of the start, stop, pause and resume
 * buttons whenever the state changes, and once more on load. Drag enter, leave and drop toggle a
 * drop overlay and detach or restore the scrollable header content. The button handlers confirm
 * stop and pause with task dialogs, check the daily limit before starting, and pass DVD ripping to
 * the business logic supplied through setDVDRipBL.
 */
using TaskDialogInterop;
using TaskDialog = TaskDialogInterop.TaskDialog;
using TormeraComponents;
using TormeraComponents.TaskDialogs;
using CytaRo.Converters;
using CytaRo.MediaManager;
using Dialog_API;
using DVDRip;
using ImproveFiles;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace CytaRo;

/// <summary>Interaction logic for TabImprovementsNormalView.xaml</summary>
public partial class TabImprovementsNormalView
{
    /// <summary>
    /// Each change of the bound value calls OnActiveQueueStateChanged; the as-cast skips other
    /// owner types.
    /// </summary>
    public static readonly DependencyProperty ActiveQueueStateProperty =
        DependencyProperty.Register("ActiveQueueState", typeof(QueueStates),
        typeof(TabImprovementsNormalView), new PropertyMetadata((d, _) =>
            (d as TabImprovementsNormalView)?.OnActiveQueueStateChanged()));

    private IDVDRipBusinessLogic dvdRipBusinessLogic;
    public ImproveFilesVm Vm => DataContext as ImproveFilesVm;
    public TabConverterViewModel ConvertVm { get; }

    public TabImprovementsNormalView(TabConverterViewModel convertVm)
    {
        InitializeComponent();
        AllowDrop = true;

        CommonPlayListImpl.SetPlayList(listbox_Audiobooks,
            new CustomPlaylistForListBox(listbox_Audiobooks));

        ConvertVm = convertVm;

        // The path is relative to DataContext, so the property follows whichever jobs model
        // ActiveVm points to, including after DataContext is set later by the tab.
        SetBinding(ActiveQueueStateProperty, new Binding("ActiveVm.QueueState"));
    }

    public QueueStates ActiveQueueState
    {
        get => (QueueStates)GetValue(ActiveQueueStateProperty);
        private set => SetValue(ActiveQueueStateProperty, value);
    }
    /// <summary>
    /// Derives all four queue buttons from the flag set, for example with Paused as the only flag:
    /// start and pause collapse, resume shows with the ResumeQueue text and, being the only large
    /// button left, gets the action style.
    /// </summary>
    private void OnActiveQueueStateChanged()
    {
        var state = ActiveQueueState;

        // A zero state (no flags) still shows start, but the next step keeps it disabled.
        startQueueBtn.Visibility = state.HasFlag(QueueStates.Waiting) || state == 0 ?
            Visibility.Visible : Visibility.Collapsed;

        // Start is enabled only when the view model allows another job and at least one flag is
        // set.
        startQueueBtn.IsEnabled = Vm.CanRunAnotherJob && state != 0;

        stopQueueBtn.Visibility = state.HasFlag(QueueStates.Running) ?
            Visibility.Visible : Visibility.Collapsed;

        pauseQueueBtn.Visibility = state.HasFlag(QueueStates.Pausable) || state.HasFlag(QueueStates.Pausing) ?
            Visibility.Visible : Visibility.Collapsed;

        pauseQueueBtn.IsEnabled = !state.HasFlag(QueueStates.Pausing);

        pauseQueueBtn.Content = GUIUtils.GetStringResource(state.HasFlag(QueueStates.Pausing) ?
            "ImprovementUC_JobProgress_Pausing" : "ImprovementUC_Commands_PauseQueue");

        resumeQueueBtn.Visibility = state.HasFlag(QueueStates.Paused) || state.HasFlag(QueueStates.Resuming) ?
            Visibility.Visible : Visibility.Collapsed;

        resumeQueueBtn.IsEnabled = !state.HasFlag(QueueStates.Resuming);

        // The Resuming text takes priority; otherwise the text depends on whether pause is also
        // visible.
        resumeQueueBtn.Content = GUIUtils.GetStringResource(
            state.HasFlag(QueueStates.Resuming) ? "ImprovementUC_JobProgress_Resuming" :
            pauseQueueBtn.Visibility == Visibility.Visible ? "ImprovementUC_Commands_ResumePaused" :
            "ImprovementUC_Commands_ResumeQueue");

        // Resume gets the action style only when start and pause are both collapsed and no resume
        // is in progress; otherwise it uses the standard style.
        resumeQueueBtn.Style = startQueueBtn.Visibility == Visibility.Collapsed &&
            pauseQueueBtn.Visibility == Visibility.Collapsed && !state.HasFlag(QueueStates.Resuming) ?
            GUIUtils.GetResource("Style_Button_Large_Action") as Style :
            GUIUtils.GetResource("Style_Button_Large_Standard") as Style;
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        initScrollableHeader();
        // Applies the current state on load, since the callback fires only on a change.
        OnActiveQueueStateChanged();
    }
    private void initScrollableHeader()
    {
        scrollableHeader.SetHeader(headerImprovements);
        textBlockHeader.HeightAdjustingControl = headerImprovements;
        // Sets the content now and again on each IsVideoMode change, so the header tracks the
        // visible jobs view.
        updateScrollableContent();
        Vm.IfPropertyChanged(updateScrollableContent, nameof(Vm.IsVideoMode));
    }

    private void contentParentGrid_PreviewDragEnter(object sender, DragEventArgs e)
    {
        // The overlay is shown only when the visible jobs view accepts drops and no busy progress
        // is set, and the header content is detached while it shows.
        if ((Vm.IsVideoMode ? videoJobsView : audioJobsView).CanDropNewJobs && Vm.BusyQueueProgress == null)
        {
            dragTargetControl.Visibility = Visibility.Visible;
            scrollableHeader.SetScrollableContent(null);
        }
    }
    private void updateScrollableContent()
    {
        var jobsView = Vm.IsVideoMode ? videoJobsView : audioJobsView;
        // jobsView is chosen now, but the header update runs later through the dispatcher.
        UIDispatcher.BeginInvoke(() => scrollableHeader.SetScrollableContent(jobsView.ScrollableContent));
    }
    private void contentParentGrid_PreviewDragLeave(object sender, DragEventArgs e)
    {
        // Leave and drop both hide the overlay and restore the content detached on drag enter.
        dragTargetControl.Visibility = Visibility.Hidden;
        updateScrollableContent();
    }
    private void contentParentGrid_PreviewDrop(object sender, DragEventArgs e)
    {
        dragTargetControl.Visibility = Visibility.Hidden;
        updateScrollableContent();
    }

    private void StopQueue_Click(object sender, RoutedEventArgs e)
    {
        TaskDialogOptions taskDialogOptions = new()
        {
            MainIcon = TaskDialogIcon.Warning,
            MainInstruction = GUIUtils.GetStringResource("ImprovementUC_Commands_StopQueue_Confirmation_MainInstr"),
            Content = GUIUtils.GetStringResource("ImprovementUC_Commands_StopQueue_Confirmation_Description"),
            CommonButtons = TaskDialogCommonButtons.YesNo
        };

        // The queue is stopped only on Yes; No or closing the dialog leaves it running.
        TaskDialogSimpleResult tr = TaskDialog.Show(taskDialogOptions).Result;

        if (tr == TaskDialogSimpleResult.Yes)
        {
            Vm.StopQueueCommand.Execute(null);
        }
    }

    private void PauseQueue_Click(object sender, RoutedEventArgs e)
    {
        var doPause = true;
        // A confirmation is asked only when the active jobs include running jobs that can't pause;
        // otherwise pausing happens at once.
        if (Vm.ActiveVm.ContainsUnpausableRunningJobs)
        {
            TaskDialogOptions taskDialogOptions = new()
            {
                MainIcon = TaskDialogIcon.Warning,
                MainInstruction = GUIUtils.GetStringResource("ImprovementUC_Commands_PauseQueue_Confirmation_MainInstr"),
                Content = GUIUtils.GetStringResource("ImprovementUC_Commands_PauseQueue_Confirmation_Description"),
                CommonButtons = TaskDialogCommonButtons.YesNo
            };
            doPause = TaskDialog.Show(taskDialogOptions).Result == TaskDialogSimpleResult.Yes;
        }
        if (doPause)
        {
            Vm.PauseQueueCommand.Execute(null);
        }
    }

    /// <summary>
    /// This function is called to Set the Business Logic after all GUI have been loaded.
    /// It is done after everything has been initialized to avoid null references in WPF visually components.
    /// </summary>
    public void setDVDRipBL(IDVDRipBusinessLogic bl)
    {
        // The field must be set before dvdRipButton_Click or getDVDRipDataModel use it.
        dvdRipBusinessLogic = bl;

        dvdRipNormalView.SetBusinessLogic(bl);
        dvdRipButton.DataContext = bl.getDataModel();
    }

    private DVDRipDataModel getDVDRipDataModel()
    {
        // Yields null when the data model is not a DVDRipDataModel.
        return dvdRipBusinessLogic.getDataModel() as DVDRipDataModel;
    }

    private void dvdRipButton_Click(object sender, RoutedEventArgs e)
    {
        // A missing model gives null and the click does nothing.
        var isDvdPresent = getDVDRipDataModel()?.IsDvdPresent;
        if (isDvdPresent == null)
        {
            return;
        }
        if (isDvdPresent != true)
        {
            Window wnd = Window.GetWindow(this);
            TaskDialogOptions taskDialogOptions = new()
            {
                Owner = wnd,
                MainInstruction = GUIUtils.GetStringResource("Converter_NoDvdDetected_Message", Resources),
                Title = wnd.Title,
                CommonButtons = TaskDialogCommonButtons.RetryCancel
            };

            if (TaskDialog.Show(taskDialogOptions).Result == TaskDialogSimpleResult.Retry)
            {
                // Retry re-enters the handler, checking the drive again until a DVD is found or
                // the user cancels.
                dvdRipButton_Click(sender, e);
            }
        }
        else
        {
            // The main window status is flagged before the DVD-rip logic moves to its next step.
            TormeraComponents.MainWndStatus.Instance.IsConvertTabInDvdRippingMode = true;
            dvdRipBusinessLogic.onNextStep();
        }
    }

    #region Job Commands
    private void AddFilesButton_Click(object sender, RoutedEventArgs e)
    {
        JobsView.onAddFilesButton();
    }

    private void AudiobookBtn_CheckedUnchecked(object sender, RoutedEventArgs e)
    {
        var toggle = sender as ToggleButton;
        if (toggle == null)
        {
            return;
        }

        if (ConvertVm == null)
        {
            return;
        }

        // Checking runs the converter's burn-audiobooks command before entering ripping mode;
        // unchecking only clears the mode.
        if (toggle.IsChecked == true)
        {
            ConvertVm.NormalViewViewModel.BurnAudiobooksCommand.Execute(null);
            Vm.IsAudiobookRippingMode = true;
        }
        else
        {
            Vm.IsAudiobookRippingMode = false;
        }
    }

    private void Remove_Click(object sender, RoutedEventArgs e)
    {
        // Only related items that are ConverterTrackViewModel are passed on; others are filtered
        // out.
        ConvertVm?.NormalViewViewModel.RemoveFiles(
            (sender as CommandMenuItem).RelatedItems.OfType<ConverterTrackViewModel>());
    }
    private void OpenFolder_Click(object sender, RoutedEventArgs e)
    {
        ConvertVm?.NormalViewViewModel.OpenContainingFolder(
            (sender as CommandMenuItem).FirstRelatedItem as ConverterTrackViewModel);
    }

    #endregion //Job Commands

    private void startQueueBtn_Click(object sender, RoutedEventArgs e)
    {
        // Flattens the children of every local job in the active jobs model; the query is lazy and
        // is enumerated again by each Any.
        var jobs = Vm.ActiveVm.LocalJobs.SelectMany(p => p.Children);
        if (jobs.Any(job => job.Type == JobTypes.VideoUpscaling))
        {
            EnumTormeraFeatures upscaleVideoFt = EnumTormeraFeatures.UpscaleVideo;
#pragma warning disable CS0618 // Now it used only by C++
            int limit = TormeraKernelBase.FeaturesValidator.getFeatureTimeLimit(upscaleVideoFt, false);
#pragma warning restore CS0618
        }
        if (jobs.Any(job => job.Type == JobTypes.AudioUpscaling))
        {
            EnumTormeraFeatures boost24BitFt = EnumTormeraFeatures.Boost_24_bit;
#pragma warning disable CS0618 // Now it used only by C++
            int limit = TormeraKernelBase.FeaturesValidator.getFeatureTimeLimit(boost24BitFt, false);
#pragma warning restore CS0618
        }
        // When the daily limit is exceeded, a pre-buy dialog is shown and the queue is not
        // started.
        if (FeatureLimitations.Instance.improversDailyLimitExceeded())
        {
            DialogAPI.Instance.ShowPreBuyDialog(
                preBuyNowFeatures.PUSH_TO_ALL_FEATURES,
                EnumTormeraFeatures.UNLIMITED_IMPROVE_DAILY, null);
            return;
        }

        Vm.StartQueueCommand.Execute(null);
    }

    private void SwitchShutDownPC_CheckedUnchecked(object sender, RoutedEventArgs e)
    {
        if (Vm != null)
        {
            // A null sender, or an unchecked or indeterminate box, both set false.
            Vm.ShutdownPCWhenFinished = (sender as CheckBox)?.IsChecked == true;
        }
    }
}

/// <summary>
/// For a multi-binding, returns true when either state has the Running flag, for example Waiting
/// with Running gives true.
/// </summary>
public class IsQueueStateRunningOrMixedConverter : Converters.OneWayMultiConverter<QueueStates, QueueStates>
{
    protected override object Convert(QueueStates state1, QueueStates state2, object _)
    {
        return (state1 | state2).HasFlag(QueueStates.Running);
    }
}
