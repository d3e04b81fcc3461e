/*
 * Runs the first step of a job setup flow bound to a ConfigJobVm. On load it logs a view activity,
 * unless the window type is None. When the embedded job picker changes its selection, or the
 * configure button is clicked, the chosen job parameters are sorted into the view model and the
 * view model moves to its second step. Cancel finishes the enclosing JobFrame with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ActivityFlow.Constants;
using ActivityFlow.Models;
using TormeraComponents.Utils;
using GalaSoft.MvvmLight.Command;
using ImproveFiles;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo;

/// <summary>
/// Interaction logic for ChooseJobUserControl.xaml
/// </summary>
public partial class ChooseJobUserControl : UserControl
{
    public ChooseJobUserControl()
    {
        InitializeComponent();
        addJobsUserControl.SelectionChanged += AddJobsUserControl_SelectionChanged;
    }

    public ConfigJobVm Vm => DataContext as ConfigJobVm;

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        AddToActivityFlow();
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
    }

    private void AddToActivityFlow()
    {
        ConfigJobVm vm = Vm;
        if (vm.Type == ConfigJobVm.WindowType.None)
        {
            return;
        }
        ActivityFlowHelpers.AddActivityFlowItemAsync(new ActivityModel
        {
            ActionType = ActionTypes.View,
            Region = vm.Type == ConfigJobVm.WindowType.Queue ? Regions.ToolsVideoImproveWindow : Regions.ToolsAudioImproveWindow,
            Subregion = vm.IsVideo ? "Video" : "Audio"
        });
    }

    private void AddJobsUserControl_SelectionChanged(object sender, EventArgs e)
    {
        NextStep();
    }

    private void ConfigureBtn_Click(object sender, RoutedEventArgs e)
    {
        NextStep();
    }

    private void NextStep()
    {
        // OrderBy is stable, so params with equal sort keys keep the order the picker gave them.
        Vm.SelectedParams.SetAll(addJobsUserControl.SelectedParams.OrderBy(p => GetSortIndex(p.Type)));
        Vm.IsSecondStep = true;
    }

    private static int GetSortIndex(JobTypes type)
    {
        // Every non-video type gets -1 and sorts first; Video, VideoClone and VideoEditor follow,
        // ordered by their numeric enum values.
        return type is JobTypes.Video or JobTypes.VideoClone or JobTypes.VideoEditor ? (int)type : -1;
    }

    private void cancelButton_Click(object sender, RoutedEventArgs e)
    {
        GUIUtils.FindAncestor<JobFrame>(this, null)?.Finish(false);
    }
}
