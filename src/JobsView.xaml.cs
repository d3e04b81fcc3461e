/*
 * Handles the jobs list view: drag-and-drop reordering of queued jobs, a file picker that queues
 * files for improvement, and display of cloud job ids. Only jobs at or after the first idle job
 * can be dragged or dropped. While an internal drag runs, canDropNewJobs is false, and the drop is
 * passed to the view model as a reorder. The converters at the end read the first child job's
 * video parameters for the cloud flag and the price.
 */
using TormeraComponents;
using CytaRo.Common;
using CytaRo.Converters;
using CytaRo.MediaManager;
using ImproveFiles;
using ImproveFiles.AI;
using ImproveFiles.AudioImprover;
using ImproveFiles.VideoImprover;
using ImproveFiles.VideoImprover.Cloud;
using ManagedInterfaces;
using Microsoft.Win32;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using RSLogger;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo;

/// <summary>
/// Interaction logic for JobsView.xaml
/// </summary>
public partial class JobsView : UserControl {

	/// <summary>
	/// Is false only while a drag that started in the jobs list is in progress.
	/// </summary>
	bool canDropNewJobs = true;
	public JobsView() {
		InitializeComponent();
		CommonPlayListImpl.SetPlayList(jobsListBox, new CustomPlaylistForListBox(jobsListBox));

		hintControl.ButtonClick += (_, _) => onAddFilesButton();
	}

	public JobsViewVm Vm { get => DataContext as JobsViewVm; }

	/// <summary>
	/// Gives the jobs list when it holds any jobs, otherwise the improvements list; a null Vm also
	/// gives the improvements list, because the null comparison is false.
	/// </summary>
	public Control ScrollableContent { get => Vm?.ImprovementJobsView.Count > 0 ? jobsListBox : improvementsListBox; }

	public bool CanDropNewJobs { get => canDropNewJobs; }

	private void jobsListBox_Loaded(object sender, RoutedEventArgs e) {
		var listBox = sender as ListBox;
		(OverlayHelper.GetOverlayCommandMenu(listBox) as IMixedCommandMenu<CommandMenuTracks>)?.Initialize(listBox);

		var handler = new DragDropManager.ListViewDragDropManager<object>(listBox, listBox.Name ?? "ListBoxJobs") {
			MultipleDragDrop = true,
		};

		// Data is accepted only while an internal drag is active, so the list refuses drags that
		// come from outside.
		handler.CanAcceptData += d => !canDropNewJobs;
		handler.IsSelectedItemDraggable += d => GetIsSelectedItemDraggable(listBox, d.SourceItem as ImprovementJobParent);
		handler.OnStartDragging += d => canDropNewJobs = false;
		handler.OnStopDragging += d => canDropNewJobs = true;
		handler.GetDragTarget += d => {
			// Dropping onto the position of one of the dragged items is refused. Otherwise, with
			// the first idle job at index 3, an insert index of 2 gives Absent and 3 or higher
			// gives MoveOnly.
			if (d.DragInfo.SourceItems.OfType<ImprovementJobParent>().Select(jp => listBox.Items.IndexOf(jp)).ToList().Contains(d.InsertIndex))
				return DragDropManager.DragInfo.eDropTarget.Absent;
			var firstIdleJobIndex = GetFirstIdleJobIndex(listBox);
			return d.InsertIndex >= firstIdleJobIndex ? DragDropManager.DragInfo.eDropTarget.MoveOnly : DragDropManager.DragInfo.eDropTarget.Absent;
		};
		// Reorders only for an internal drag that lands on a job; the flag is restored in every
		// case.
		handler.OnDrop += dropInfo => {
			if (!canDropNewJobs) {
				if (dropInfo.TargetItem is ImprovementJobParent targetJob) {
					var sourceJobs = dropInfo.DragInfo.SourceItems.OfType<ImprovementJobParent>().ToList();
					Vm.ReorderJobs(sourceJobs, targetJob, dropInfo.DropSourceItemPosition == DragDropManager.DropInfo.eDropSourceItemPosition.Before);
				}
			}
			canDropNewJobs = true;
		};

	}

	private void Button_Click(object sender, RoutedEventArgs e) {
		if (sender is FrameworkElement element && element.DataContext is IImproverParams p) {
			onAddFilesButton(p, true);
			TormeraComponents.ItemDisplayAndPlayerBusinessLogic.Pause();
		}
	}

	/// <summary>
	/// The parameters are swapped when the picked files don't fit them. For example, ConvertToVideo
	/// with only video files picked becomes ConvertToAudio, and ConvertToAudio with no video files
	/// becomes ConvertToVideo.
	/// </summary>
	public static void onAddFilesButton(IImproverParams improverParams = null, bool forceQueue = false) {

		Microsoft.Win32.OpenFileDialog dialog = new();
		dialog.Multiselect = true;
		dialog.RestoreDirectory = true;
		if (dialog.ShowDialog () == true) {

			var files = dialog.FileNames.ToArray();
			if (improverParams?.Type == JobTypes.ConvertToVideo) {
				if (!files.Any(f => f.IsAudioFile()))
					improverParams = Defaults.GetParams(JobTypes.ConvertToAudio);
			} else if (improverParams?.Type == JobTypes.ConvertToAudio) {
				if (!files.Any(f => f.IsVideoFile()))
					improverParams = Defaults.GetParams(JobTypes.ConvertToVideo);
			}
			GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new AddFilesToImproveMessage(true, forceQueue, files, improverParams));
		}
	}

	/// <summary>
	/// A job can be dragged only if some idle job exists and the job sits at or after it; with the
	/// first idle job at index 2, jobs 0 and 1 stay fixed.
	/// </summary>
	private bool GetIsSelectedItemDraggable(ListBox listBox, ImprovementJobParent sourceItem) {
		var selectedItemIndex = listBox.Items.IndexOf(sourceItem);
		var firstIdleJobIndex = GetFirstIdleJobIndex(listBox);
		return firstIdleJobIndex >= 0 && selectedItemIndex >= firstIdleJobIndex;
	}

	private int GetFirstIdleJobIndex(ListBox listBox) =>
		listBox.Items.OfType<ImprovementJobParent>().FindIndex(j => j.Progress.IsIdle);

	/// <summary>
	/// Copies only a non-empty id, then also shows it in the JobIdText block under the sender's
	/// parent.
	/// </summary>
	private void CopyJobId_Click(object sender, RoutedEventArgs e) {
		if (GetCloudImprover(sender) is CloudImprover improver &&
			improver.GetCreatedJobSafe()?.id is string { Length: > 0 } jobId) {

			Clipboard.SetText(jobId);

			if (sender is FrameworkElement element &&
				element.Parent is DependencyObject parent &&
				parent.FindVisualDescendantByType<TextBlock>(t => t.Name == "JobIdText") is TextBlock textBlock)
				textBlock.Text = jobId;
		}
	}

	private static CloudImprover GetCloudImprover(object sender) =>
		(((sender as FrameworkElement)?.DataContext as ImprovementJobParent)?.Children?.FirstOrDefault()?.Improver as VideoImproverBase)?.CloudImprover;

	/// <summary>
	/// Polls up to 10 times, 500 ms apart (about 5 seconds), for the cloud job id. It runs only if
	/// the text block is visible when loaded.
	/// </summary>
	private async void JobIdText_Loaded(object sender, RoutedEventArgs e) {
		var textBlock = (TextBlock)sender;
		if (textBlock.IsVisible && GetCloudImprover(sender) is CloudImprover improver) {
			for (var i = 0; i < 10; i++) {
				var id = improver.GetCreatedJobSafe()?.id;
				if (string.IsNullOrEmpty(id)) {
					await Task.Delay(500);
					continue;
				}
				textBlock.Text = id;
				return;
			}
			RSLogManager.DefaultLogger.Warn($"Failed to find the cloud job id");
		}
	}
}

/// <summary>
/// Accepts a job parent, a single job or video parameters directly; anything else gives false.
/// </summary>
public class IsCloudJobConverter : Converters.OneWayConverter<object> {
	protected override object Convert(object value, object a) {
		var params_ =
			(value as ImprovementJobParent)?.Children?.FirstOrDefault()?.Params as VideoImproverParams ??
			(value as ImprovementJob)?.Params as VideoImproverParams ??
			(value as VideoImproverParams);
		return params_?.IsCloudJob ?? false;
	}
}

/// <summary>
/// Gives the first child's video price, or 0 when there is no child or the parameters are not video
/// parameters.
/// </summary>
public class GetJobPrice : Converters.OneWayConverter<ImprovementJobParent> {
	protected override object Convert(ImprovementJobParent value, object a) =>
		((value?.Children?.FirstOrDefault()?.Params as VideoImproverParams)?.Price) ?? 0;
}
