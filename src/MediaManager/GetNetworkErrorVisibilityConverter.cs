/*
 * Shows a network-error indicator only while offline with no other error reported, and only for a
 * parent job that has at least one cloud video-improvement child.
 */
using System;
using System.Linq;
using System.Windows;
using CytaRo.Converters;
using ImproveFiles;
using ImproveFiles.VideoImprover;

namespace CytaRo.MediaManager;

public class GetNetworkErrorVisibilityConverter : OneWayMultiConverter<ImprovementJobParent, bool, Exception>
{
	protected override object Convert(ImprovementJobParent jobParent, bool isOffline, Exception error, object parameter)
	{
		// Any one of the three checks failing collapses the indicator; children whose params are
		// not VideoImproverParams are skipped by OfType.
		return !isOffline || error != null || !jobParent.Children.Select(j => j.Params).OfType<VideoImproverParams>().Any(p => p.IsCloudJob)
			? Visibility.Collapsed
			: Visibility.Visible;
	}
}
