using Capture;
using BelsaTra.RSControls.CommandMenuFramework;
using ManagedInterfaces;

namespace CytaRo
{
	/// <summary>
	/// Filter for Capture- CommandMenus. Decides if a CommandMenuItem consisting of an CaptureItem is usable
	/// - like Play, Stop, Save...
	/// </summary>
	public class CommandMenuCapture_CanSaveFilter : ItemFilter<CapturedItem>
	{
		/// <summary>
		/// Items still downloading are rejected even when CanSave is true.
		/// </summary>
		protected override bool PassItem(CapturedItem item)
		{
			return !item.TormeraItem.IsDownloading && item.CanSave;
		}
	}

	public class CommandMenuCapture_CanPlayStopFilter : ItemFilter<CapturedItem>
	{
		protected override bool PassItem(CapturedItem item)
		{
			return item.IsCompleted && !item.TormeraItem.IsFailed;
		}
	}

	public class CommandMenuCapture_CanStopFilter : ItemFilter<CapturedItem>
	{
		protected override bool PassItem(CapturedItem item)
		{
			return item.TormeraItem.IsDownloading && item.CanStop;
		}
	}

	/// <summary>
	/// A quality can only be picked while the item is not downloading, the opposite of the stop
	/// filter.
	/// </summary>
	public class CommandMenuCapture_VideoQualityFilter : ItemFilter<CapturedItem>
	{
		protected override bool PassItem(CapturedItem item)
		{
			return !item.TormeraItem.IsDownloading;
		}
	}
}
