/*
 * Multi-value converters for the audio item list. One combines an item's local-path and
 * spectrogram progress into a weighted collection; the other shows or hides a playing indicator by
 * comparing the selected and current items.
 */
using System;
using System.Windows;
using TormeraBase.Progress;
using CytaRo.Converters;
using ImproveFiles.AudioImprover;
using ImproveFiles.Preview;

namespace CytaRo.ParamsEditors
{
	public class AudioImprovedItemToProgressConverter : OneWayMultiConverter<ImprovedItemBase, ProgressItem, object>
	{
		protected override object Convert(ImprovedItemBase item, ProgressItem localPathProgress, object spectogramProgressObj, object parameter)
		{
			ProgressCollection progressItem = new ProgressCollection() {
				StateSource = new ProgressStateSource() { CanPause = false },
			};

			// A missing spectrogram progress is replaced by a new item, so both slots always
			// exist.
			ProgressItem spectogramProgress = spectogramProgressObj as ProgressItem ??
				new ProgressItem("FakeItem");

			// Plugin items weight local-path progress 40 and spectrogram 60; all other items use 5
			// and 95.
			if (item is AudioPluginImprovedItem) {
				progressItem.Add(localPathProgress, 40d);
				progressItem.Add(spectogramProgress, 60d);
			}
			else {
				progressItem.Add(localPathProgress, 5d);
				progressItem.Add(spectogramProgress, 95d);
			}

			return progressItem;
		}
	}

	class AudioItemIsPlayingConverter : OneWayMultiConverter<bool, ImprovedItemBase, ImprovedItemBase>
	{
		protected override object Convert(
			bool isPaused, ImprovedItemBase selectedItem, ImprovedItemBase currentItem, object parameter)
		{
			// With no parameter, the result is Visible only while unpaused and the selected item
			// is the current one. A bool parameter of false inverts this.
			bool isVisible = parameter is bool ? (bool)parameter : true;

			if (!isPaused && selectedItem == currentItem) 
				return ToVisibility(isVisible);

			return ToVisibility(!isVisible);
		}

		Visibility ToVisibility(bool isVisible)
		{
			return isVisible ? Visibility.Visible : Visibility.Collapsed;
		}
	}
}
