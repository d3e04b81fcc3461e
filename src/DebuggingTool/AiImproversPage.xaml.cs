/*
 * Keeps the view model's CloudJobs list filled with all cloud video-improvement jobs, refreshing
 * on load, on request, and before and after a pass that deletes each listed job by id. A flag
 * allows only one refresh at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using TormeraComponents.DebuggingTool;
using ImproveFiles.AI;
using ImproveFiles.VideoImprover.Cloud;

namespace CytaRo.DebuggingTool;

/// <summary>
/// Interaction logic for AiImproversPage.xaml
/// </summary>
public partial class AiImproversPage
{
    public AiImproversVm ViewModel => (AiImproversVm)DataContext;
    private bool refreshingCloudJobs;

    public AiImproversPage()
    {
        InitializeComponent();
        ViewModel.Initialize(PluginManagerWrapper.Instance.PluginManager);
    }

    private async void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        await RefreshCloudJobs();
    }

    private async void OnRefreshCloudJobs(object sender, RoutedEventArgs e)
    {
        await RefreshCloudJobs();
    }

    private async void OnDeleteAllCloudJobs(object sender, RoutedEventArgs e)
    {
        await RefreshCloudJobs();
        foreach (ImproveFiles.VideoImprover.Cloud.jData.JJob cloudJob in ViewModel.CloudJobs)
            await CloudBs.DeleteCloudJob(cloudJob.id);
        await RefreshCloudJobs();
    }

    private async Task RefreshCloudJobs()
    {
        // A call made while another refresh runs returns at once without waiting, so a caller such
        // as the delete-all pass may then read the older list.
        if (refreshingCloudJobs)
            return;

        try
        {
            refreshingCloudJobs = true;
            var cloudJobsResponse = await AIVideoImprovementAPI.GetAllJobs().RequestAsync();
            // A response that is not a sequence of jobs becomes an empty list.
            ViewModel.CloudJobs = cloudJobsResponse is not
                IEnumerable<ImproveFiles.VideoImprover.Cloud.jData.JJob> cloudJobs
                ? new List<ImproveFiles.VideoImprover.Cloud.jData.JJob>()
                : (IList)cloudJobs.ToList();
        }
        catch (Exception)
        {
        }
        finally
        {
            refreshingCloudJobs = false;
        }
    }
}
