/*
 * Asks for confirmation before the application exits while improvement jobs are active, and can
 * pause the pausable ones first. CanTormeraExit collects the local jobs that are running, resuming
 * or pausing. With none, it returns true and shows no dialog; otherwise it hands them to a new
 * dialog and returns that dialog's result. OnOk switches the dialog into a storing state, pauses
 * jobs on a worker thread and polls until each reports paused. Pressing OK again while storing
 * skips this step and closes.
 */
using ImproveFiles;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CytaRo;

public partial class CloseTormera_ImprovementsDialog : WPFDialog
{
	public static readonly DependencyProperty StoringJobsProperty = DependencyProperty.Register("StoringJobs", typeof(bool), typeof(CloseTormera_ImprovementsDialog));

	/// <summary>
	/// Set only through the initializer in CanTormeraExit, before the dialog is shown.
	/// </summary>
	private List<ImprovementJobParent> runningJobs;

	public static ImproveFilesBusinessLogic? Bs => IImproveFilesBs.Instance as ImproveFilesBusinessLogic;

	public bool StoringJobs
	{
		get
		{
			return (bool)GetValue(StoringJobsProperty);
		}
		set
		{
			SetValue(StoringJobsProperty, value);
		}
	}

	public CloseTormera_ImprovementsDialog()
	{
		InitializeComponent();
		GUIUtils.SetWindowOwner_MainWnd(this);
	}

	protected override async void OnOk()
	{
		// Only jobs whose progress source allows pausing are stored; the others are not paused.
		ImprovementJobParent[] pausableJobs = runningJobs.Where((ImprovementJobParent j) => j.ProgressSource.CanPause).ToArray();
		if (!StoringJobs && pausableJobs.Length != 0)
		{
			StoringJobs = true;
			base.Title = GUIUtils.GetStringResource("ImprovementJobs_ClosingTormeraDialog_StoringJobs_Caption");
			MainTextBlock.Text = GUIUtils.GetStringResource("ImprovementJobs_ClosingTormeraDialog_StoringJobs_Content");
			AnimationControl.Visibility = Visibility.Visible;
			base.OkContent = GUIUtils.GetStringResource("ImprovementJobs_ClosingTormeraDialog_ShutdownWithoutStoringJobs");
			base.Width = base.ActualWidth;
			base.SizeToContent = SizeToContent.Width;
			// The loop below then checks IsPaused every 200 ms until every stored job reports
			// paused.
			await Task.Run(delegate
			{
				Bs.QueueRunner.PauseJobs(pausableJobs);
			});
			while (pausableJobs.Any((ImprovementJobParent j) => !j.Progress.IsPaused))
			{
				await Task.Delay(200);
			}
		}
		// A second OK press during storing runs this method again and goes straight here; this
		// check keeps the awaited first call from closing a dialog that already has a result.
		if (!base.DialogResult.HasValue)
		{
			base.OnOk();
		}
	}

	public static bool CanTormeraExit()
	{
		List<ImprovementJobParent> list = (from j in Bs.Vm.AllLocalJobs
			where j.Progress.IsRunning || j.Progress.IsResuming || j.Progress.IsPausing
			select j).ToList();
		if (list.Count == 0)
		{
			return true;
		}
		// A null dialog result counts as false, so closing without a result blocks the exit.
		return new CloseTormera_ImprovementsDialog
		{
			runningJobs = list
		}.ShowDialog().GetValueOrDefault();
	}
}
