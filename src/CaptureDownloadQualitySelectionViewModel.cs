using TormeraComponents;
using Capture;
using System.Collections.Generic;

namespace CytaRo
{
	/// <summary>
	/// Quality choice for a video link: the formats come from the link's description in the video
	/// data model, and the chosen one is downloaded through the same model.
	/// </summary>
	public class CaptureDownloadQualitySelectionViewModel : DownloadQualitySelectionViewModel
	{
		private readonly ICaptureVideoDataModel _videoDataModel;
		private readonly string _url;
		private readonly object _previewImage;
		private readonly bool _isYoutubeDL;

		public CaptureDownloadQualitySelectionViewModel(ICaptureVideoDataModel videoDataModel, TormeraComponents.ConversionSettings conversionSettings, string url, object previewImage, bool isYoutubeDL)
			: base(conversionSettings, EncodingProfilesDataModel.Instance.Capture_VideoAsAudio, false)
		{
			_videoDataModel = videoDataModel;
			_url = url;
			_previewImage = previewImage;
			_isYoutubeDL = isYoutubeDL;
		}

		public override string CurrentItemId => _url;

		public override List<AlternativeQualityFormat> GetQualityFormats()
		{
			return _videoDataModel.GetLinkDescription(_url)?.AlternativeQualityFormats;
		}

		public override bool DownloadItem(QualityItem qualityItem)
		{
			// False means no download was started.
			if (qualityItem == null || _url == null)
				return false;
			_videoDataModel.DownloadLink(_url, qualityItem.Format?.PrimaryFormatList, qualityItem.AsAudio);
			return true;
		}

		public override bool DownloadItem(NoQualityItem noQualityItem)
		{
			if (noQualityItem == null || _url == null)
				return false;
			_videoDataModel.DownloadLink(_url, null, noQualityItem.AsAudio);
			return true;
		}
	}
}
