/*
 * Offers quality choices for one captured URL and forwards the user's pick to the audio capture
 * data model. Formats are fetched from the data model by URL, and both download paths send that
 * URL, a format list or none, the audio flag and the stored captured item, returning false only
 * when the argument or URL is null.
 */
using TormeraComponents;
using Capture;
using EncodingProfiles;
using System.Collections.Generic;
using System.Windows;

namespace CytaRo
{
	public class CaptureAudioDownloadQualitySelectionViewModel : DownloadQualitySelectionViewModel
	{
		private string _url;
		private CapturedItem _item;
		private ICaptureAudioDataModel _dataModel = null;

		/// <summary>
		/// The base receives the capture profile set for saving video as audio.
		/// </summary>
		public CaptureAudioDownloadQualitySelectionViewModel(ICaptureAudioDataModel dataModel, TormeraComponents.ConversionSettings conversionSettings, string url, CapturedItem item) : base(conversionSettings, EncodingProfilesDataModel.Instance.Capture_VideoAsAudio, false)
		{
			_dataModel = dataModel;
			_url = url;
			_item = item;
		}

		public override string CurrentItemId => _url.ToString();

		public override List<AlternativeQualityFormat> GetQualityFormats()
		{
			return _dataModel.GetLinkAlternativeQualityFormats(_url);
		}

		public override bool DownloadItem(QualityItem qualityItem)
		{
			if (qualityItem == null)
				return false;
			if (_url == null)
				return false;
			// A quality item with no format sends a null list, the same as the no-quality path.
			var list = qualityItem.Format?.PrimaryFormatList;
			_dataModel.DownloadLink(_url, list, qualityItem.AsAudio, _item);
			return true;
		}

		public override bool DownloadItem(NoQualityItem noQualityItem)
		{
			if (noQualityItem == null)
				return false;
			if (_url == null)
				return false;
			_dataModel.DownloadLink(_url, (List<PrimaryAlternativeQualityFormat>)null, noQualityItem.AsAudio, _item);
			return true;
		}
	}
}
